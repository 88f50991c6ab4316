using System.Collections.Generic;

/// <summary>
/// 无尽任务: progress of the endless-mode tasks, counted by the messages the game sends.
/// </summary>
public class EndlessTaskManager : SingletonNoMono<EndlessTaskManager>
{
    private Dictionary<EnumDataDef.EndlessTaskType, int> mProgress = new Dictionary<EnumDataDef.EndlessTaskType, int>();

    public void SendTaskMsg(EnumDataDef.EndlessTaskType type, int count)
    {
        mProgress[type] = GetProgress(type) + count;
    }

    public int GetProgress(EnumDataDef.EndlessTaskType type)
    {
        int count;
        mProgress.TryGetValue(type, out count);
        return count;
    }
}
