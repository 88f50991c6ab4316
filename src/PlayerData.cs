using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家数据: props owned, activity progress and guide progress, saved by SaveConfigData to PlayerData.xml
/// (one record, as XMLUtil writes it) and loaded by Load. QualityLevel is the local setting itself.
/// </summary>
public class PlayerData
{
    // A field, not a property: SaveXMLList writes every public property, and the record's first one must be its id.
    public static readonly string SavePath = Application.persistentDataPath + "/PlayerData.xml";

    // 活动开关 (EnumDataDef.OnlineActivity), told by the activity server each session
    private Dictionary<int, bool> mActivityIndex = new Dictionary<int, bool>();

    public DateTime DL1ActivityTime;
    public DateTime EggTime = DateTime.Now;

    public int id { get; set; }
    public int FinishDLGuide { get; set; }
    public int FinishJumpMenu { get; set; }
    public int FinishGuideID { get; set; }
    public int DL1ActivityFreeState { get; set; }
    public Dictionary<int, int> DLPropDataInfo { get; set; }
    public Dictionary<int, int> DL0ActivityInfoData { get; set; }
    public Dictionary<int, int> DL2ActivityInfoData { get; set; }

    public long DL1ActivityTicks
    {
        get { return DL1ActivityTime.Ticks; }
        set { DL1ActivityTime = new DateTime(value); }
    }

    public long EggTicks
    {
        get { return EggTime.Ticks; }
        set { EggTime = new DateTime(value); }
    }

    public int QualityLevel
    {
        get { return SystemConfig.Instance.QualityLevel; }
        set { SystemConfig.Instance.QualityLevel = value; }
    }

    public PlayerData()
    {
        DLPropDataInfo = new Dictionary<int, int>();
        foreach (int propId in Enum.GetValues(typeof(EnumDataDef.DLPropDataName)))
            DLPropDataInfo[propId] = 0;
        DL0ActivityInfoData = new Dictionary<int, int>();
        foreach (int key in ConfigDataT<DL0ActivityData>.dataMap.Keys)
            DL0ActivityInfoData[key] = 0;
        DL2ActivityInfoData = new Dictionary<int, int>();
        foreach (int key in ConfigDataT<DL2ActivityData>.dataMap.Keys)
            DL2ActivityInfoData[key] = 0;
    }

    /// <summary>
    /// The saved player data, or a new one when nothing was saved.
    /// </summary>
    public static PlayerData Load()
    {
        PlayerData data = new PlayerData();
        PlayerData saved;
        if (XMLUtil.LoadXML<PlayerData>(SavePath, true).TryGetValue(0, out saved))
        {
            data.Merge(saved);
        }
        return data;
    }

    public void SaveConfigData()
    {
        XMLUtil.SaveXMLList<PlayerData>(SavePath, new List<PlayerData> { this });
        SystemConfig.SaveConfig();
    }

    public void ActivityIndexClean()
    {
        mActivityIndex.Clear();
    }

    public void ActivityIndexAdd(int index, bool open)
    {
        mActivityIndex[index] = open;
    }

    public bool ActivityIndexControl(int index)
    {
        bool open;
        return mActivityIndex.TryGetValue(index, out open) && open;
    }

    /// <summary>
    /// Takes count of a prop; false, and nothing taken, when there are fewer.
    /// </summary>
    public bool MinusProp(int propId, int count)
    {
        int have;
        if (!DLPropDataInfo.TryGetValue(propId, out have) || have < count)
            return false;
        DLPropDataInfo[propId] = have - count;
        SingletonNoMono<BindingWatcher>.Instance.Notify(BindingDataBase.ClassType.PlayeData, this);
        return true;
    }

    public void AllAdd(int propId, int count)
    {
        int have;
        DLPropDataInfo.TryGetValue(propId, out have);
        DLPropDataInfo[propId] = have + count;
        SingletonNoMono<BindingWatcher>.Instance.Notify(BindingDataBase.ClassType.PlayeData, this);
    }

    /// <summary>
    /// 1 when every egg activity of the day is done, else 0.
    /// </summary>
    public int DayEggActivityFinish()
    {
        foreach (int state in DL0ActivityInfoData.Values)
        {
            if (state == 0)
                return 0;
        }
        return 1;
    }

    private void Merge(PlayerData saved)
    {
        FinishDLGuide = saved.FinishDLGuide;
        FinishJumpMenu = saved.FinishJumpMenu;
        FinishGuideID = saved.FinishGuideID;
        DL1ActivityFreeState = saved.DL1ActivityFreeState;
        DL1ActivityTime = saved.DL1ActivityTime;
        EggTime = saved.EggTime;
        MergeMap(DLPropDataInfo, saved.DLPropDataInfo);
        MergeMap(DL0ActivityInfoData, saved.DL0ActivityInfoData);
        MergeMap(DL2ActivityInfoData, saved.DL2ActivityInfoData);
    }

    private static void MergeMap(Dictionary<int, int> map, Dictionary<int, int> saved)
    {
        if (saved == null)
            return;
        foreach (var pair in saved)
            map[pair.Key] = pair.Value;
    }
}
