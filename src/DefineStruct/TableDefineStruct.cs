/*
 * Plain row classes for the data tables, one public field per column, which DataManager searches
 * with List.Find. Because they are classes, a row found in a list is the stored entry itself, so
 * changing its fields changes the table in memory.
 */
using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    // 히어로 레벨별 기본 능력치 (Data/Hero)
    public class HeroStat
    {
        public int      nIndex;
        /// <summary>
        /// GetHeroStatToLevel matches this against the stat level, and the last row in the list
        /// serves levels beyond the table.
        /// </summary>
        public int      nLevel;
        public int      nAtt;
        public int      nSwordEnergyAtt;
        public float    fAttSpeed;
        public float    fCoolTime;
        public int      nHp;
        public int      nDef;
        /// <summary>
        /// This is declared float, unlike the other n fields, and GetHeroStatToLevel returns it as
        /// is for CtPower.
        /// </summary>
        public float    nCtPower;
        public int      nCtPercent;
        public int      nDex;
        public int      nHeal;
    }

    // 레벨별 스탯 업그레이드 골드 (Data/Hero_Upgrade), nIndex 가 레벨
    public class CharacterUpgradeGold
    {
        /// <summary>
        /// GetStatUpgradeCost matches this against the level being upgraded from.
        /// </summary>
        public int nIndex;
        public int nAttValue;
        public int nSwordValue;
        public int nHpValue;
        public int nDefValue;
        public int nCtPowerValue;
        public int nHealValue;
    }

    // 몬스터 능력치 (Data/Monster)
    public class MonsterStat
    {
        public int                  nIndex;
        /// <summary>
        /// MonsterType and MonsterStrongType have no named values, so these fields carry the
        /// table's integers.
        /// </summary>
        public MonsterType          eType;
        public int                  nAtt;
        public float                fAttSpeed;
        public float                fCoolTime;
        public int                  nHp;
        public int                  nDef;
        public int                  nCtp;
        public int                  nCt;
        public int                  nDex;
        public float                nMove;
        public float                nMoveAniSpeed;
        public int                  nDropItemIndex;
        public int                  nDropItemCount;
        public int                  nDropItemPercent;
        /// <summary>
        /// GetLastWaveTotalGold uses the integer average of nGoldMin and nGoldMax.
        /// </summary>
        public int                  nGoldMin;
        public int                  nGoldMax;
        public int                  nShowMin;
        public int                  nShowMax;
        public float                fMonsterScale;
        public string               strMonsterName;
        public string               strPrefabName;
        public string               strPrefabSkinName;
        public string               strMissilePrefabName;
        public string               strComment;
        public string               strMonsterMent;
        public string               strHeroMent;
        public float                AttRevisionValue;
        public float                HpRevisionValue;
        public float                GoldRevisionValue;
    }

    // 웨이브별 등장 몬스터 (Data/Wave)
    public class WaveData
    {
        public int                  nIndex;
        /// <summary>
        /// Several rows can share one wave number, one per monster. nMonsterIndex matches
        /// MonsterStat.nIndex.
        /// </summary>
        public int                  nWave;
        public int                  nMonsterIndex;
        public MonsterStrongType    eStrongType;
        public float                fCreateTime;
    }

    // 요정 팁 (Data/Tip)
    public class FairyTip
    {
        public int      nIndex;
        public string   strTextCode;
    }

    // 장비 (Data/Equipment)
    public class EquipmentData
    {
        /// <summary>
        /// GetEquipToIndex matches nIndex, while GetEquipLocalData matches the nType and nTypeIndex
        /// pair instead.
        /// </summary>
        public int      nIndex;
        public int      nType;              // EquipmentType
        public int      nTypeIndex;         // 종류 안의 번호
        public int      nGrade;
        public int      nAbilityValue;
        public string   nImageIndex;
        public int      nMaterialsIndex;
        public int      nMaterialNeedCount;
        public int      nStrengthStep;
        public string   strName;
    }

    // 스테이지 보상 한 가지
    public class HudleRewardInfo
    {
        public HudleRewardType  eRewardType;
        public int              eRewardValue;
    }

    // 패키지 구성품 한 가지
    public class PackageProductInfo
    {
        public PackageProductType   eProductType;
        public int                  eProductValue;
    }
}
