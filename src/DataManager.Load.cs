/*
 * Loads the game's fixed stat tables from binary TextAssets under Resources/Data, and restores
 * player progress from an encrypted save that comes either from a local file or from a byte array.
 * Each table loader reads an Int32 row count, then that many fixed-order records of little-endian
 * Int32 values and length-prefixed UTF-8 strings, and appends them to the matching list. The two
 * save loaders decrypt with DES and read one shared field sequence into this class's fields and
 * into lists that must already hold entries, so ReadMonsterData and the setup of those lists have
 * to run before a save is read. Both save loaders set LoadDataFileCompleteFlag once their read
 * stage ends, whether it finished or stopped on an error.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using UnityEngine;
using System;

public partial class DataManager : MonoBehaviour
{
    # region Data 로드

    /// <summary>
    /// 히어로 기본 능력치 테이블 로드
    /// </summary>
    public void ReadHeroData()
    {
        TextAsset _textAS;
        // Resources.Load takes a path under a Resources folder with no extension, so this finds
        // Hero.bytes; if no such asset exists it returns null, and the .bytes access below throws.
        _textAS = (TextAsset)Resources.Load("Data/Hero"); // Hero.bytes

        // The reader works over an in-memory copy of the asset bytes and reads strictly in order
        // with no seeking, so every field below must match the order and width the file was
        // written with.
        MemoryStream _stream = new MemoryStream(_textAS.bytes);
        BinaryReader _reader = new BinaryReader(_stream);

        // The first Int32 is the row count. A count of 0 skips the loop and leaves vHeroStat as it
        // was. Rows are only appended; nothing here clears rows from an earlier call.
        int _nCount = _reader.ReadInt32();

        for (int i = 0; i < _nCount; i++)
        {
            DefineStruct.HeroStat _heroStat = new DefineStruct.HeroStat();

            _heroStat.nIndex = _reader.ReadInt32();
            _heroStat.nLevel = _reader.ReadInt32();
            _heroStat.nAtt = _reader.ReadInt32();
            _heroStat.nSwordEnergyAtt = _reader.ReadInt32();
            // Fractional values are stored as integers in thousandths: a stored 1500 becomes 1.5f
            // and 250 becomes 0.25f. Each hero record is twelve Int32 values, 48 bytes.
            _heroStat.fAttSpeed = _reader.ReadInt32() * 0.001f;
            _heroStat.fCoolTime = _reader.ReadInt32() * 0.001f;
            _heroStat.nHp = _reader.ReadInt32();
            _heroStat.nDef = _reader.ReadInt32();
            // This slot is also scaled by 0.001, so a stored 1500 arrives as 1.5 and not 1500.
            _heroStat.nCtPower = _reader.ReadInt32() * 0.001f;
            _heroStat.nCtPercent = _reader.ReadInt32();
            _heroStat.nDex = _reader.ReadInt32();
            _heroStat.nHeal = _reader.ReadInt32();

            vHeroStat.Add(_heroStat);
        }

        // Closing the reader also closes the MemoryStream under it.
        _reader.Close();
    }

    /// <summary>
    /// 영웅 스탯 업에 필요한 골드 테이블 로드
    /// </summary>
    public void ReadCharacterUpgradeData()
    {
        TextAsset _textAS;
        _textAS = (TextAsset)Resources.Load("Data/Hero_Upgrade");

        MemoryStream _stream = new MemoryStream(_textAS.bytes);
        BinaryReader _reader = new BinaryReader(_stream);

        // Same framing as the hero table: a row count, then seven unscaled Int32 values per row,
        // 28 bytes each.
        int _nCount = _reader.ReadInt32();

        for (int i = 0; i < _nCount; i++)
        {
            DefineStruct.CharacterUpgradeGold _upgradeData = new DefineStruct.CharacterUpgradeGold();

            _upgradeData.nIndex = _reader.ReadInt32();
            _upgradeData.nAttValue = _reader.ReadInt32();
            _upgradeData.nSwordValue = _reader.ReadInt32();
            _upgradeData.nHpValue = _reader.ReadInt32();
            _upgradeData.nDefValue = _reader.ReadInt32();
            _upgradeData.nCtPowerValue = _reader.ReadInt32();
            _upgradeData.nHealValue = _reader.ReadInt32();

            // Rows go into vCharacterUpgradeData in file order, so a row's position in the list
            // follows the file and not its nIndex value.
            vCharacterUpgradeData.Add(_upgradeData);
        }

        _reader.Close();
    }

    /// <summary>
    /// 몬스터 스탯 테이블 로드
    /// </summary>
    public void ReadMonsterData()
    {
        TextAsset _textAS;
        _textAS = (TextAsset)Resources.Load("Data/Monster");

        MemoryStream _stream = new MemoryStream(_textAS.bytes);
        BinaryReader _reader = new BinaryReader(_stream);

        int _nCount = _reader.ReadInt32();

        // Strings in this table are an Int16 byte count followed by that many UTF-8 bytes, decoded
        // with this converter.
        System.Text.UTF8Encoding _utf8Converter = new System.Text.UTF8Encoding(true);

        for (int i = 0; i < _nCount; i++)
        {
            DefineStruct.MonsterStat _stat = new DefineStruct.MonsterStat();

            _stat.nIndex = _reader.ReadInt32();
            // The enum is cast straight from the Int32 with no range check, so a number with no
            // named member is stored as that raw value.
            _stat.eType = (DefineEnum.MonsterType)_reader.ReadInt32();
            _stat.nAtt = _reader.ReadInt32();
            _stat.fAttSpeed = _reader.ReadInt32() * 0.001f;
            _stat.fCoolTime = _reader.ReadInt32() * 0.001f;
            _stat.nHp = _reader.ReadInt32();
            _stat.nDef = _reader.ReadInt32();
            _stat.nCtp = _reader.ReadInt32();
            _stat.nCt = _reader.ReadInt32();
            _stat.nDex = _reader.ReadInt32();
            // Move speed and its animation speed use the same thousandths scale: a stored 800
            // becomes 0.8f.
            _stat.nMove = _reader.ReadInt32() * 0.001f;
            _stat.nMoveAniSpeed = _reader.ReadInt32() * 0.001f;
            _stat.nDropItemIndex = _reader.ReadInt32();
            _stat.nDropItemCount = _reader.ReadInt32();
            _stat.nDropItemPercent = _reader.ReadInt32();
            _stat.nGoldMin = _reader.ReadInt32();
            _stat.nGoldMax = _reader.ReadInt32();
            _stat.nShowMin = _reader.ReadInt32();
            _stat.nShowMax = _reader.ReadInt32();
            _stat.fMonsterScale = _reader.ReadInt32() * 0.001f;

            // Seven length-prefixed strings follow the twenty fixed Int32 values, in exactly this
            // order. A length of 0 yields an empty string. ReadBytes takes the count as given, so
            // a wrong prefix shifts every later field of this row and of all later rows.
            short nMonsterLen = _reader.ReadInt16();
            _stat.strMonsterName = _utf8Converter.GetString(_reader.ReadBytes(nMonsterLen));

            nMonsterLen = _reader.ReadInt16();
            _stat.strPrefabName = _utf8Converter.GetString(_reader.ReadBytes(nMonsterLen));

            nMonsterLen = _reader.ReadInt16();
            _stat.strPrefabSkinName = _utf8Converter.GetString(_reader.ReadBytes(nMonsterLen));

            nMonsterLen = _reader.ReadInt16();
            _stat.strMissilePrefabName = _utf8Converter.GetString(_reader.ReadBytes(nMonsterLen));

            nMonsterLen = _reader.ReadInt16();
            _stat.strComment = _utf8Converter.GetString(_reader.ReadBytes(nMonsterLen));

            nMonsterLen = _reader.ReadInt16();
            _stat.strMonsterMent = _utf8Converter.GetString(_reader.ReadBytes(nMonsterLen));

            nMonsterLen = _reader.ReadInt16();
            _stat.strHeroMent = _utf8Converter.GetString(_reader.ReadBytes(nMonsterLen));

            // Three multipliers close each row, again in thousandths: a stored 1200 becomes 1.2f.
            _stat.AttRevisionValue = _reader.ReadInt32() * 0.001f;
            _stat.HpRevisionValue = _reader.ReadInt32() * 0.001f;
            _stat.GoldRevisionValue = _reader.ReadInt32() * 0.001f;

            vMonsterStat.Add(_stat);

            // A zero death count is seeded for each row, keyed by the row position i (0, 1, 2,
            // ...) and not by nIndex. The save loaders later write counts only into positions
            // seeded here, so this table has to be loaded before a save is read or those counts
            // are dropped.
            m_vMonsterDeathCountData.Add(i, 0);
        }

        _reader.Close();
    }

    /// <summary>
    /// 나오는 몬스터 정보 테이블 로드
    /// </summary>
    public void ReadWaveData()
    {
        TextAsset _textAS;
        _textAS = (TextAsset)Resources.Load("Data/Wave");

        MemoryStream _stream = new MemoryStream(_textAS.bytes);
        BinaryReader _reader = new BinaryReader(_stream);

        int _nCount = _reader.ReadInt32();

        for (int i = 0; i < _nCount; i++)
        {
            DefineStruct.WaveData _wave = new DefineStruct.WaveData();

            _wave.nIndex = _reader.ReadInt32();
            _wave.nWave = _reader.ReadInt32();
            _wave.nMonsterIndex = _reader.ReadInt32();
            _wave.eStrongType = (DefineEnum.MonsterStrongType)_reader.ReadInt32();
            // Each wave row is five Int32 values, 20 bytes. The creation time is in thousandths,
            // so a stored 2500 becomes 2.5f.
            _wave.fCreateTime = _reader.ReadInt32() * 0.001f;

            vWaveData.Add(_wave);
        }

        _reader.Close();
    }

    /// <summary>
    /// 팁 정보 테이블 로드
    /// </summary>
    public void ReadTipData()
    {
        TextAsset _textAS;
        _textAS = (TextAsset)Resources.Load("Data/Tip");

        MemoryStream _stream = new MemoryStream(_textAS.bytes);
        BinaryReader _reader = new BinaryReader(_stream);
        int _nCount = _reader.ReadInt32();

        System.Text.UTF8Encoding _utf8Converter = new System.Text.UTF8Encoding(true);

        for (int i = 0; i < _nCount; i++)
        {
            DefineStruct.FairyTip _tipData = new DefineStruct.FairyTip();

            _tipData.nIndex = _reader.ReadInt32();

            // The text code is an Int16 byte count followed by UTF-8 bytes, so one tip row takes 4
            // + 2 + length bytes.
            short nTalkLen = _reader.ReadInt16();
            _tipData.strTextCode = _utf8Converter.GetString(_reader.ReadBytes(nTalkLen));

            vFairyTipInfo.Add(_tipData);
        }

        _reader.Close();
    }

    /// <summary>
    /// 장비 테이블 로드
    /// </summary>
    public void ReadEquipmentData()
    {
        TextAsset _textAS;
        _textAS = (TextAsset)Resources.Load("Data/Equipment");

        MemoryStream _stream = new MemoryStream(_textAS.bytes);
        BinaryReader _reader = new BinaryReader(_stream);
        int _nCount = _reader.ReadInt32();

        System.Text.UTF8Encoding _utf8Converter = new System.Text.UTF8Encoding(true);

        for (int i = 0; i < _nCount; i++)
        {
            DefineStruct.EquipmentData _equipmentData = new DefineStruct.EquipmentData();

            _equipmentData.nIndex = _reader.ReadInt32();
            _equipmentData.nType = _reader.ReadInt32();
            _equipmentData.nTypeIndex = _reader.ReadInt32();
            _equipmentData.nGrade = _reader.ReadInt32();
            _equipmentData.nAbilityValue = _reader.ReadInt32();

            // The image name sits between the fixed integers. It is read as an Int16 length plus
            // UTF-8 bytes and stored as a string in nImageIndex.
            short nImageNameLen = _reader.ReadInt16();
            _equipmentData.nImageIndex = _utf8Converter.GetString(_reader.ReadBytes(nImageNameLen));

            _equipmentData.nMaterialsIndex = _reader.ReadInt32();
            _equipmentData.nMaterialNeedCount = _reader.ReadInt32();
            _equipmentData.nStrengthStep = _reader.ReadInt32();

            // A second Int16-prefixed UTF-8 string ends each equipment row, after three more Int32
            // values.
            short nNameLen = _reader.ReadInt16();
            _equipmentData.strName = _utf8Converter.GetString(_reader.ReadBytes(nNameLen));
            vEquipmentData.Add(_equipmentData);
        }

        _reader.Close();
    }
    #endregion

# region 데이터 읽어오기 저장

    /// <summary>
    /// 백업 파일을 이용해서 데이터를 로드
    /// </summary>
    public void BackUpReadDataFile()
    {
        // 1. 실시간 백업 파일이 서버 데이터 저장 키를 사용하는 버전의 경우
        BinaryReader _reader = null;
        // The reader and streams are declared outside both try blocks so the second block's
        // finally can close whichever ones the first block opened.
        CryptoStream _cryptoReadStream = null;
        FileStream _fileStream = null;
        try
        {
            // Candidates are tried in a fixed order, and the first one found is the only one read.
            // The order is: RealSaveData.Data in persistentDataPath, then in temporaryCachePath
            // RealSaveData_Back.Data, SaveData_Back.Data, RealSaveData.Data and SaveData.Data.
            // Both RealSaveData.Data branches decrypt with m_sFileDataEncryptionKeyUpVerion; the
            // other three use m_sFileDataEncryptionKey.
            if (Util.instance.ExistsFileDataToDataPath("RealSaveData.Data"))
            {
                // FileMode.Open throws if the file is not there. The catch below then logs and
                // returns without setting LoadDataFileCompleteFlag.
                _fileStream = new FileStream(Application.persistentDataPath + "/RealSaveData.Data", FileMode.Open);

                // DES takes an 8-byte key and an 8-byte IV, so the key string must encode to
                // exactly eight ASCII bytes; otherwise setting Key throws. The same bytes serve as
                // both key and IV.
                DESCryptoServiceProvider _decryption = new DESCryptoServiceProvider();
                _decryption.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);
                _decryption.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);

                // Decryption happens as the BinaryReader pulls bytes, so a wrong key is not
                // detected here. It shows up only during the reads below, as odd values or an
                // exception.
                _cryptoReadStream = new CryptoStream(_fileStream, _decryption.CreateDecryptor(), CryptoStreamMode.Read);

                _reader = new BinaryReader(_cryptoReadStream);
            }
            // 2. 백업 파일이 서버 데이터 저장 키를 사용하는 버전의 경우
            else if (Util.instance.ExistsFileData("RealSaveData_Back.Data"))
            {
                _fileStream = new FileStream(Application.temporaryCachePath + "/RealSaveData_Back.Data", FileMode.Open);

                DESCryptoServiceProvider _decryption = new DESCryptoServiceProvider();
                _decryption.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
                _decryption.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);

                _cryptoReadStream = new CryptoStream(_fileStream, _decryption.CreateDecryptor(), CryptoStreamMode.Read);

                _reader = new BinaryReader(_cryptoReadStream);
            }
            // 3. 기본 파일이 서버 데이터 저장 키를 사용하는 버전의 경우
            else if (Util.instance.ExistsFileData("SaveData_Back.Data"))
            {
                _fileStream = new FileStream(Application.temporaryCachePath + "/SaveData_Back.Data", FileMode.Open);

                DESCryptoServiceProvider _decryption = new DESCryptoServiceProvider();
                _decryption.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
                _decryption.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);

                _cryptoReadStream = new CryptoStream(_fileStream, _decryption.CreateDecryptor(), CryptoStreamMode.Read);

                _reader = new BinaryReader(_cryptoReadStream);
            }
            // 4. 캐시에 복사된 실시간 백업 파일: SaveDataFile 이 서버 데이터 저장 키로 쓴다
            else if (Util.instance.ExistsFileData("RealSaveData.Data"))
            {
                _fileStream = new FileStream(Application.temporaryCachePath + "/RealSaveData.Data", FileMode.Open);

                DESCryptoServiceProvider _decryption = new DESCryptoServiceProvider();
                _decryption.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);
                _decryption.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);

                _cryptoReadStream = new CryptoStream(_fileStream, _decryption.CreateDecryptor(), CryptoStreamMode.Read);

                _reader = new BinaryReader(_cryptoReadStream);
            }
            // 5. 기본 파일이 서버 데이터 저장 키를 사용하지 않는 버전의 경우
            else if (Util.instance.ExistsFileData("SaveData.Data"))
            {
                _fileStream = new FileStream(Application.temporaryCachePath + "/SaveData.Data", FileMode.Open);

                DESCryptoServiceProvider _decryption = new DESCryptoServiceProvider();
                _decryption.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
                _decryption.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);

                _cryptoReadStream = new CryptoStream(_fileStream, _decryption.CreateDecryptor(), CryptoStreamMode.Read);

                _reader = new BinaryReader(_cryptoReadStream);
            }

            // No candidate file exists. The load still counts as finished, and every field keeps
            // its current value.
            if (_fileStream == null)
            {
                LoadDataFileCompleteFlag = true;
                return;
            }
        }
        catch (Exception _e)
        {
            // An error while opening returns before the read stage, so LoadDataFileCompleteFlag
            // keeps whatever value it had.
            Debug.Log(_e.Message + " : Create file was fail");
            return;
        }

        // Fields are read in the fixed order they were written. If an exception occurs partway,
        // the fields read so far keep their new values and the rest stay untouched, and the
        // finally block still marks the load complete.
        try
        {
            // 데이터 버전
            int nVersion = _reader.ReadInt32();
            // m_nGold and m_nAccGold are 64-bit and the other counters 32-bit. Each bool takes one
            // byte.
            m_bFirstPlayFlag = _reader.ReadBoolean();
            m_nGold = _reader.ReadInt64();
            m_nMagicStone = _reader.ReadInt32();
            m_nAccMagicStone = _reader.ReadInt32();
            m_nNowWave = _reader.ReadInt32();
            m_nAccGold = _reader.ReadInt64();
            m_nDeathAfterLiveCount = _reader.ReadInt32();
            m_nTouchHealCount = _reader.ReadInt32();
            m_nDeathCount = _reader.ReadInt32();
            m_nSkillUseCount = _reader.ReadInt32();
            m_nCharacterUpgradeCount = _reader.ReadInt32();
            m_nSkillUpgradeCount = _reader.ReadInt32();
            m_nMonsterKillCount = _reader.ReadInt32();
            m_nGetItemCount = _reader.ReadInt32();
            m_nTreasureBoxGetCount = _reader.ReadInt32();
            m_nEquipmentUpgradeCount = _reader.ReadInt32();
            m_nWatchAdCount = _reader.ReadInt32();
            m_nMonsterKillScore = _reader.ReadInt32();
            m_nLastPlayWave = _reader.ReadInt32();
            // This value is derived, not read. The wave is divided by 1000 and rounded up: wave
            // 1500 gives 2, wave 1000 gives 1 and wave 0 gives 0. It has to come after m_nNowWave
            // is read.
            m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000f);
            m_nHeroAttLevel = _reader.ReadInt32();
            m_nHeroSwordLevel = _reader.ReadInt32();
            m_nHeroHpLevel = _reader.ReadInt32();
            m_nHeroDefLevel = _reader.ReadInt32();
            m_nHeroCriticalLevel = _reader.ReadInt32();
            m_nHeroRecoveryLevel = _reader.ReadInt32();
            TotalPlayTime = _reader.ReadInt32();
            m_bBGMFlag = _reader.ReadBoolean();
            m_bSoundFlag = _reader.ReadBoolean();
            m_bPushNotificationFlag = _reader.ReadBoolean();
            m_nFreeRevivalCount = _reader.ReadInt32();
            // The slot count comes from the file. Slot i is stored under the EquipmentType whose
            // numeric value is i, so the count and the enum values have to line up.
            int nMaxEquipType = _reader.ReadInt32();
            for (int i = 0; i < nMaxEquipType; i++)
            {
                m_vEquipStorage[(DefineEnum.EquipmentType)i] = _reader.ReadInt32();
            }

            // 업적 정보
            m_nAchievementCompleteCount = _reader.ReadInt32();

            // Each achievement record is an Int32 index, an Int32 order, two Int64 counts and a
            // bool, 25 bytes in all. The whole record is read before matching, so the stream stays
            // aligned even when no entry matches.
            int nAchievementCount = _reader.ReadInt32();
            for (int i = 0; i < nAchievementCount; i++)
            {
                int nAchievementIndex = _reader.ReadInt32();
                int nAchievementOrder = _reader.ReadInt32();
                long nRewardConditionCount = _reader.ReadInt64();
                long nRewardConditionCountMax = _reader.ReadInt64();
                bool bAchievementCompleteFlag = _reader.ReadBoolean();

                for (int j = 0; j < m_vAchievementData.Count; j++)
                {
                    // A saved record is applied to every loaded entry whose nIndex equals the
                    // saved index, and only when that index is below the entry count. With 20
                    // entries, a saved index of 25 is read and then ignored.
                    if (m_vAchievementData.Count > nAchievementIndex &&
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j] != null &&
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nIndex == nAchievementIndex)
                    {
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nOrder = nAchievementOrder;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCount = nRewardConditionCount;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCountMax = nRewardConditionCountMax;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].bCompleteFlag = bAchievementCompleteFlag;
                    }
                }
            }

            // 스토리 정보
            Storyinitialize();
            // Story entries are reset by the call above and then overwritten by position. Saved
            // records past m_vStoryData.Count are read and dropped: a save with 12 records and a
            // list of 10 keeps the first 10.
            int nStoryCount = _reader.ReadInt32();
            for (int i = 0; i < nStoryCount; i++)
            {
                if (m_vStoryData.Count <= i)
                {
                    // 나머지는 공백으로 넘기자
                    _reader.ReadInt32();
                    _reader.ReadInt32();
                    _reader.ReadBoolean();
                    _reader.ReadBoolean();
                }
                else
                {
                    m_vStoryData[i].nIndex = _reader.ReadInt32();
                    m_vStoryData[i].nWantedNowCount = _reader.ReadInt32();
                    m_vStoryData[i].bCompleteFlag = _reader.ReadBoolean();
                    m_vStoryData[i].bStoryScenePlayFlag = _reader.ReadBoolean();
                }
            }

            // Death counts are matched by position to the entries ReadMonsterData seeded. Extra
            // saved counts are read and ignored so later fields stay aligned.
            int nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                if (m_vMonsterDeathCountData.Count <= i)
                {
                    _reader.ReadInt32();
                }
                else
                {
                    m_vMonsterDeathCountData[i] = _reader.ReadInt32();
                }
            }

            // Each skill gets a level and an unlock flag by position, with the same skip rule for
            // records past the list.
            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                if (m_vHeroSkillData.Count <= i)
                {
                    _reader.ReadInt32();
                    _reader.ReadBoolean();
                }
                else
                {
                    m_vHeroSkillData[i].nSkillLevel = _reader.ReadInt32();
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = _reader.ReadBoolean();
                }
            }

            // Item counts are restored by position. Counts past the end of m_vHeroItemData are
            // read and discarded.
            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                if (m_vHeroItemData.Count <= i)
                {
                    _reader.ReadInt32();
                }
                else
                {
                    m_vHeroItemData[i].nItemCount = _reader.ReadInt32();
                }
            }

            // 자동 구매한 스토어 버프 아이템 정보
            nCount = _reader.ReadInt32();
            // This loop, and the fairy, buff, hurdle, package and achievement-flag loops after it,
            // have no skip branch. They index the in-memory lists directly up to the saved count,
            // so each list must already hold at least that many entries.
            for (int i = 0; i < nCount; i++)
            {
                // Remaining buff time is stored in thousandths: a stored 30000 becomes 30f.
                m_vStoreBuffData[i].fTime = _reader.ReadInt32() * 0.001f;
                m_vStoreBuffData[i].bUseFlag = _reader.ReadBoolean();
            }

            // 공격 요정 구매 정보
            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                // Purchase state is an Int32 cast to FairyState. Healer fairies follow with their
                // own count.
                vAttackerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)_reader.ReadInt32();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vHealerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)_reader.ReadInt32();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                // Play rewards skip both positions past the list and null entries, but they read
                // the bool either way so the stream stays aligned.
                if (i >= m_vPlayRewardData.Count)
                {
                    _reader.ReadBoolean();
                }
                else
                {
                    if (m_vPlayRewardData[i] != null)
                    {
                        m_vPlayRewardData[i].bRewardCompleteFlag = _reader.ReadBoolean();
                    }
                    else
                    {
                        _reader.ReadBoolean();
                    }
                }
            }

            // PlayRewardTime and the two review-popup values are single fields with no count
            // prefix.
            PlayRewardTime = _reader.ReadInt32();

            nReviewPopupActiveCount = _reader.ReadInt32();
            bReviewPopupCompleteFlag = _reader.ReadBoolean();

            // 저장된 데이터 읽어들이자. 
            nCount = _reader.ReadInt32();
            // Each stored pair is an Int32 for m_vStoreBuffAddData and a bool for
            // m_vStoreBuffActiveFlag at the same position.
            for (int i = 0; i < nCount; i++)
            {
                m_vStoreBuffAddData[i] = _reader.ReadInt32();
                m_vStoreBuffActiveFlag[i] = _reader.ReadBoolean();
            }

            // 읽어들이자
            for (int i = 0; i < 10; i++)
            {
                // Skill-use data has no count prefix. Exactly ten pairs of Int32 state and Int32
                // wait time are read, so the file must hold ten.
                vSkillUsedInfo[i].eNowUsedState = (DefineEnum.SkillUseDataSaveState)_reader.ReadInt32();
                vSkillUsedInfo[i].nWaitTime = _reader.ReadInt32();
            }

            // Tutorial flags are not count-prefixed either. One bool is read per element of
            // m_bTutorialProgress, so the array length must equal the number written.
            for (int i = 0; i < m_bTutorialProgress.Length; i++)
            {
                m_bTutorialProgress[i] = _reader.ReadBoolean();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vHudleRewardData[i].bCompleteFlag = _reader.ReadBoolean();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vPackageProductData[i].bPackageBuyFlag = _reader.ReadBoolean();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vGPAchievementInfo[i].bCompleteFlag = _reader.ReadBoolean();
            }

            int nCouponNameLen = 0;

            System.Text.UTF8Encoding _utf8Converter = new System.Text.UTF8Encoding(true);

            // A bool says whether an MD5 string follows. When it is false, nothing is read for it
            // and m_strCouponDataMD5 keeps its value.
            bool bMD5 = _reader.ReadBoolean();

            //데이터에는 쿠폰 등록 정보와 MD5값이 저장된다.
            if (bMD5 == true)
            {
                // Unlike the table strings, coupon strings use an Int32 length prefix rather than
                // an Int16 one.
                nCouponNameLen = _reader.ReadInt32();
                m_strCouponDataMD5 = _utf8Converter.GetString(_reader.ReadBytes(nCouponNameLen));
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                nCouponNameLen = _reader.ReadInt32();
                // Coupons are added keyed by their position 0..nCount-1 in the save.
                vCouponUseData.Add(i, _utf8Converter.GetString(_reader.ReadBytes(nCouponNameLen)));
            }

            int nAdTimeCount = _reader.ReadInt32();
            for (int i = 0; i < nAdTimeCount; i++)
            {
                // Each ad limit time is stored as Int64 DateTime ticks and rebuilt with the ticks
                // constructor. A tick value outside DateTime's range throws, which ends the read
                // stage through the catch below.
                AdLimitTimeDate[i] = new System.DateTime(_reader.ReadInt64());
            }
        }
        catch (Exception _e)
        {
            // Errors in the read stage are only logged. Fields already assigned keep their new
            // values.
            Debug.Log(_e.Message + " : End");
        }
        finally
        {
            // The reader, the crypto stream and the file stream are closed in that order. Closing
            // the reader already closes the streams beneath it.
            if (_reader != null)
            {
                _reader.Close();
            }
            if (_cryptoReadStream != null)
            {
                _cryptoReadStream.Close();
            }
            if (_fileStream != null)
            {
                _fileStream.Close();
            }

            // This flag is set after success and after read errors alike. It tells waiting callers
            // that the attempt has ended, not that it succeeded.
            LoadDataFileCompleteFlag = true;
        }
    }

    /// <summary>
    /// 구글 플레이 서비스 세이브 파일을 읽어서 데이터를 로드
    /// </summary>
    public void ReadGoogleSaveDataFile(byte[] DataBytes)
    {
        // Reads the same save layout as BackUpReadDataFile, but the encrypted bytes come from the
        // caller's array and are always decrypted with m_sFileDataEncryptionKeyUpVerion.
        BinaryReader _reader = null;
        CryptoStream _cryptoReadStream = null;
        Stream _Stream = null;
        try
        {
            // Wrapping the array in a MemoryStream lets the same CryptoStream and BinaryReader
            // chain run without a file. A null array throws here, and the method returns without
            // setting LoadDataFileCompleteFlag.
            _Stream = new MemoryStream(DataBytes);

            DESCryptoServiceProvider _decryption = new DESCryptoServiceProvider();
            _decryption.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);
            _decryption.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKeyUpVerion);

            _cryptoReadStream = new CryptoStream(_Stream, _decryption.CreateDecryptor(), CryptoStreamMode.Read);

            _reader = new BinaryReader(_cryptoReadStream);
        }
        catch (Exception)
        {
            return;
        }

        try
        {
            // 데이터 버전
            int nVersion = _reader.ReadInt32();

            m_bFirstPlayFlag = _reader.ReadBoolean();
            m_nGold = _reader.ReadInt64();
            // This Int32 sits where the file loader reads m_nMagicStone. Here it is read and
            // discarded so later fields stay aligned, and m_nMagicStone keeps its current value.
            _reader.ReadInt32();
            m_nAccMagicStone = _reader.ReadInt32();
            m_nNowWave = _reader.ReadInt32();
            m_nAccGold = _reader.ReadInt64();
            m_nDeathAfterLiveCount = _reader.ReadInt32();
            m_nTouchHealCount = _reader.ReadInt32();
            m_nDeathCount = _reader.ReadInt32();
            m_nSkillUseCount = _reader.ReadInt32();
            m_nCharacterUpgradeCount = _reader.ReadInt32();
            m_nSkillUpgradeCount = _reader.ReadInt32();
            m_nMonsterKillCount = _reader.ReadInt32();
            m_nGetItemCount = _reader.ReadInt32();
            m_nTreasureBoxGetCount = _reader.ReadInt32();
            m_nEquipmentUpgradeCount = _reader.ReadInt32();
            m_nWatchAdCount = _reader.ReadInt32();
            m_nMonsterKillScore = _reader.ReadInt32();
            m_nLastPlayWave = _reader.ReadInt32();
            // Same derivation as the file loader: wave 2001 gives 3 and wave 999 gives 1. It must
            // follow the m_nNowWave read above.
            m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000f);
            m_nHeroAttLevel = _reader.ReadInt32();
            m_nHeroSwordLevel = _reader.ReadInt32();
            m_nHeroHpLevel = _reader.ReadInt32();
            m_nHeroDefLevel = _reader.ReadInt32();
            m_nHeroCriticalLevel = _reader.ReadInt32();
            m_nHeroRecoveryLevel = _reader.ReadInt32();
            TotalPlayTime = _reader.ReadInt32();
            m_bBGMFlag = _reader.ReadBoolean();
            m_bSoundFlag = _reader.ReadBoolean();
            m_bPushNotificationFlag = _reader.ReadBoolean();
            m_nFreeRevivalCount = _reader.ReadInt32();
            int nMaxEquipType = _reader.ReadInt32();
            for (int i = 0; i < nMaxEquipType; i++)
            {
                // Slot i is stored under the EquipmentType with numeric value i, for as many slots
                // as the save records.
                m_vEquipStorage[(DefineEnum.EquipmentType)i] = _reader.ReadInt32();
            }

            // 업적 정보
            m_nAchievementCompleteCount = _reader.ReadInt32();

            // Each record is 25 bytes: two Int32, two Int64 and a bool, read in full before any
            // match is tried.
            int nAchievementCount = _reader.ReadInt32();
            for (int i = 0; i < nAchievementCount; i++)
            {
                int nAchievementIndex = _reader.ReadInt32();
                int nAchievementOrder = _reader.ReadInt32();
                long nRewardConditionCount = _reader.ReadInt64();
                long nRewardConditionCountMax = _reader.ReadInt64();
                bool bAchievementCompleteFlag = _reader.ReadBoolean();

                for (int j = 0; j < m_vAchievementData.Count; j++)
                {
                    // Only entries whose nIndex equals the saved index are updated, and only when
                    // that index is below the entry count. Otherwise the record is consumed and
                    // dropped.
                    if (m_vAchievementData.Count > nAchievementIndex &&
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j] != null &&
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nIndex == nAchievementIndex)
                    {
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nOrder = nAchievementOrder;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCount = nRewardConditionCount;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].nRewardConditionCountMax = nRewardConditionCountMax;
                        m_vAchievementData[(DefineEnum.AchievementConditionType)j].bCompleteFlag = bAchievementCompleteFlag;
                    }
                }
            }

            // 스토리 정보
            Storyinitialize();
            // Story entries are reset and then overwritten by position. Extra saved records are
            // read and discarded.
            int nStoryCount = _reader.ReadInt32();
            for (int i = 0; i < nStoryCount; i++)
            {
                if (m_vStoryData.Count <= i)
                {
                    // 나머지는 공백으로 넘기자
                    _reader.ReadInt32();
                    _reader.ReadInt32();
                    _reader.ReadBoolean();
                    _reader.ReadBoolean();
                }
                else
                {
                    m_vStoryData[i].nIndex = _reader.ReadInt32();
                    m_vStoryData[i].nWantedNowCount = _reader.ReadInt32();
                    m_vStoryData[i].bCompleteFlag = _reader.ReadBoolean();
                    m_vStoryData[i].bStoryScenePlayFlag = _reader.ReadBoolean();
                }
            }

            // Death counts only land in positions ReadMonsterData seeded, so that table must
            // already be loaded.
            int nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                if (m_vMonsterDeathCountData.Count <= i)
                {
                    _reader.ReadInt32();
                }
                else
                {
                    m_vMonsterDeathCountData[i] = _reader.ReadInt32();
                }
            }

            // Skill levels and unlock flags are restored by position. Extras are skipped by
            // reading their Int32 and bool.
            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                if (m_vHeroSkillData.Count <= i)
                {
                    _reader.ReadInt32();
                    _reader.ReadBoolean();
                }
                else
                {
                    m_vHeroSkillData[i].nSkillLevel = _reader.ReadInt32();
                    m_vHeroSkillData[i].bSkillUnlockStateFlag = _reader.ReadBoolean();
                }
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                if (m_vHeroItemData.Count <= i)
                {
                    _reader.ReadInt32();
                }
                else
                {
                    m_vHeroItemData[i].nItemCount = _reader.ReadInt32();
                }
            }

            // 자동 구매한 스토어 버프 아이템 정보
            nCount = _reader.ReadInt32();
            // As in the file loader, these loops index the buff, fairy and later lists directly up
            // to the saved count. The lists must already be at least that long.
            for (int i = 0; i < nCount; i++)
            {
                m_vStoreBuffData[i].fTime = _reader.ReadInt32() * 0.001f;
                m_vStoreBuffData[i].bUseFlag = _reader.ReadBoolean();
            }

            // 공격 요정 구매 정보
            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vAttackerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)_reader.ReadInt32();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vHealerFairyInfo[i].ePurchaseState = (DefineEnum.FairyState)_reader.ReadInt32();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                // Positions past m_vPlayRewardData or holding null still consume their bool, which
                // keeps the stream aligned.
                if (i >= m_vPlayRewardData.Count)
                {
                    _reader.ReadBoolean();
                }
                else
                {
                    if (m_vPlayRewardData[i] != null)
                    {
                        m_vPlayRewardData[i].bRewardCompleteFlag = _reader.ReadBoolean();
                    }
                    else
                    {
                        _reader.ReadBoolean();
                    }
                }
            }

            PlayRewardTime = _reader.ReadInt32();

            nReviewPopupActiveCount = _reader.ReadInt32();
            bReviewPopupCompleteFlag = _reader.ReadBoolean();

            // 저장된 데이터 읽어들이자. 
            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                // m_vStoreBuffAddData and m_vStoreBuffActiveFlag are filled in step, one Int32 and
                // one bool per position.
                m_vStoreBuffAddData[i] = _reader.ReadInt32();
                m_vStoreBuffActiveFlag[i] = _reader.ReadBoolean();
            }

            // 읽어들이자
            for (int i = 0; i < 10; i++)
            {
                // Exactly ten skill-use pairs are read, with no count prefix.
                vSkillUsedInfo[i].eNowUsedState = (DefineEnum.SkillUseDataSaveState)_reader.ReadInt32();
                vSkillUsedInfo[i].nWaitTime = _reader.ReadInt32();
            }

            for (int i = 0; i < m_bTutorialProgress.Length; i++)
            {
                // One bool is read per tutorial flag; the array's current length decides how many.
                m_bTutorialProgress[i] = _reader.ReadBoolean();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vHudleRewardData[i].bCompleteFlag = _reader.ReadBoolean();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vPackageProductData[i].bPackageBuyFlag = _reader.ReadBoolean();
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                vGPAchievementInfo[i].bCompleteFlag = _reader.ReadBoolean();
            }

            int nCouponNameLen = 0;

            System.Text.UTF8Encoding _utf8Converter = new System.Text.UTF8Encoding(true);

            // If this bool is false, no MD5 string is present and m_strCouponDataMD5 keeps its
            // value.
            bool bMD5 = _reader.ReadBoolean();

            //데이터에는 쿠폰 등록 정보와 MD5값이 저장된다.
            if (bMD5 == true)
            {
                nCouponNameLen = _reader.ReadInt32();
                m_strCouponDataMD5 = _utf8Converter.GetString(_reader.ReadBytes(nCouponNameLen));
            }

            nCount = _reader.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                nCouponNameLen = _reader.ReadInt32();
                // Coupon strings carry an Int32 length prefix and are keyed by their position in
                // the save.
                vCouponUseData.Add(i, _utf8Converter.GetString(_reader.ReadBytes(nCouponNameLen)));
            }
            int nAdTimeCount = _reader.ReadInt32();

            for (int i = 0; i < nAdTimeCount; i++)
            {
                // Ad limit times are rebuilt from Int64 ticks. Out-of-range ticks throw and end
                // the read stage.
                AdLimitTimeDate[i] = new System.DateTime(_reader.ReadInt64());
            }
        }
        catch (Exception _e)
        {
            // The return here does not skip the finally block, so the load is still marked
            // complete after a read error.
            Debug.Log(_e.Message + " : Create file was fail");
            return;
        }
        finally
        {
            if (_reader != null)
            {
                _reader.Close();
            }
            if (_cryptoReadStream != null)
            {
                _cryptoReadStream.Close();
            }
            if (_Stream != null)
            {
                _Stream.Close();
            }

            // This flag marks the end of the attempt whether the read stage finished or stopped on
            // an exception.
            LoadDataFileCompleteFlag = true;
        }
    }
    #endregion
}
