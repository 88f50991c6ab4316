/// <summary>
/// Plain record of public fields: codes, action, value, description, coin and gem counts, gift
/// name, price.
/// </summary>
public class IAPCodeUnit
{
	public string mCode;
	public string mPlatformCode;
	public int mAction;
	public string mValue;
	public string mDesc;
	
	public  int    mVal;
	public  int    mGiveCoin;
	public  int    mGiveGem;
	public  string mGiftName;
	public  long   mPrice;


}
