/*
 * Saves and restores player progress as a DES-encrypted binary stream, loads the bundled coupon
 * table, and picks rotating fairy tip texts. SaveDataFile writes the player state in a fixed order
 * to SaveData.Data, then copies it to RealSaveData.Data and, from time to time, to the temporary
 * cache folder. ReadDataFile reads the first copy it finds back in exactly that order. The two
 * methods share m_bNowSavingFlag and LoadDataFileCompleteFlag, and saving is skipped until a load
 * has finished, so ReadDataFile must run before SaveDataFile can write anything. GetFairyTipText
 * advances m_nFairyTipOrderIndex on each call and consults FairyTipTime, which FairyTipTimeReset
 * clears per tip type.
 */
using UnityEngine;
using HDTextLanguage;
using System;
using System.Security.Cryptography;
using System.IO;
using LitJson;
using Object = System.Object;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    /// <summary>
    /// Reads the coupon table from a Resources TextAsset. The bytes go through DecryptFile and are
    /// then parsed as a length-prefixed UTF-8 string, a record count, and that many records. Each
    /// record is appended to vCouponLocalData without clearing it first, so a second call adds the
    /// same coupons again.
    /// </summary>
    public void ReadCounponData()
    {
        // CouponPath must name a TextAsset under a Resources folder, because Resources.Load
        // returns null when nothing is found and t.bytes would then throw.
        TextAsset t = (TextAsset)Resources.Load(CouponPath);
        using (MemoryStream ms = new MemoryStream(DecryptFile(t.bytes)))
        {
            using (BinaryReader br = new BinaryReader(ms))
            {

                System.Text.UTF8Encoding UTF8Encode = new System.Text.UTF8Encoding(true);
                // Each string in this format is an Int32 byte count followed by that many UTF-8
                // bytes, and this leading string comes before the record count.
                int getCount = br.ReadInt32();
                string id = UTF8Encode.GetString(br.ReadBytes(getCount));

                int allDataSize = br.ReadInt32();
                for (int i = 0; i < allDataSize; i++)
                {
                    DefineStruct.couponObject getData = new DefineStruct.couponObject();

                    // Record layout, which must be read in this order to stay aligned: an Int32
                    // length and the UTF-8 coupon text, Int64 ticks for the expiry DateTime, the
                    // Int32 product type enum value, then the Int32 product count.
                    int byteCount = br.ReadInt32();
                    getData.strCouponText = UTF8Encode.GetString(br.ReadBytes(byteCount));
                    getData.dateTimeLimit = new DateTime(br.ReadInt64());
                    getData.ProductType = (DefineEnum.CouponProductType)br.ReadInt32();
                    getData.ProductCount = br.ReadInt32();

                    vCouponLocalData.Add(getData);

                }

            }
        }
    }

    /// <summary>
    /// Uses the enum's integer value as the slot in FairyTipTime, the same array that
    /// GetFairyTipText indexes by m_nFairyTipOrderIndex.
    /// </summary>
    public void FairyTipTimeReset(DefineEnum.FairyTipType type)
    {
        FairyTipTime[(int)type] = 0;
    }

    /// <summary>
    /// Steps m_nFairyTipOrderIndex through 0..14 on every call, wrapping from 14 to 0. It returns
    /// either the ordered tip at the new index or a random tip from entries 15..29, since integer
    /// Random.Range excludes 30, so vFairyTipInfo needs at least 30 entries. The choice depends on
    /// comparing FairyTipTime at the current index, before advancing, with CH.FairyTipChildTime.
    /// </summary>
    public string GetFairyTipText()
    {

        // For order indices 4 and 5 the comparison is the reverse of the general case: a time
        // below CH.FairyTipChildTime yields the ordered tip, and the timer at the new index is
        // zeroed. Example: index 4 with time below the limit becomes index 5, FairyTipTime[5] is
        // set to 0, and tip 5 is returned.
        if (m_nFairyTipOrderIndex == 4 || m_nFairyTipOrderIndex == 5)
        {
            if (FairyTipTime[m_nFairyTipOrderIndex] < CH.FairyTipChildTime)
            {
                if (m_nFairyTipOrderIndex >= 14)
                {
                    m_nFairyTipOrderIndex = 0;
                }
                else
                {
                    m_nFairyTipOrderIndex++;
                }
                FairyTipTime[m_nFairyTipOrderIndex] = 0;
                return TextManager.instance.GetText(vFairyTipInfo[m_nFairyTipOrderIndex].strTextCode);
            }

            // At or above the limit for index 4 or 5, the order still advances, but a random tip
            // is shown.
            if (m_nFairyTipOrderIndex >= 14)
            {
                m_nFairyTipOrderIndex = 0;
            }
            else
            {
                m_nFairyTipOrderIndex++;
            }
            int rand = UnityEngine.Random.Range(15, 30);
            return TextManager.instance.GetText(vFairyTipInfo[rand].strTextCode);
        }

        // General case: once the current index's timer reaches CH.FairyTipChildTime, the index
        // advances and the next ordered tip is shown. For example, index 14 wraps to 0 and tip 0
        // is returned.
        if (FairyTipTime[m_nFairyTipOrderIndex] >= CH.FairyTipChildTime)
        {

            if (m_nFairyTipOrderIndex >= 14)
            {
                m_nFairyTipOrderIndex = 0;
            }
            else
            {
                m_nFairyTipOrderIndex++;
            }
            return TextManager.instance.GetText(vFairyTipInfo[m_nFairyTipOrderIndex].strTextCode);
        }
        else
        {
            // Timer still below the limit: the order still advances, but a random tip from 15..29
            // is shown instead.
            if (m_nFairyTipOrderIndex >= 14)
            {
                m_nFairyTipOrderIndex = 0;
            }
            else
            {
                m_nFairyTipOrderIndex++;
            }
            int rand = UnityEngine.Random.Range(15, 30);
            return TextManager.instance.GetText(vFairyTipInfo[rand].strTextCode);
        }
    }

    /// <summary>
    /// Serializes the player state through a BinaryWriter over a DES CryptoStream into
    /// SaveData.Data. ReadDataFile consumes the same fields in the same order and at the same
    /// widths, so any field added, removed or retyped here must be mirrored there. Only a fully
    /// written file is copied on to RealSaveData.Data, which is the source ReadDataFile prefers.
    /// </summary>
    public void SaveDataFile()
    {

        // Set by either catch; the finally block checks it so that a failed write never replaces
        // RealSaveData.Data or the cache copy.
        bool FileSaveExceptionFlag = false;

        // Skips overlapping saves and any save before ReadDataFile has finished, so startup
        // defaults cannot overwrite an existing save before it is loaded.
        if (m_bNowSavingFlag || !LoadDataFileCompleteFlag)
        {
            return;
        }

        m_bNowSavingFlag = true;

        if (NotSaveFlag)
        {
            return;
        }

        BinaryWriter bWrite;
        CryptoStream Cs;
        FileStream fStreamWrite;
        try
        {
            // FileMode.Create truncates any existing SaveData.Data. The lasting copy is
            // RealSaveData.Data, which is made only after success.
            fStreamWrite = new FileStream(Application.persistentDataPath + "/SaveData.Data", FileMode.Create);
            DESCryptoServiceProvider dDesProvider = new DESCryptoServiceProvider();

            // DES takes an 8-byte key and an 8-byte IV, so this string must encode to exactly 8
            // ASCII bytes, and it serves as both. ReadDataFile uses the same string for its two
            // RealSaveData.Data sources.
            dDesProvider.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);
            dDesProvider.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);

            Cs = new CryptoStream(fStreamWrite, dDesProvider.CreateEncryptor(), CryptoStreamMode.Write);
            bWrite = new BinaryWriter(Cs);

        }
        catch (Exception e)
        {
            // Nothing has been written yet; the saving flag is cleared so a later call can try
            // again.
            Debug.Log(e.Message + " : Create file was fail");
            FileSaveExceptionFlag = true;
            m_bNowSavingFlag = false;
            return;
        }



        try
        {

            // ReadDataFile consumes this slot with ReadInt32, so the value written here must stay
            // 32 bits wide.
            bWrite.Write(CH.GameVersion);
            bWrite.Write(m_bFirstPlayFlag);

            // Gold and accumulated gold are read back as Int64 and the other counters as Int32, so
            // each field's declared type fixes its width in the file.
            bWrite.Write(m_nGold);
            bWrite.Write(m_nMagicStone);
            bWrite.Write(m_nAccMagicStone);
            bWrite.Write(m_nNowWave);
            bWrite.Write(m_nAccGold);
            bWrite.Write(m_nDeathAfterLiveCount);
            bWrite.Write(m_nTouchHealCount);
            bWrite.Write(m_nDeathCount);
            bWrite.Write(m_nSkillUseCount);
            bWrite.Write(m_nCharacterUpgradeCount);
            bWrite.Write(m_nSkillUpgradeCount);
            bWrite.Write(m_nMonsterKillCount);
            bWrite.Write(m_nGetItemCount);
            bWrite.Write(m_nTreasureBoxGetCount);
            bWrite.Write(m_nEquipmentUpgradeCount);
            bWrite.Write(m_nWatchAdCount);
            bWrite.Write(m_nMonsterKillScore);
            bWrite.Write(m_nLastPlayWave);
            // Hero Status Data
            bWrite.Write(m_nHeroAttLevel);
            bWrite.Write(m_nHeroSwordLevel);
            bWrite.Write(m_nHeroHpLevel);
            bWrite.Write(m_nHeroDefLevel);
            bWrite.Write(m_nHeroCriticalLevel);
            bWrite.Write(m_nHeroRecoveryLevel);

            // Fractional play time is dropped by the cast; for example, 3600.75 is stored as 3600.
            bWrite.Write((int)TotalPlayTime);

            bWrite.Write(m_bBGMFlag);
            bWrite.Write(m_bSoundFlag);
            bWrite.Write(m_bPushNotificationFlag);
            bWrite.Write(m_nFreeRevivalCount);

            // Four equipment slots are written, for EquipmentType values 0..3. The count is still
            // stored so that the reader loops over exactly what was saved.
            int eqCount = 4;
            bWrite.Write(eqCount);
            for (int i = 0; i < eqCount; i++)
            {
                bWrite.Write(m_vEquipStorage[(DefineEnum.EquipmentType)i]);
            }

            bWrite.Write(m_nAchievementCompleteCount);
            // Entries are looked up by casting 0..Count-1 to AchievementConditionType, so the keys
            // must be those contiguous values. Each record holds nIndex, nOrder, two counts that
            // the reader takes as Int64, and the completion flag.
            bWrite.Write(m_vAchievementData.Count);
            for (int i = 0; i < m_vAchievementData.Count; i++)
            {
                bWrite.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].nIndex);
                bWrite.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].nOrder);
                bWrite.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].nRewardConditionCount);
                bWrite.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].nRewardConditionCountMax);
                bWrite.Write(m_vAchievementData[(DefineEnum.AchievementConditionType)i].bCompleteFlag);
            }

            // Each record block starts with its element count, so the reader can skip saved
            // entries that no longer fit the current tables.
            bWrite.Write(m_vStoryData.Count);
            for (int i = 0; i < m_vStoryData.Count; i++)
            {
                bWrite.Write(m_vStoryData[i].nIndex);
                bWrite.Write(m_vStoryData[i].nWantedNowCount);
                bWrite.Write(m_vStoryData[i].bCompleteFlag);
                bWrite.Write(m_vStoryData[i].bStoryScenePlayFlag);
            }

            bWrite.Write(m_vMonsterDeathCountData.Count);
            for (int i = 0; i < m_vMonsterDeathCountData.Count; i++)
            {
                bWrite.Write(m_vMonsterDeathCountData[i]);
            }

            bWrite.Write(m_vHeroSkillData.Count);
            for (int i = 0; i < m_vHeroSkillData.Count; i++)
            {
                bWrite.Write(m_vHeroSkillData[i].nSkillLevel);
                bWrite.Write(m_vHeroSkillData[i].bSkillUnlockStateFlag);
            }

            bWrite.Write(m_vHeroItemData.Count);
            for (int i = 0; i < m_vHeroItemData.Count; i++)
            {
                bWrite.Write(m_vHeroItemData[i].nItemCount);
            }

            bWrite.Write(m_vStoreBuffData.Length);
            for (int i = 0; i < m_vStoreBuffData.Length; i++)
            {
                // Buff time in seconds is stored as whole milliseconds: 12.3456 becomes 12345 and
                // reads back as 12.345.
                bWrite.Write((int)(m_vStoreBuffData[i].fTime * 1000));
                bWrite.Write(m_vStoreBuffData[i].bUseFlag);
            }

            bWrite.Write(vAttackerFairyInfo.Count);
            for (int i = 0; i < vAttackerFairyInfo.Count; i++)
            {
                // Purchase states are stored as their Int32 enum values and cast back on load.
                bWrite.Write((int)vAttackerFairyInfo[i].ePurchaseState);
            }

            bWrite.Write(vHealerFairyInfo.Count);
            for (int i = 0; i < vHealerFairyInfo.Count; i++)
            {
                bWrite.Write((int)vHealerFairyInfo[i].ePurchaseState);
            }

            bWrite.Write(m_vPlayRewardData.Count);
            for (int i = 0; i < m_vPlayRewardData.Count; i++)
            {
                bWrite.Write(m_vPlayRewardData[i].bRewardCompleteFlag);
            }

            // Truncated to an integer, like TotalPlayTime.
            bWrite.Write((int)PlayRewardTime);

            bWrite.Write(nReviewPopupActiveCount);
            bWrite.Write(bReviewPopupCompleteFlag);

            // Pairs from m_vStoreBuffAddData and m_vStoreBuffActiveFlag are written using the
            // first array's length as the count, so the flag array must be at least as long.
            bWrite.Write(m_vStoreBuffAddData.Length);

            for (int i = 0; i < m_vStoreBuffAddData.Length; i++)
            {
                bWrite.Write(m_vStoreBuffAddData[i]);
                bWrite.Write(m_vStoreBuffActiveFlag[i]);
            }

            // Exactly ten skill-use entries are written with no count prefix, and the reader also
            // loops ten times. An entry still in BeforeUse writes 0 instead of its nWaitTime, so
            // it reloads with a wait time of 0.
            for (int i = 0; i < 10; i++)
            {
                bWrite.Write((int)vSkillUsedInfo[i].eNowUsedState);
                if (vSkillUsedInfo[i].eNowUsedState == DefineEnum.SkillUseDataSaveState.BeforeUse)
                {
                    bWrite.Write(0);
                }
                else
                {
                    bWrite.Write(vSkillUsedInfo[i].nWaitTime);
                }
            }

            //튜토리얼 진행 여부
            for (int i = 0; i < m_bTutorialProgress.Length; i++)
            {
                // There is no count prefix: the reader reads m_bTutorialProgress.Length booleans,
                // so the array length must be the same when saving and loading.
                bWrite.Write(m_bTutorialProgress[i]);
            }

            //히들 보상상자
            int HRCount = vHudleRewardData.Count;
            bWrite.Write(HRCount);
            for (int i = 0; i < HRCount; i++)
            {
                bWrite.Write(vHudleRewardData[i].bCompleteFlag);
            }

            //패키지 상품
            int packageProductDataCount = vPackageProductData.Count;
            bWrite.Write(packageProductDataCount);
            for (int i = 0; i < packageProductDataCount; i++)
            {
                bWrite.Write(vPackageProductData[i].bPackageBuyFlag);
            }

            int gpInfoCount = vGPAchievementInfo.Count;
            bWrite.Write(gpInfoCount);
            for (int i = 0; i < gpInfoCount; i++)
            {
                bWrite.Write(vGPAchievementInfo[i].bCompleteFlag);
            }

            // A presence flag precedes the hash; on load, a false flag leaves m_strCouponDataMD5
            // at whatever value it already has.
            if (!string.IsNullOrEmpty(m_strCouponDataMD5))
            {
                bWrite.Write(true);
                // BinaryWriter.Write(byte[]) stores raw bytes with no length, so the Int32 byte
                // count written first is what lets the reader call ReadBytes with the right size.
                bWrite.Write(System.Text.Encoding.UTF8.GetBytes(m_strCouponDataMD5).Length);
                bWrite.Write(System.Text.Encoding.UTF8.GetBytes(m_strCouponDataMD5));
            }
            else
            {
                bWrite.Write(false);
            }

            // Entries are fetched by index 0..Count-1, and ReadDataFile adds them back under those
            // same indices.
            int ccount = vCouponUseData.Count;
            bWrite.Write(ccount);
            for (int i = 0; i < ccount; i++)
            {
                bWrite.Write(System.Text.Encoding.UTF8.GetBytes(vCouponUseData[i]).Length);
                bWrite.Write(System.Text.Encoding.UTF8.GetBytes(vCouponUseData[i]));
            }

            int ADTimeDataCount = AdLimitTimeDate.Length;
            bWrite.Write(ADTimeDataCount);
            for (int i = 0; i < ADTimeDataCount; i++)
            {
                // Dates are stored as ticks; the reloaded DateTime has DateTimeKind.Unspecified.
                bWrite.Write(AdLimitTimeDate[i].Ticks);
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.Message + " : Create file was fail");
            FileSaveExceptionFlag = true;
            m_bNowSavingFlag = false;
            return;
        }
        finally
        {
            // Closing the BinaryWriter also closes the CryptoStream, which writes the final padded
            // DES block and closes the file, so the next two Close calls have nothing left to do.
            // This runs after success and also after the second catch.
            bWrite.Close();
            Cs.Close();
            fStreamWrite.Close();
            // A failed write leaves a partial SaveData.Data, but the previous RealSaveData.Data
            // and the cache copy stay untouched.
            if (!FileSaveExceptionFlag)
            {
                Util.instance.CopyFile(Application.persistentDataPath + "/SaveData.Data",
                    Application.persistentDataPath + "/RealSaveData.Data");

                // The cache copy is refreshed when the counter passes 5 and is then reset;
                // starting from 0, the sixth successful save makes the copy and sets the counter
                // back to 0.
                SaveBackupDataCount++;
                if (SaveBackupDataCount > 5)
                {
                    Util.instance.CopyFileEx(Application.persistentDataPath + "/RealSaveData.Data",
                         Application.temporaryCachePath + "/RealSaveData.Data");

                    SaveBackupDataCount = 0;
                }
            }
        }

        // Reached only after a successful write, since both catch paths clear the flag themselves.
        m_bNowSavingFlag = false;
    }

    /// <summary>
    /// Picks one save source, copies it to RealSaveData_Back.Data in persistentDataPath, and reads
    /// the fields in the order SaveDataFile writes them. LoadDataFileCompleteFlag is set when no
    /// save exists or after the read attempt, and that flag is what lets SaveDataFile run.
    /// </summary>
    public void ReadDataFile()
    {

        BinaryReader bRead = null;
        CryptoStream Cs = null;
        FileStream fStreamRead = null;
        bool FileReadExceptionFlag = false;
        try
        {
            // Sources in priority order: RealSaveData.Data in persistentDataPath, then
            // RealSaveData.Data in temporaryCachePath (the periodic copy), then SaveData.Data in
            // temporaryCachePath. The last one is decrypted with m_sFileDataEncryptionKey instead
            // of the current key.
            if (Util.instance.ExistsFileDataToDataPath("RealSaveData.Data"))
            {

                // The chosen file is copied to RealSaveData_Back.Data before it is opened, which
                // keeps what was on disk before later saves replace it.
                Util.instance.CopyFileEx(Application.persistentDataPath + "/RealSaveData.Data",
                    Application.persistentDataPath + "/RealSaveData_Back.Data");

                fStreamRead = new FileStream(Application.persistentDataPath + "/RealSaveData.Data", FileMode.Open);
                DESCryptoServiceProvider dDesProvider = new DESCryptoServiceProvider();

                dDesProvider.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);
                dDesProvider.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);


                Cs = new CryptoStream(fStreamRead, dDesProvider.CreateDecryptor(), CryptoStreamMode.Read);
                bRead = new BinaryReader(Cs);

            }
            else if (Util.instance.ExistsFileData("RealSaveData.Data"))
            {

                Util.instance.CopyFileEx(Application.temporaryCachePath + "/RealSaveData.Data",
                    Application.persistentDataPath + "/RealSaveData_Back.Data");

                fStreamRead = new FileStream(Application.temporaryCachePath + "/RealSaveData.Data", FileMode.Open);
                DESCryptoServiceProvider dDesProvider = new DESCryptoServiceProvider();

                dDesProvider.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);
                dDesProvider.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);

                Cs = new CryptoStream(fStreamRead, dDesProvider.CreateDecryptor(), CryptoStreamMode.Read);
                bRead = new BinaryReader(Cs);

            }
            else if (Util.instance.ExistsFileData("SaveData.Data"))
            {

                Util.instance.CopyFileEx(Application.temporaryCachePath + "/SaveData.Data",
                    Application.persistentDataPath + "/RealSaveData_Back.Data");

                fStreamRead = new FileStream(Application.temporaryCachePath + "/SaveData.Data", FileMode.Open);
                DESCryptoServiceProvider dDesProvider = new DESCryptoServiceProvider();

                dDesProvider.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
                dDesProvider.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);

                Cs = new CryptoStream(fStreamRead, dDesProvider.CreateDecryptor(), CryptoStreamMode.Read);
                bRead = new BinaryReader(Cs);

            }

            // No source was found, so this is treated as a fresh start and saving is allowed.
            if (fStreamRead == null)
            {
                LoadDataFileCompleteFlag = true;
                return;
            }
        }
        catch (Exception e)
        {
            // Returns without setting LoadDataFileCompleteFlag, so SaveDataFile keeps skipping
            // instead of writing default state over a save that could not be opened.
            Debug.Log("telviNo " + e.Message + " : Create file was fail");
            return;
        }

        try
        {

            // The stored version is read so the reader moves past its four bytes.
            int Version = bRead.ReadInt32();

            m_bFirstPlayFlag = bRead.ReadBoolean();

            m_nGold = bRead.ReadInt64();
            m_nMagicStone = bRead.ReadInt32();
            m_nAccMagicStone = bRead.ReadInt32();

            m_nNowWave = bRead.ReadInt32();
            m_nAccGold = bRead.ReadInt64();
            m_nDeathAfterLiveCount = bRead.ReadInt32();
            m_nTouchHealCount = bRead.ReadInt32();
            m_nDeathCount = bRead.ReadInt32();
            m_nSkillUseCount = bRead.ReadInt32();
            m_nCharacterUpgradeCount = bRead.ReadInt32();
            m_nSkillUpgradeCount = bRead.ReadInt32();
            m_nMonsterKillCount = bRead.ReadInt32();
            m_nGetItemCount = bRead.ReadInt32();
            m_nTreasureBoxGetCount = bRead.ReadInt32();
            m_nEquipmentUpgradeCount = bRead.ReadInt32();
            m_nWatchAdCount = bRead.ReadInt32();
            m_nMonsterKillScore = bRead.ReadInt32();
            m_nLastPlayWave = bRead.ReadInt32();
            // Derived rather than stored: one level per 1000 waves, rounded up. Wave 0 gives 0,
            // waves 1..1000 give 1, and wave 1001 gives 2.
            m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000f);

            m_nHeroAttLevel = bRead.ReadInt32();
            m_nHeroSwordLevel = bRead.ReadInt32();
            m_nHeroHpLevel = bRead.ReadInt32();
            m_nHeroDefLevel = bRead.ReadInt32();
            m_nHeroCriticalLevel = bRead.ReadInt32();
            m_nHeroRecoveryLevel = bRead.ReadInt32();

            TotalPlayTime = bRead.ReadInt32();

            m_bBGMFlag = bRead.ReadBoolean();
            m_bSoundFlag = bRead.ReadBoolean();
            m_bPushNotificationFlag = bRead.ReadBoolean();

            m_nFreeRevivalCount = bRead.ReadInt32();

            int equipCount = bRead.ReadInt32();
            for (int i = 0; i < equipCount; i++)
            {
                m_vEquipStorage[(DefineEnum.EquipmentType)i] = bRead.ReadInt32();
            }

            m_nAchievementCompleteCount = bRead.ReadInt32();
            // Saved achievements are matched by nIndex, not by position: each record updates every
            // entry whose nIndex equals it. A record whose nIndex is not below the current Count
            // updates nothing, though its bytes are still consumed.
            int sizeCount = bRead.ReadInt32();
            for (int i = 0; i < sizeCount; i++)
            {
                int nIndex = bRead.ReadInt32();
                int nOrder = bRead.ReadInt32();
                long nNowCount = bRead.ReadInt64();
                long nMaxCount = bRead.ReadInt64();
                bool bComplete = bRead.ReadBoolean();

                for (int j = 0; j < m_vAchievementData.Count; j++)
                {
                    if (m_vAchievementData.Count > nIndex &&
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j] != null &&
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nIndex == nIndex)
                    {
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nOrder = nOrder;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCount = nNowCount;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCountMax = nMaxCount;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].bCompleteFlag = bComplete;
                    }
                }
            }

            // Storyinitialize runs before the saved story data is applied, and the saved values
            // then overwrite entries by position.
            Storyinitialize();
            int sizeCount2 = bRead.ReadInt32();
            for (int i = 0; i < sizeCount2; i++)
            {
                if (m_vStoryData.Count > i)
                {
                    m_vStoryData[i].nIndex = bRead.ReadInt32();
                    m_vStoryData[i].nWantedNowCount = bRead.ReadInt32();
                    m_vStoryData[i].bCompleteFlag = bRead.ReadBoolean();
                    m_vStoryData[i].bStoryScenePlayFlag = bRead.ReadBoolean();
                }
                else
                {
                    // Saved entries beyond the current list are read and dropped so the blocks
                    // that follow stay aligned; the monster, skill and item blocks do the same.
                    bRead.ReadInt32();
                    bRead.ReadInt32();
                    bRead.ReadBoolean();
                    bRead.ReadBoolean();
                }

            }

            int sizeCount3 = bRead.ReadInt32();
            for (int i = 0; i < sizeCount3; i++)
            {
                if (m_vMonsterDeathCountData.Count > i)
                {
                    m_vMonsterDeathCountData[i] = bRead.ReadInt32();
                }
                else
                {
                    bRead.ReadInt32();
                }
            }

            int sizeCount4 = bRead.ReadInt32();
            for (int i = 0; i < sizeCount4; i++)
            {
                if (m_vHeroSkillData.Count > i)
                {
                    m_vHeroSkillData[i].nSkillLevel = bRead.ReadInt32();
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = bRead.ReadBoolean();
                }
                else
                {
                    bRead.ReadInt32();
                    bRead.ReadBoolean();
                }

            }

            int sizeCount5 = bRead.ReadInt32();
            for (int i = 0; i < sizeCount5; i++)
            {
                if (m_vHeroItemData.Count > i)
                {
                    m_vHeroItemData[i].nItemCount = bRead.ReadInt32();
                }
                else
                {
                    bRead.ReadInt32();
                }
            }

            // This block and the fairy, buff-add, reward-box, package and Google Play blocks write
            // by position without a length check. A saved count larger than the target collection
            // throws, and the catch then ends the load with later fields left at their current
            // values.
            int sizeCount6 = bRead.ReadInt32();
            for (int i = 0; i < sizeCount6; i++)
            {
                m_vStoreBuffData[i].fTime = bRead.ReadInt32() * 0.001f;
                m_vStoreBuffData[i].bUseFlag = bRead.ReadBoolean();
            }

            int sizeCount7 = bRead.ReadInt32();
            for (int i = 0; i < sizeCount7; i++)
            {
                vAttackerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)bRead.ReadInt32();
            }

            int sizeCount8 = bRead.ReadInt32();
            for (int i = 0; i < sizeCount8; i++)
            {
                vHealerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)bRead.ReadInt32();
            }

            int sizeCount9 = bRead.ReadInt32();
            for (int i = 0; i < sizeCount9; i++)
            {
                if (i < m_vPlayRewardData.Count)
                {
                    // A null slot still consumes its boolean to keep the stream aligned.
                    if (m_vPlayRewardData[i] != null)
                        m_vPlayRewardData[i].bRewardCompleteFlag = bRead.ReadBoolean();
                    else
                        bRead.ReadBoolean();
                }
                else
                {
                    bRead.ReadBoolean();
                }
            }

            PlayRewardTime = bRead.ReadInt32();

            nReviewPopupActiveCount = bRead.ReadInt32();
            bReviewPopupCompleteFlag = bRead.ReadBoolean();

            int sizeCount10 = bRead.ReadInt32();

            for (int i = 0; i < sizeCount10; i++)
            {
                m_vStoreBuffAddData[i]= bRead.ReadInt32();
                m_vStoreBuffActiveFlag[i] = bRead.ReadBoolean();
            }
            for (int i = 0; i < 10; i++)
            {
                // Ten entries are always read, matching the fixed count in SaveDataFile.
                vSkillUsedInfo[i].eNowUsedState = (DefineEnum.SkillUseDataSaveState)bRead.ReadInt32();
                vSkillUsedInfo[i].nWaitTime = bRead.ReadInt32();
            }

            for (int i = 0; i < m_bTutorialProgress.Length; i++)
            {
                m_bTutorialProgress[i] = bRead.ReadBoolean();
            }

            //히들 보상상자
            int HRCount = bRead.ReadInt32();
            for (int i = 0; i < HRCount; i++)
            {
                vHudleRewardData[i].bCompleteFlag = bRead.ReadBoolean();
            }
            //패키지 상품
            int packageProductDataCount = bRead.ReadInt32();
            for (int i = 0; i < packageProductDataCount; i++)
            {
                vPackageProductData[i].bPackageBuyFlag = bRead.ReadBoolean();
            }

            int gpInfoCount = bRead.ReadInt32();
            for (int i = 0; i < gpInfoCount; i++)
            {
                vGPAchievementInfo[i].bCompleteFlag = bRead.ReadBoolean();
            }

            int dataCount = 0;

            System.Text.UTF8Encoding UTF8Encode = new System.Text.UTF8Encoding(true);

            // False means no hash was saved, and m_strCouponDataMD5 keeps its current value.
            bool isFlag = bRead.ReadBoolean();
            if (isFlag)
            {
                dataCount = bRead.ReadInt32();
                m_strCouponDataMD5 = UTF8Encode.GetString(bRead.ReadBytes(dataCount));
            }

            int ccount = bRead.ReadInt32();
            for (int i = 0; i < ccount; i++)
            {
                dataCount = bRead.ReadInt32();
                // Decoded coupon strings are added under keys 0..count-1, in the order they were
                // written.
                vCouponUseData.Add(i, UTF8Encode.GetString(bRead.ReadBytes(dataCount)));
            }

            int ADTimeDataCount = bRead.ReadInt32();
            for (int i = 0; i < ADTimeDataCount; i++)
            {
                AdLimitTimeDate[i] = new DateTime(bRead.ReadInt64());
            }
        }
        catch (Exception e)
        {
            // Fields read before the failure keep their loaded values, and the rest keep what they
            // had before the call; FileReadExceptionFlag is set to record the failure.
            Debug.Log(e.Message + " : End");
            FileReadExceptionFlag = true;
        }
        finally
        {
            if (bRead != null)
            {
                bRead.Close();
            }
            if (Cs != null)
            {
                Cs.Close();
            }
            if (fStreamRead != null)
            {
                fStreamRead.Close();
            }

            // Set even after a partial read, so the next SaveDataFile writes that mixed state over
            // RealSaveData.Data, while the pre-load copy remains in RealSaveData_Back.Data.
            LoadDataFileCompleteFlag = true;
        }

    }
}
