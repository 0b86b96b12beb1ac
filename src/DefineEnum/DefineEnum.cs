/*
 * Enumerations shared by the tables, the save data and the screens. Several are used as numeric
 * indexes or walked in order, so the order of their values matters.
 */
namespace DefineEnum
{
    /// <summary>
    /// KR and US are the keys for the Korean and English columns that ReadTextData stores.
    /// </summary>
    public enum HDCountryCode { KR, US }

    public enum SocialType { GooglePlay }

    // 팝업 종류: Resources/Popup/<이름> 프리팹
    public enum PopupType
    {
        ExitPopup,
        TextPopup,
        EquipBuyPopup,
        EquipGamblePopup,
        EquipmentMaterialPopup,
        FairyChangePopup,
        GoldBuyPopup,
        GotoStorePopup,
        HudleRewardPopup,
        PackagePopup,
        ExamplePopup,
    }

    public enum PopupAddType { Overlap }

    public enum PopupAnimationType { Scale2, Left }

    public enum EquipmentBuyPaymentType { Gold, MagicStone }

    /// <summary>
    /// The order 0 to 3 is also the order of the materials in DataManager.m_vHeroItemData.
    /// </summary>
    public enum EquipmentType { Weapon, Armor, Shield, Helmet }

    /// <summary>
    /// GetPackageStatUpgradeCost and isUpgradePossible walk these six values in this order. Heal
    /// falls to the default branch of each stat switch in DataManager.
    /// </summary>
    public enum HeroStatType { Att, SwordAtt, Hp, Def, CtPower, Heal }

    public enum FairyType { Attaker, Healer }

    // None: 미구매
    public enum FairyState { None, Purchase, Use }

    public enum ListViewType { AttackerFairyChange, HealerFairyChange, CharacterStatTab, SkillUnlockCheck, EquipmentAll }

    public enum ActiveTabType { Store }

    public enum CoinGetType { Store }

    public enum HudleRewardType { Gold, WeaponMaterial, ArmorMaterial, ShieldMaterial, HelmetMaterial, MagicStone }

    public enum PackageProductType
    {
        Gold,
        GoldBuff,
        EquipWeapon,
        EquipArmor,
        EquipShield,
        EquipHelmet,
        MagicStone,
        CharacterLevelUp,
        AttackFairy,
        HealFairy,
        AutoFairyAttackBuff,
        AutoFairyHealBuff,
    }

    /// <summary>
    /// The numeric value indexes DataManager.m_vStoreBuffData.
    /// </summary>
    public enum StoreBuffType { Gold, AutoSword, AutoHeal }

    public enum GameNewButtonUIType { CHARACTER }

    public enum SkillUseDataSaveState { BeforeUse }

    // 아래는 테이블과 세이브의 정수 값으로만 쓰인다
    public enum FairyTipType { }
    /// <summary>
    /// Enums with no named values still accept any int by cast, so table and save numbers pass
    /// through unchanged.
    /// </summary>
    public enum CouponProductType { }
    public enum AchievementConditionType { }
    public enum AchievementRewardType { }
    public enum AchievementType { }
    public enum MonsterType { }
    public enum MonsterStrongType { }
    public enum PlayRewardType { }
}
