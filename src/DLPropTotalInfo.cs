/// <summary>
/// 道具信息: what PropManager tells every IProp: where it is used, which info it is and up to three values.
/// </summary>
public class DLPropTotalInfo
{
    public UseInScope mScope;
    public DLGameInfo mInfoType;
    public int mValue1;
    public int mValue2;
    public int mValue3;

    public DLPropTotalInfo(UseInScope scope, DLGameInfo infoType, int value1, int value2, int value3)
    {
        mScope = scope;
        mInfoType = infoType;
        mValue1 = value1;
        mValue2 = value2;
        mValue3 = value3;
    }
}
