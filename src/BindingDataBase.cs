/// <summary>
/// 数据绑定: the kinds of data that BindingWatcher reports changes of.
/// </summary>
public class BindingDataBase
{
    public enum ClassType
    {
        PlayeData,
        GuideCheck,
    }
}
