/*
 * Holds the game's whole state as one persistent component: the tables read from Resources at
 * start-up, the saved progress (currency, stat levels, equipment, counters, settings) and the
 * runtime flags that other screens read. Awake loads the tables, the text table, the fairy list
 * and the coupons, and reads the save last. The methods are mostly small accessors over these
 * fields: currency spending and gains, equipment lookup by type and number, and hero stat levels
 * valued and priced through the Hero and Hero_Upgrade tables. For those two tables, a level past
 * the last row uses the last row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using HDTextLanguage;
using DefineEnum;
using DefineStruct;

public partial class DataManager : MonoBehaviour
{
    private static DataManager _instance = null;
    /// <summary>
    /// Lazy singleton: the first access finds a DataManager already in the scene, or else creates
    /// one on a new object kept across scene loads by DontDestroyOnLoad. Later accesses return the
    /// cached reference.
    /// </summary>
    public static DataManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<DataManager>();

                if (_instance == null)
                {
                    GameObject Object = new GameObject("DataManager");
                    DontDestroyOnLoad(Object);
                    _instance = Object.AddComponent<DataManager>();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Shared constants such as BuyEquipCostAcc and PackageCharacterLevelUpCount are read from this
    /// instance, which is fetched when the component is constructed.
    /// </summary>
    public CommonHeader CH = CommonHeader.GetInstance();

    // 세이브 파일, 쿠폰 테이블 DES 키 (8자)
    private string m_sFileDataEncryptionKey = "HdSave01";
    private string m_sFileDataEncryptionKeyUpVerion = "HdSave02";
    public string CouponPath = "Data/Coupon";

    # region 테이블
    public List<HeroStat> vHeroStat = new List<HeroStat>();
    public List<CharacterUpgradeGold> vCharacterUpgradeData = new List<CharacterUpgradeGold>();
    public List<MonsterStat> vMonsterStat = new List<MonsterStat>();
    public List<WaveData> vWaveData = new List<WaveData>();
    public List<FairyTip> vFairyTipInfo = new List<FairyTip>();
    public List<EquipmentData> vEquipmentData = new List<EquipmentData>();
    public List<couponObject> vCouponLocalData = new List<couponObject>();
    public List<FairyInfo> vAttackerFairyInfo = new List<FairyInfo>();
    public List<FairyInfo> vHealerFairyInfo = new List<FairyInfo>();
    #endregion

    # region 저장 데이터
    public bool m_bNowSavingFlag = false;
    public bool LoadDataFileCompleteFlag = false;
    public bool NotSaveFlag = false;
    public int SaveBackupDataCount = 0;

    public bool m_bFirstPlayFlag = true;
    public long m_nGold = 0;
    public int m_nMagicStone = 0;
    public int m_nAccMagicStone = 0;
    public int m_nNowWave = 1;
    public long m_nAccGold = 0;
    public int m_nDeathAfterLiveCount;
    public int m_nTouchHealCount;
    public int m_nDeathCount;
    public int m_nSkillUseCount;
    public int m_nCharacterUpgradeCount;
    public int m_nSkillUpgradeCount;
    public int m_nMonsterKillCount;
    public int m_nGetItemCount;
    public int m_nTreasureBoxGetCount;
    public int m_nEquipmentUpgradeCount;
    public int m_nWatchAdCount;
    public int m_nMonsterKillScore;
    public int m_nLastPlayWave = 1;
    public int m_nTotalLevel = 1;

    public int m_nHeroAttLevel = 1;
    public int m_nHeroSwordLevel = 1;
    public int m_nHeroHpLevel = 1;
    public int m_nHeroDefLevel = 1;
    public int m_nHeroCriticalLevel = 1;
    public int m_nHeroRecoveryLevel = 1;

    public float TotalPlayTime = 0;
    public bool m_bBGMFlag = true;
    public bool m_bSoundFlag = true;
    public bool m_bPushNotificationFlag = true;
    public int m_nFreeRevivalCount;

    // 착용 장비: 종류별 장비 번호 (EquipmentData.nTypeIndex)
    public Dictionary<EquipmentType, int> m_vEquipStorage = new Dictionary<EquipmentType, int>
    {
        { EquipmentType.Weapon, 0 }, { EquipmentType.Armor, 0 }, { EquipmentType.Shield, 0 }, { EquipmentType.Helmet, 0 },
    };

    public int m_nAchievementCompleteCount;
    public Dictionary<AchievementConditionType, AchievementInfo> m_vAchievementData = new Dictionary<AchievementConditionType, AchievementInfo>();
    public List<StoryInfo> m_vStoryData = new List<StoryInfo>();
    public Dictionary<int, int> m_vMonsterDeathCountData = new Dictionary<int, int>();
    public List<HeroSkillData> m_vHeroSkillData = new List<HeroSkillData>();

    // 장비 재료: 무기, 갑옷, 방패, 투구 순
    public List<DropItemInfo> m_vHeroItemData = new List<DropItemInfo>
    {
        new DropItemInfo { nIndex = 0 }, new DropItemInfo { nIndex = 1 }, new DropItemInfo { nIndex = 2 }, new DropItemInfo { nIndex = 3 },
    };

    /// <summary>
    /// Five buff slots, indexed by the numeric StoreBuffType value as UseBuffItem does.
    /// StoreBuffType has three values, so only slots 0 to 2 are reached that way.
    /// </summary>
    public StoreBuffData[] m_vStoreBuffData = new StoreBuffData[]
    {
        new StoreBuffData(), new StoreBuffData(), new StoreBuffData(), new StoreBuffData(), new StoreBuffData(),
    };
    public int[] m_vStoreBuffAddData = new int[5];
    public bool[] m_vStoreBuffActiveFlag = new bool[5];

    public List<PlayRewardData> m_vPlayRewardData = new List<PlayRewardData>();
    public float PlayRewardTime = 0;
    public int nReviewPopupActiveCount;
    public bool bReviewPopupCompleteFlag;

    public SkillUsedInfo[] vSkillUsedInfo = new SkillUsedInfo[10];
    public bool[] m_bTutorialProgress = new bool[5];
    public List<HudleRewardData> vHudleRewardData = new List<HudleRewardData>();
    public List<PackageProductData> vPackageProductData = new List<PackageProductData>();
    public List<GPAchievementInfo> vGPAchievementInfo = new List<GPAchievementInfo>();
    public string m_strCouponDataMD5;
    public Dictionary<int, string> vCouponUseData = new Dictionary<int, string>();
    public DateTime[] AdLimitTimeDate = new DateTime[3];
    #endregion

    # region 게임 상태
    /// <summary>
    /// Update advances these fifteen timers by the scaled Time.deltaTime, so they stop while
    /// GamePause has set Time.timeScale to 0.
    /// </summary>
    public float[] FairyTipTime = new float[15];
    public int m_nFairyTipOrderIndex = 0;

    public bool m_bEquipStatRefreshFlag = false;
    public bool m_bChangeCharacterStatRefreshFlag = false;
    public bool GoldBuyCompleteFlag = false;
    public bool m_bGamePauseFlag = false;
    public GameManager GM;
    public ActiveTabType m_eActiveTabType;
    public bool m_bHideFlag = false;
    public Dictionary<GameNewButtonUIType, bool> m_vNewButtonActive = new Dictionary<GameNewButtonUIType, bool>();
    public bool bSignFlag = false;
    public string m_strToken;
    #endregion

    /// <summary>
    /// The getter reads CH on each access, so the value follows the current BuyEquipCostAcc.
    /// </summary>
    public int m_nBuyEquipCost
    {
        get { return CH.BuyEquipCostAcc; }
    }

    /// <summary>
    /// Start-up: the tables, the text table, the fairies and the coupons, then the save.
    /// </summary>
    void Awake()
    {
        // Fills the fixed array before any load, so every slot holds an object once Awake has run.
        for (int i = 0; i < vSkillUsedInfo.Length; i++)
        {
            vSkillUsedInfo[i] = new SkillUsedInfo();
        }

        // ReadDataFile comes last in this sequence, after every table is in memory.
        ReadHeroData();
        ReadCharacterUpgradeData();
        ReadMonsterData();
        ReadWaveData();
        ReadTipData();
        ReadEquipmentData();
        ReadTextData();
        ReadFairyData();
        ReadCounponData();
        ReadDataFile();
    }

    /// <summary>
    /// The fairy tip timers count play time.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < FairyTipTime.Length; i++)
        {
            FairyTipTime[i] += Time.deltaTime;
        }
    }

    /// <summary>
    /// 텍스트 테이블 로드: Data/Text, 한 줄에 키, 한국어, 영어 (탭 구분, 줄바꿈은 \n)
    /// </summary>
    public void ReadTextData()
    {
        TextAsset _textAS = (TextAsset)Resources.Load("Data/Text");

        // Reset comes before the rows are added, and LoadText after all of them.
        TextManager.instance.Reset();
        foreach (string line in _textAS.text.Split('\n'))
        {
            // The trailing carriage return is dropped before splitting on tabs, so CRLF files read
            // the same as LF files. Lines with fewer than three columns, such as a blank last
            // line, are skipped, and columns past the third are ignored.
            string[] columns = line.TrimEnd('\r').Split('\t');
            if (columns.Length < 3)
            {
                continue;
            }
            // Column 0 is the key, column 1 the Korean text and column 2 the English text. A typed
            // backslash followed by n inside a cell becomes a real line break, so the cell a\nb is
            // stored as two lines.
            TextManager.instance.AddText(HDCountryCode.KR, columns[0], columns[1].Replace("\\n", "\n"));
            TextManager.instance.AddText(HDCountryCode.US, columns[0], columns[2].Replace("\\n", "\n"));
        }
        TextManager.instance.LoadText();
    }

    /// <summary>
    /// 요정 테이블 로드
    /// </summary>
    public void ReadFairyData()
    {
        TextAsset _textAS;
        _textAS = (TextAsset)Resources.Load("Data/Fairy");

        // The record layout, read little-endian by BinaryReader: an Int32 count, then for each
        // record four Int32 (index, type, fairy index, skill type). Next come an Int16 byte length
        // with that many UTF-8 bytes for the name, the same for the skill comment, and two Int32
        // (price, purchase state).
        MemoryStream _stream = new MemoryStream(_textAS.bytes);
        BinaryReader _reader = new BinaryReader(_stream);

        int _nCount = _reader.ReadInt32();

        System.Text.UTF8Encoding _utf8Converter = new System.Text.UTF8Encoding(true);

        for (int i = 0; i < _nCount; i++)
        {
            FairyInfo _fairy = new FairyInfo();

            _fairy.nIndex = _reader.ReadInt32();
            _fairy.nFairyType = (FairyType)_reader.ReadInt32();
            _fairy.nFairyIndex = _reader.ReadInt32();
            _fairy.nFairySkillType = _reader.ReadInt32();

            short nLen = _reader.ReadInt16();
            _fairy.strName = _utf8Converter.GetString(_reader.ReadBytes(nLen));

            nLen = _reader.ReadInt16();
            _fairy.strSkillComment = _utf8Converter.GetString(_reader.ReadBytes(nLen));

            _fairy.nFairyPrice = _reader.ReadInt32();
            _fairy.ePurchaseState = (FairyState)_reader.ReadInt32();

            // Any type other than Attaker goes to the healer list. A fairy's position in its list,
            // in file order, is what FairyBuy's nIndex refers to. The lists are not cleared here,
            // so each call appends the records again.
            if (_fairy.nFairyType == FairyType.Attaker)
            {
                vAttackerFairyInfo.Add(_fairy);
            }
            else
            {
                vHealerFairyInfo.Add(_fairy);
            }
        }

        _reader.Close();
    }

    /// <summary>
    /// 쿠폰 테이블 복호화: 세이브 파일과 같은 DES 방식
    /// </summary>
    public byte[] DecryptFile(byte[] data)
    {
        DESCryptoServiceProvider dDesProvider = new DESCryptoServiceProvider();
        // DES takes exactly an 8-byte key and IV. Both come from this string's ASCII bytes, so it
        // must be 8 ASCII characters or setting Key throws.
        dDesProvider.Key = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
        dDesProvider.IV = System.Text.Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);

        using (ICryptoTransform decryptor = dDesProvider.CreateDecryptor())
        {
            // Decrypts the whole buffer in one call and strips the block padding, so the result is
            // shorter than the input.
            return decryptor.TransformFinalBlock(data, 0, data.Length);
        }
    }

    /// <summary>
    /// 스토리 진행 초기화
    /// </summary>
    public void Storyinitialize()
    {
        for (int i = 0; i < m_vStoryData.Count; i++)
        {
            m_vStoryData[i].nWantedNowCount = 0;
            m_vStoryData[i].bCompleteFlag = false;
            m_vStoryData[i].bStoryScenePlayFlag = false;
        }
    }

    public void GamePause(bool bPause)
    {
        m_bGamePauseFlag = bPause;
        // A timeScale of 0 halts scaled time for the whole game. Unpausing sets it to 1, not to
        // any scale that was in use before.
        Time.timeScale = bPause ? 0.0f : 1.0f;
    }

    # region 재화
    public void UseGold(long nGold)
    {
        // There is no balance check here. The caller compares m_nGold with the cost first, as
        // CharacterCellObject.UpgradeButtonClick does.
        m_nGold -= nGold;
    }

    public void UseMagicStone(int nCount)
    {
        m_nMagicStone -= nCount;
    }

    /// <summary>
    /// Bought stones are not counted in the accumulated (earned) total.
    /// </summary>
    public void AddMagicStone(int nCount, bool bPurchaseFlag)
    {
        // AddMagicStone(10, false) raises both m_nMagicStone and m_nAccMagicStone by 10, while
        // with true only m_nMagicStone rises.
        m_nMagicStone += nCount;
        if (!bPurchaseFlag)
        {
            m_nAccMagicStone += nCount;
        }
    }

    public void StoreAndAchievAddGold(long nGold)
    {
        m_nGold += nGold;
        m_nAccGold += nGold;
    }

    /// <summary>
    /// 장비 재료 획득: 0 무기, 1 갑옷, 2 방패, 3 투구
    /// </summary>
    public void AddDropItem(int nIndex, int nCount)
    {
        // nIndex is the list position, which matches each entry's own nIndex from 0 to 3; any
        // other value throws.
        m_vHeroItemData[nIndex].nItemCount += nCount;
    }

    public void CreateCoin(int nGold, GameObject target, CoinGetType eType)
    {
        // Only the amount is used: target and eType are not read, and the gold goes to both the
        // balance and the accumulated total.
        StoreAndAchievAddGold(nGold);
    }

    /// <summary>
    /// 마지막 웨이브의 몬스터들이 주는 평균 골드 합계
    /// </summary>
    public int GetLastWaveTotalGold()
    {
        // The wave is capped at the nWave of the last table row. For example, m_nLastPlayWave 7
        // with a last row of wave 3 sums wave 3. The table needs at least one row, or this line
        // throws.
        int nWave = Math.Min(m_nLastPlayWave, vWaveData[vWaveData.Count - 1].nWave);
        int nGold = 0;
        foreach (WaveData wave in vWaveData)
        {
            if (wave.nWave == nWave)
            {
                MonsterStat monster = vMonsterStat.Find(m => m.nIndex == wave.nMonsterIndex);
                // Each monster adds its integer average. A wave with monsters of gold 4 to 8 and 5
                // to 6 gives (4+8)/2 + (5+6)/2 = 6 + 5 = 11.
                nGold += (monster.nGoldMin + monster.nGoldMax) / 2;
            }
        }
        return nGold;
    }

    public void UseBuffItem(StoreBuffType eType, int nTime, bool bSaveFlag)
    {
        // The new time adds to any time left rather than replacing it. The slot is chosen by the
        // enum's number: Gold 0, AutoSword 1, AutoHeal 2.
        m_vStoreBuffData[(int)eType].fTime += nTime;
        m_vStoreBuffData[(int)eType].bUseFlag = true;

        if (bSaveFlag)
        {
            SaveDataFile();
        }
    }
    #endregion

    # region 장비
    public EquipmentData GetEquipLocalData(EquipmentType eType, int nTypeIndex)
    {
        return vEquipmentData.Find(e => e.nType == (int)eType && e.nTypeIndex == nTypeIndex);
    }

    public EquipmentData GetEquipToIndex(int nIndex)
    {
        return vEquipmentData.Find(e => e.nIndex == nIndex);
    }

    /// <summary>
    /// 착용 중인 장비의 능력치
    /// </summary>
    public int GetEquipAbility(int nType)
    {
        // Looks up the equipped number for the type in m_vEquipStorage, then the table row for
        // that type and number. That row must exist, or reading nAbilityValue throws.
        return GetEquipLocalData((EquipmentType)nType, m_vEquipStorage[(EquipmentType)nType]).nAbilityValue;
    }

    public void SetEquip(EquipmentType eType, int nTypeIndex)
    {
        m_vEquipStorage[eType] = nTypeIndex;
        // Only raises m_bEquipStatRefreshFlag; recomputing the stats is left to code that reads
        // the flag.
        m_bEquipStatRefreshFlag = true;
    }
    #endregion

    # region 영웅 스탯
    public int GetHeroStatLevel(HeroStatType eType)
    {
        switch (eType)
        {
            case HeroStatType.Att: return m_nHeroAttLevel;
            case HeroStatType.SwordAtt: return m_nHeroSwordLevel;
            case HeroStatType.Hp: return m_nHeroHpLevel;
            case HeroStatType.Def: return m_nHeroDefLevel;
            case HeroStatType.CtPower: return m_nHeroCriticalLevel;
            // Any value not listed, Heal included, maps to the recovery level.
            default: return m_nHeroRecoveryLevel;
        }
    }

    public void CharacterStatLevelUp(HeroStatType eType, int nCount)
    {
        switch (eType)
        {
            case HeroStatType.Att: m_nHeroAttLevel += nCount; break;
            case HeroStatType.SwordAtt: m_nHeroSwordLevel += nCount; break;
            case HeroStatType.Hp: m_nHeroHpLevel += nCount; break;
            case HeroStatType.Def: m_nHeroDefLevel += nCount; break;
            case HeroStatType.CtPower: m_nHeroCriticalLevel += nCount; break;
            default: m_nHeroRecoveryLevel += nCount; break;
        }
        // Every level gained, for any stat, also counts toward m_nCharacterUpgradeCount, so nCount
        // 3 adds 3 to both.
        m_nCharacterUpgradeCount += nCount;
    }

    /// <summary>
    /// 현재 레벨의 기본 능력치 (Hero 테이블, 마지막 행 이후는 마지막 행), 기본은 치명타
    /// </summary>
    public float GetHeroStatToLevel(HeroStatType eType = HeroStatType.CtPower)
    {
        int nLevel = GetHeroStatLevel(eType);
        // Matches HeroStat.nLevel against the level. A level with no row uses the last row, so
        // level 12 with rows up to 10 in order uses the level-10 row.
        HeroStat stat = vHeroStat.Find(s => s.nLevel == nLevel) ?? vHeroStat[vHeroStat.Count - 1];
        switch (eType)
        {
            case HeroStatType.Att: return stat.nAtt;
            case HeroStatType.SwordAtt: return stat.nSwordEnergyAtt;
            case HeroStatType.Hp: return stat.nHp;
            case HeroStatType.Def: return stat.nDef;
            case HeroStatType.CtPower: return stat.nCtPower;
            default: return stat.nHeal;
        }
    }

    /// <summary>
    /// 스탯을 nLevel 에서 한 단계 올리는 골드 (Hero_Upgrade 테이블, 마지막 행 이후는 마지막 행)
    /// </summary>
    public long GetStatUpgradeCost(HeroStatType eType, int nLevel)
    {
        // Matches CharacterUpgradeGold.nIndex against the level, and a missing level uses the last
        // row. The table's int costs are widened to long.
        CharacterUpgradeGold cost = vCharacterUpgradeData.Find(d => d.nIndex == nLevel) ?? vCharacterUpgradeData[vCharacterUpgradeData.Count - 1];
        switch (eType)
        {
            case HeroStatType.Att: return cost.nAttValue;
            case HeroStatType.SwordAtt: return cost.nSwordValue;
            case HeroStatType.Hp: return cost.nHpValue;
            case HeroStatType.Def: return cost.nDefValue;
            case HeroStatType.CtPower: return cost.nCtPowerValue;
            default: return cost.nHealValue;
        }
    }

    /// <summary>
    /// 패키지의 캐릭터 레벨업 (모든 스탯 PackageCharacterLevelUpCount 레벨)을 골드로 환산
    /// </summary>
    public long GetPackageStatUpgradeCost()
    {
        long nCost = 0;
        foreach (HeroStatType eType in Enum.GetValues(typeof(HeroStatType)))
        {
            int nLevel = GetHeroStatLevel(eType);
            // Sums, for each of the six HeroStatType values, the costs from the current level
            // upward. With PackageCharacterLevelUpCount 2 and Att at level 5, Att adds cost(Att,5)
            // + cost(Att,6). No level is changed.
            for (int i = 0; i < CH.PackageCharacterLevelUpCount; i++)
            {
                nCost += GetStatUpgradeCost(eType, nLevel + i);
            }
        }
        return nCost;
    }

    public bool isUpgradePossible()
    {
        foreach (HeroStatType eType in Enum.GetValues(typeof(HeroStatType)))
        {
            // Returns true as soon as any one stat's next level is affordable, and false only when
            // every stat costs more than m_nGold.
            if (m_nGold >= GetStatUpgradeCost(eType, GetHeroStatLevel(eType)))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 스킬 해금: 스탯 레벨 합계가 해금 카운트에 이르면
    /// </summary>
    public void CheckSkillUnlock()
    {
        // With every level at its initial 1, the sum is 6.
        int nTotalLevel = m_nHeroAttLevel + m_nHeroSwordLevel + m_nHeroHpLevel + m_nHeroDefLevel + m_nHeroCriticalLevel + m_nHeroRecoveryLevel;
        for (int i = 0; i < m_vHeroSkillData.Count; i++)
        {
            if (nTotalLevel >= m_vHeroSkillData[i].nUnlockCount)
            {
                // Only unlocks: nothing here sets a skill back to locked.
                m_vHeroSkillData[i].bSkillUnlockStateFlag = true;
            }
        }
    }

    /// <summary>
    /// 영웅 능력치를 다시 계산하도록 알린다
    /// </summary>
    public void GameHeroDataInit(bool bRefreshFlag)
    {
        // With false nothing happens, and the flag is never cleared here.
        if (bRefreshFlag)
        {
            m_bChangeCharacterStatRefreshFlag = true;
        }
    }

    public void SetNewButtonActive(GameNewButtonUIType eType, bool bActive)
    {
        m_vNewButtonActive[eType] = bActive;
    }
    #endregion

    public void FairyBuy(FairyType eType, int nIndex)
    {
        List<FairyInfo> fairyList = eType == FairyType.Attaker ? vAttackerFairyInfo : vHealerFairyInfo;
        // nIndex is the position in the chosen list, not FairyInfo.nIndex. Only the state changes;
        // no price is charged here.
        fairyList[nIndex].ePurchaseState = FairyState.Purchase;
    }
}
