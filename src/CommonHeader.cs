/*
 * Holds the game's tuning values as public, mutable fields with fixed defaults: durations,
 * chances, multipliers, per-level increments, store prices for each platform and display format
 * strings. GetInstance lazily creates one shared object, so a field changed through it is seen by
 * every later caller.
 */
using UnityEngine;

public class CommonHeader 
{	
	/// <summary>
	/// Bool fields start false, so invincibility and both AI flags stay off unless code sets them.
	/// </summary>
	public bool			HeroInvincibility; //테스트다
	
	public bool 		AiSystemFlag; //AI 기본 플래그
	public bool 		AIBonusMissileFlag;
	
	public string		UnityAdId = "93106";
	
	/// <summary>
	/// Composite format for string.Format that groups with the current culture's separator; in an
	/// English culture 1234567 prints as "1,234,567", and 0 prints as "0" because the last
	/// placeholder is a 0.
	/// </summary>
	public string		GoldFormat = "{0:#,##0}";
	
	public int 			GameVersion = 100;
	public int			StoryGap = 10;
	public int 			StoryShowGap = 100;
	
	public float		SkillAllMonsterFreezeInScreen = 60f;
	public float		IamJustAngryAlltheTime = 30f;
	public float 		IamJustHungryAlltheTime = 60f;
	public float		TouchAttackPossibleTickTime = 0.1f;
	public float 		TouchHealPossibleTickTime = 0.1f;
	public float 		SkillAttackUpTime = 60f;
	public float		SkillAttackSpeedUp = 2f;
	public float 		SkillHeroDefUp = 2f;
	public float 		SkillCriticalUp = 2f;
	public float 		SkillCriticalPercentUp = 2f;
		
	public float		DeathAfterLiveAchievementTime = 2f;
	public float		DeathAfterLiveAchievementPercentMin = 0.2f;
	public float 		DeathAfterLiveAchievementPercentMax = 0.5f;
	
	public float		MonsterAccSpeed = 0.49f;
	
	public int[]		BuyEquipGradeAcc = new int[]{ 0, 20, 10, 4, 1 };
	public int[]		BuyEquipGradeAccMax = new int[]{ 3000, 4000, 2000, 800, 200 };
	public int			BuyEquipCostAcc = 1000;
	public int			BuyEquipCostToMagicStone = 1000;
	public int			UpgradeEquipCostToMagicStone = 30;
	
	public int			TreasureMakePercent = 7;
	public int			TreasureGoldOrMagicStone = 3;
	public int			TreasureActiveMonsterNumber = 2;
	public float 		TreasureAccGold = 10f;
	public float		TreasureMagicAccGold = 20f; 
	public float 		StoreBuyGoldAcc = 200f;
	public int			TreasureMagicStoneOpenCost = 5;
	public int 			TreasurePrevMagicStone = 1;
	public int 			TreasurePassMagicStone = 3;
	
	public int		 	RevivalMagicStoneCost = 5;
	
	/// <summary>
	/// The d2 specifier pads integers to two digits, so 5 and 7 give "05:07"; it accepts only
	/// integral arguments and throws FormatException for a float.
	/// </summary>
	public string		TimeFormat = "{0:d2}:{1:d2}";
	/// <summary>
	/// Same padding with hours first: 1, 2 and 3 give "01:02:03", and a value above 99 prints all
	/// of its digits.
	/// </summary>
	public string 		HourTimeFormat = "{0:d2}:{1:d2}:{2:d2}";
	
	public int			AdBuffTime = 300;
	public int[]		AddBuffTime = new int[]{ 60, 60, 60, 60, 60 };
	
	
	public int 			DieWithFriendHealPercent = 10;
	
	/// <summary>
	/// Fields named Percent mix whole-number ints such as 5 and 20 with fractional floats such as
	/// 0.06, so keep a field's scale when changing its value.
	/// </summary>
	public int 			HeroStunPercent = 5;
	public int			HeroPoisonPercent = 20;
	public float		HeroPoisonHpPercent = 0.06f;
	public float 		HeroStunTime = 2f;
	public int 			HeroSwordMissileAbsorbPercent = 5;
	
	public float 		MonsterStraightMissileSpeed = 1f;
	public int 			MonsterInvinchiblePercent = 6;
	public float 		MosnterInvinchibleTime = 2f;
	public float		MonsterSuperInvinchibleTime = 3f;
	public int 			MonsterRunnerCreatePercent = 20;
	public float		MonsterRunnerSecond = 3f;
	public float 		MonsterRunnerAcc = 2f;
	public int 			MonsterSuperAttackPercent = 8;
	public int			MonsterEscapePercent = 40;
	public int 			MonsterAngryPercent = 30;
	public float 		MonsterAngryAttackAcc = 2f;
	public float		MonsterSuicideBombingHP = 0.1f;
	public int			MonsterSuicideBombingPercent = 100;
	public int 			MonsterHealerPercent = 20;
	public int			MonsterSwordLock = 1;
	public int 			MonsterSwordClear = 5;
	public int 			MonsterSmallMonsterPercent = 30; 
	public int			MonsterRevivalPercent = 10;
	
	public float 		FairyAddHeal = 0.1f;
	public float 		FairyAddAttack = 0.1f;
	
	public float 		RevivalCoolTime = 600f;
	public float 		FairyCriticalAttackChancePercent = 20f;
	public float		FairyCriticalAttackAddPercent = 2f;
	
	public float 		MonsterScaleToGround = 0.04f;
	
	public float 		AIHealMinPercent = 0.9f;
	public float 		AIAttackMaxPercent = 0.99f;
	public float 		AIAutoAchievementTime = 2f;
	public float 		AIAutoStatUpgradeTime = 2f;
	public float 		AIAutoEquipmenetUpgradeTime = 2f;
	public float		AIAutoSkillUpgradeTime = 2f;
	public float		MonsterAllFreezeTime = 1f;
	public float 		AIAutoBonusMissileTime = 0.1f;
	
	/// <summary>
	/// Three entries in each array, each rising: attack from 2 to 5.5, HP from 2 to 4, scale from
	/// 1.5 to 1.9.
	/// </summary>
	public float[] 		BossMonsterAttackAcc = new float[]{ 2f, 3.5f, 5.5f };
	public float[] 		BossMonsterHpAcc = new float[]{ 2f, 3f, 4f };
	public float[] 		BossMonstserScaleAcc = new float[]{1.5f, 1.7f, 1.9f };
	
	public int			HeroStatAttackAcc = 10;
	public int			HeroStatSwordAttackAcc = 1;
	public int			HeroStatHPAcc = 380;
	public int			HeroStatDefAcc = 8;
	public float 		HeroStatCriticalPowerAcc = 0.3f;
	public int 			HeroStatHealAcc = 9;
	
	public int			HeroUpgradeAttackAcc = 26;
	public int 			HeroUpgradeSwordAttackAcc = 30;
	public int			HeroUpgradeHpAcc = 26;
	public int 			HeroUpgradeDefAcc = 34;
	public int 			HeroUpgradeHealAcc = 30;
	
	public int			MonsterGoldMinAcc = 10;
	public int			MonsterGoldMaxAcc = 25;
	public int			MonsterHpAcc = 120;
	/// <summary>
	/// Monster attack repeat delay for wave 1; the 6_11 value covers waves 6 to 11.
	/// </summary>
	public float		MonsterAttackRepeatValue1 = 0.3f;	//1웨이브용 딜레이값
	public float		MonsterAttackRepeatValue6_11 = 0.15f;	//6웨이브~11웨이브용 딜레이값
	public float 		MonsterAttackRepeatValue16_17 = 0.5f;
	public float		MonsterAttackRepeatValueOther = 0.06f;
	
	public float		StoryExclamationIconActiveTime = 300f; // 300초
	
	/// <summary>
	/// Three entries, rising from 20 to 40.
	/// </summary>
	public int[] 		ReviewPopupViewTime = new int[]{ 20, 30, 40 };
	public int			EquipAdAfterAddItemCount =5;
	
	public int			FairyTipRepeatTime = 60;
	public int			FairyTipChildTime = 300;
  
	/// <summary>
	/// Eleven entries that never decrease, from 3 up to 31.
	/// </summary>
	public int[]	WaveLockLimit = new int[]{ 3, 3, 6, 7, 9, 9, 11, 11, 15, 21, 31 };
	public int		FairyAttackAccDamageCount = 10;
	public float  	FairyattackAccDamagePercent = 0.01f;
    public float 	FairyAttackAccGoldPercent = 10.0f;
	public int 		FairyHealAccCount = 15;
	public float 	FairyHealAccPercent = 0.01f;
    
    /// <summary>
    /// Every price array has six entries, and each platform's previous and sale arrays line up by
    /// index; for example, Android index 0 is 17940 before and 11000 on sale. Android prices are
    /// whole numbers, while the iOS and external arrays use two decimals.
    /// </summary>
    public  int[] 		AndroidPackageSalePrevCost 	= {17940, 50390, 113230, 276460, 6390, 17640};//aos
    public  int[] 		AndroidPackageSaleCost 	= {11000, 33000, 55000, 110000, 3000, 1170}; //aos
    public  float[] 	iOSPackageSalePrevCost 	= {15.37f, 43.18f, 97.03f, 236.89f, 5.48f, 16.48f};//ios.
    public  float[] 	iOSPackageSaleCost 	= {10.99f, 32.99f, 54.99f, 104.49f, 3.29f, 1.09f}; //ios.
    public  float[] 	AndroidExtSalePrevCost	= {15.37f, 43.18f, 97.03f, 236.89f, 5.48f, 16.48f}; //android외부구매.
    public  float[] 	AndroidExtSaleCost 	= {9.49f, 27.99f, 46.99f, 94.99f, 2.49f, 0.99f}; //android외부구매.
	
	public int			PackageCharacterLevelUpCount = 20;
	public int 			AutoSkillAllDamageMonsterCount = 3;
	
	#region GetInstance
	/// <summary>
	/// Creates the instance on the first call and returns that same object afterward; nothing else
	/// assigns pInstance, so field changes last for the rest of the process.
	/// </summary>
	public static CommonHeader GetInstance()
	{
		if(pInstance == null)
		{
			pInstance = new CommonHeader();
		}
		
		return pInstance;
	}
	/// <summary>
	/// Null until the first GetInstance call.
	/// </summary>
	static CommonHeader pInstance = null;
	#endregion GetInstance
};
