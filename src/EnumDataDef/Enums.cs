/*
 * Groups the game's data enums: audio channels, animation states, death causes, UI layer kinds,
 * task and score kinds, game and shop modes, gift and package ids, prop ids and activity pages.
 * Many enums fix a starting value and let later members count up by one. Inserting or reordering
 * members therefore shifts every later number wherever these enums are cast to or from integers.
 */
namespace EnumDataDef
{
	public enum AudioType
	{
		BgMusic,
		Sound,
	}

	public enum AnimState
	{
		Normal,
		Run,
		Down,
		Drop1,
		Drop2,
		Dash,
		Magnet,
		Shield,
		Jump,
		Behit,
		Win,
		Attacking,
		SpringUp,
		bed1,
		bed2,
		FlyLeft,
		FlyRight,
	}

	public enum DeadType
	{
		FrontColliderDead,
		OutOfRoadDead,
		HpLessDead,
	}

	public enum EUI_TYPE
	{
		Normal,
		Modal,
		Tips,
	}

	public enum EndlessTaskType
	{
		/// <summary>
		/// Starts at 1, so Jump is 2 and Score is 14, and no member is 0.
		/// </summary>
		MonsterKill = 1,
		Jump,
		DoubleJump,
		MagnetCnt,
		GrowBigCnt,
		SprintCnt,
		ObDestroy,
		Bouns,
		BalloonGain,
		Distance,
		GoldenStar,
		SilverStar,
		CopperStar,
		Score,
	}

	public enum GameInMode
	{
		/// <summary>
		/// Counts up from 1001, so ModeSilverStarInfo is 1002 and ModeSilverScore is 1015.
		/// </summary>
		ModeGameInfoScore = 1001,
		ModeSilverStarInfo,
		ModeGoldStarInfo,
		ModeKillMaster,
		ModeKillBoss,
		ModelCaseoff,
		ModeLock,
		ModeDestroyOb,
		ModeFightSpace,
		ModeCrazyClick,
		ModeCrazyRewar,
		ModeSafeDriver,
		ModeGoldScore,
		ModePigScore,
		ModeSilverScore,
	}

	public enum GameOtherInfo
	{
		KillMaster = 3002,
		LessBlood = 3011,
		RoleDeath = 3021,
		PropUpdate = 3031,
		RunDistance = 3040,
		RoleAppear = 3041,
		BounsGroup = 3081,
		BossAppear = 3090,
		BossHd = 3100,
		BossDead = 3101,
		TaskAppear = 3110,
		ModeBarInfo = 3120,
		BarInfo = 3121,
		TaskInfo = 3122,
		PropInfo = 3123,
		FirstBarInfo = 3125,
		SecondBarInfo = 3126,
		ScoreOb = 3201,
		SilverStarOb = 3202,
		GoldStarOb = 3203,
		KillMasterOb = 3204,
		DestroyOb = 3208,
		GoldCoinOb = 3213,
		BalloonOb = 3214,
		SilverCoinOb = 3215,
	}

	public enum GameBattleSpaceInfo
	{
		CommonMonster,
		ChallengeBoss,
	}

	public enum GameSpaceStateInfo
	{
		Normol,
		BattleSpace,
		EndLessSpace,
	}

	public enum TaskStateType
	{
		locking,
		runing,
		finished,
		gained,
	}

	public enum GiftState
	{
		Nagative,
		PassSelectUIGfit1,
		PassSelectUIGfit2,
		PassWinBronzeGift,
		PassWinSilverGift,
		PassWinGoldGift,
		PassWinUnFreeGift,
		DailySignGift,
		CharacterUIFirstOpenGfit,
		PetUIFirstOpenGift,
		FirstPassPropGift,
		FirstPassPropSecondGift,
		SecondPassPropGift,
		SecondPassPropSecondGift,
		ThirdPassPropGift,
		ThirdPassSecondPropGift,
		FourthPassPropGift,
		FourthPassPropSecondGift,
		DiamondAndGiftUnEnough,
		ThirdPassFirstWinGift,
		EnterSecondPassGift,
		MaxLevelUpGift,
		CharaterFeiFei,
		CharaterChaorenqiang,
		CharacterBobi,
		CharacterXiaodaidai,
	}

	public enum GoodItemType
	{
		/// <summary>
		/// NULL is 0, the default value of an unassigned GoodItemType.
		/// </summary>
		NULL,
		Prop,
		Role,
		Gold,
		Diamond,
		Key,
		Material,
	}

	public enum PackageJumpState
	{
		Normal,
		GameOver,
	}

	public enum DLActivityPage
	{
		Activity01 = 1,
		Activity02,
		Activity03,
		Activity04,
		Activity05,
	}

	public enum DLPropDataName
	{
		/// <summary>
		/// Counts up from 20001, and the reserved placeholders keep each later member on its
		/// number: reserved20010 lands on 20010 and ownfreereborn on 20011.
		/// </summary>
		ownshield = 20001,
		ownmagnet,
		ownsprint,
		owngold,
		owndiamond,
		ownenergy,
		ownboxstar,
		sdkPayment,
		ownTotem,
		reserved20010,
		ownfreereborn,
		ownAward,
		ownPhoneBill,
		reserved20014,
		ownEgg,
		phone10Bill,
		phone30Bill,
		phone50Bill,
		phone100Bill,
		ownDoll,
		jingdong300Bill,
		jingdong1000Bill,
		reserved20023,
		reserved20024,
		reserved20025,
		reserved20026,
		reserved20027,
		reserved20028,
		reserved20029,
		reserved20030,
		/// <summary>
		/// Jumps to 20105 after reserved20030, so the three star props are 20105, 20106 and 20107.
		/// </summary>
		prop_YellowStar = 20105,
		prop_OrangeStar,
		prop_BlueStar,
	}

	public enum DLShopPage
	{
		GiftPage = 1,
		RolePage,
		PropPage,
		EnergyPage,
		WeiXinPage,
	}

	public enum PropDataName
	{
		/// <summary>
		/// GoldStar is 10001, SilverStar 10002 and BronzeStar 10003, and 10004 is skipped because
		/// HeartInGame is set explicitly.
		/// </summary>
		GoldStar = 10001,
		SilverStar,
		BronzeStar,
		HeartInGame = 10005,
		Lock = 10018,
		Gold = 10027,
		Diamond = 10029,
		OwnGold = 10041,
		OwnDiamond,
		OwnReborn,
		OwnTotem = 10046,
		/// <summary>
		/// SmallDiamond through SuperManPackage run from 11011 to 11017. FeiFeiPackage is fixed at
		/// 11019, which leaves 11018 unused, and StupidPackage ends at 11021.
		/// </summary>
		SmallDiamond = 11011,
		BigDiamond,
		SuperDiamond,
		GGPackage,
		MonkeyPackage,
		PetPackage,
		SuperManPackage,
		FeiFeiPackage = 11019,
		TeacherPackage,
		StupidPackage,
		/// <summary>
		/// Bill10 to Bill100 are 11031 to 11034, and OwnCarrot starts a separate run at 54001.
		/// </summary>
		Bill10 = 11031,
		Bill30,
		Bill50,
		Bill100,
		OwnCarrot = 54001,
		OwnDonuts,
		OwnCake,
		OwnChocolate,
	}

	public enum PropType
	{
		Gold = 8,
		Key = 10,
		Blood = 2005,
		MpProp = 2006,
		Sprint1K = 2007,
		Magnet = 2008,
		Sprint = 2009,
	}

	public enum ShopPage
	{
		Physic = 1,
		Gold,
		Diamond,
		Gift,
	}

	public enum GiftPackage
	{
		/// <summary>
		/// Starts at 2, so ZuanshiGift is 6. The explicit ShouChongGift = 7 equals its implicit
		/// value, and SprintGift ends at 17.
		/// </summary>
		DajinBi = 2,
		JinBiGift,
		XiaoZuanShi,
		BigZuanShi,
		ZuanshiGift,
		ShouChongGift = 7,
		UnlockHANA,
		WanShengGift,
		ChongGuanGift,
		XinShouGift,
		UnlockZomKong,
		LimitedTimeGift,
		FiveLevelUpdate,
		ReSurrection,
		RevealerAgain,
		SprintGift,
	}

	public enum Daily
	{
		/// <summary>
		/// One is 0 and Seven is 6, then Cycle is 7 and Flag is 8.
		/// </summary>
		One,
		Two,
		Three,
		Four,
		Five,
		Six,
		Seven,
		Cycle,
		Flag,
	}

	public enum ShopDetailNumType
	{
		/// <summary>
		/// Each group restarts at a multiple of ten (51, 61, 71, 81, 91, 101) and counts up, so
		/// SixTeacherPackage is 68 and PinkDogFireFree is 104.
		/// </summary>
		FiveReborn = 51,
		FiveShield,
		FiveFood,
		FiveLevel,
		SixSuperDiamond = 61,
		SixGGPackage,
		SixMonkeyPackage,
		SixPetPackage,
		SixSuperManPackage,
		SixFeiFeiPackage,
		SixStupidPackage,
		SixTeacherPackage,
		SevenTeacherPackage = 71,
		SevenGGPackage,
		SevenSuperManPackage,
		SevenMonkeyPackage,
		EightFire1 = 81,
		EightFire2,
		EightFire3,
		EightFire4,
		EightFire5,
		EightFire6,
		NnineCopperStarAward = 91,
		NineSilverStarAward,
		NineGoldStarAward,
		TenFireFree = 101,
		FireFreeTwo,
		FireFreeThree,
		PinkDogFireFree,
	}

	public enum OnlineActivity
	{
		/// <summary>
		/// Runs from 1 to SummerActivity = 7, while the Activit enum below numbers from 0.
		/// </summary>
		OnlineDay = 1,
		RoundZhuanPan,
		CubeZhuanPan,
		Exchange,
		OnlineTime,
		GoldenEggs,
		SummerActivity,
	}

	/// <summary>
	/// 领奖的活动 (DLContactPanel): 1 转盘, 2 砸蛋商店 (暑期活动), 3 兑换码.
	/// </summary>
	public enum Activit
	{
		/// <summary>
		/// No values are explicit, so GoldenEgg is 0, RoundZhuanPan 1, SummerActivity 2 and
		/// ExChange 3.
		/// </summary>
		GoldenEgg,
		RoundZhuanPan,
		SummerActivity,
		ExChange,
	}

	public enum ScoreType
	{
		SprintTime,
		GorwTime,
		MagnetTime,
		Kills,
		Falls,
		Fired,
		HitBySmoke,
		BreakBox,
		BreakIce,
		BreakStone,
		GainFlyPro,
		LevelFinish,
		TotalDistance,
		TotalScore,
		Bouns,
		Jumps,
		DoubleJumps,
		BattleFieldCount,
		BossDefeatCount,
		BarriersDestroy,
	}

	public enum GameMode
	{
		/// <summary>
		/// The four Show modes follow the four base modes, so each Show value is its base value
		/// plus four: Rush is 0 and RushShow is 4.
		/// </summary>
		Rush,
		Endless,
		Battle,
		Joy,
		RushShow,
		EndlessShow,
		BattleShow,
		JoyShow,
	}

	public enum ReBornState
	{
		NoFree,
		Free,
	}
}
