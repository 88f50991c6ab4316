/// <summary>
/// Declares IAP code kinds (1000 to 1003, and 2000) and purchase item kinds that start at None = 0.
/// </summary>
public enum EIAPCODE_TYPE
{
	Regular = 1000,
	Regular_A = 1001,
	Regular_B = 1002,
	Regular_C = 1003,
	Dynamic = 2000,
}

public enum EPurchaseItemType
{
	None,
	Money,
	Item,
	Level,
}
