/// <summary>
/// 内购类型
/// </summary>
public enum EIAPAction
{
	/// <summary>
	/// 免费复活礼包
	/// </summary>
	RebornPackage = 1,
	/// <summary>
	/// 冲刺之路礼包
	/// </summary>
	SprintPackage = 2,
	/// <summary>
	/// 精力新包
	/// </summary>
	EnergyPackage = 3,
	/// <summary>
	/// 小量金币礼包
	/// </summary>
	GoldSmallPackage = 4,
	/// <summary>
	/// 大量金币礼包
	/// </summary>
	GoldBigPackage = 5,
	/// <summary>
	/// 小量钻石
	/// </summary>
	DiamondSmall = 6,
	/// <summary>
	/// 中量钻石
	/// </summary>
	DiamondMiddle = 7,
	/// <summary>
	/// 大量钻石
	/// </summary>
	DiamondBig = 8,
	/// <summary>
	/// E-D
	/// </summary>
	RoleEDPackage = 9,
	/// <summary>
	/// JBN
	/// </summary>
	RoleJBNPackage = 10,
	/// <summary>
	/// JYD
	/// </summary>
	RoleJYDPackage = 11,
	/// <summary>
	/// 道具礼包
	/// </summary>
	PropPackage = 12,
	/// <summary>
	/// 完成礼包
	/// </summary>
	FinishPackage = 13,
	/// <summary>
	/// 迅龙
	/// </summary>
	DragonPackage = 14,
	/// <summary>
	/// 新年礼包
	/// </summary>
	NewPackage = 15,
	/// <summary>
	/// 超值装备
	/// </summary>
	LimitTimePackage = 16,

	/// <summary>
	/// 切换(免费复活礼包)
	/// </summary>
	RebornPackageCancel = 101,
	/// <summary>
	/// 切换(冲刺之路礼包)
	/// </summary>
	SprintPackageCancel = 102,
	/// <summary>
	/// 切换(精力新包)
	/// </summary>
	EnergyPackageCancel = 103,
	/// <summary>
	/// 切换(小量金币礼包)
	/// </summary>
	GoldSmallPackageCancel = 104,
	/// <summary>
	/// 切换(大量金币礼包)
	/// </summary>
	GoldBigPackageCancel = 105,
	/// <summary>
	/// 切换(小量钻石)
	/// </summary>
	DiamondSmallCancel = 106,
	/// <summary>
	/// 切换(中量钻石)
	/// </summary>
	DiamondMiddleCancel = 107,
	/// <summary>
	/// 切换(大量钻石)
	/// </summary>
	DiamondBigCancel = 108,
	/// <summary>
	/// 切换(E-D)
	/// </summary>
	RoleEDPackageCancel = 109,
	/// <summary>
	/// 切换(JBN)
	/// </summary>
	RoleJBNPackageCancel = 110,
	/// <summary>
	/// 切换(JYD)
	/// </summary>
	RoleJYDPackageCancel = 111,
	/// <summary>
	/// 切换(道具礼包)
	/// </summary>
	PropPackageCancel = 112,
	/// <summary>
	/// 切换(完成礼包)
	/// </summary>
	FinishPackageCancel = 113,
	/// <summary>
	/// 切换(迅龙)
	/// </summary>
	DragonPackageCancel = 114,
	/// <summary>
	/// 切换(新年礼包)
	/// </summary>
	NewPackageCancel = 115,
	/// <summary>
	/// 切换(超值装备)
	/// </summary>
	LimitTimePackageCancel = 116,
}
