/*
 * Holds two config tables. RecordMissionData is a typed row of mission icon, text, reward map and
 * linked IDs, with its source path fixed in a static constructor. RoadGroupData is a lazily
 * created singleton that loads a CSV and turns each ID's Content string into a list of placed
 * items. Its parse splits Content by '|' into items, each item by '^' into ID, position and
 * rotation, and each of those by '*' into numbers. The parsed lists live in mDictContent, which
 * GetContentList reads and RefreshData clears before reloading.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// FileName: RecordMissionData.cs
/// Description: 随机副本任务内容奖励表
/// </summary>
public class RecordMissionData : ConfigDataT<RecordMissionData>
{
    private const string CONFIG_PATH = "Data/XML/MissionRecordData";
	public static readonly string fileName;
	/// <summary>
	/// fileName is assigned from CONFIG_PATH once, in the static constructor, before any member of
	/// the class is first used.
	/// </summary>
	static RecordMissionData()
    {
		fileName = CONFIG_PATH;
    }

    public int id { get; set; }
    public string missionIcon { get; set; }
    public string missionContent { get; set; }
    /// <summary>
    /// Maps int keys to int values; nothing in this class fills or parses it.
    /// </summary>
    public Dictionary<int, int> reward { get; set; }
    public int parameter { get; set; }
    public int forntId { get; set; }
    public int backId { get; set; }
    public int jumpUI { get; set; }

   

}

/// <summary>
/// 每块地形的摄像头的位置、角色的初始出生位置
/// </summary>
public class RoadGroupData : IData
{
    private const string CONFIG_PATH = "Data/Config/Level/RoadGroupConfig/RoadGroupConfig.csv";

    private static RoadGroupData instance;
    
    /// <summary>
    /// Maps each config ID to its parsed item list; OnInitData fills it and RefreshData empties it.
    /// </summary>
    private Dictionary<int,List<ItemContentStru>> mDictContent = new Dictionary<int,List<ItemContentStru>>();

    /// <summary>
    /// Private, so the only way to get an instance is through Instance, which builds one on first
    /// access and loads CONFIG_PATH.
    /// </summary>
    private RoadGroupData()
    {
        InitData(CONFIG_PATH);
    }

    public static RoadGroupData Instance
    {
        get {
            if (instance == null)
            {
                instance = new RoadGroupData();
            }
            return instance;
        }
    }
	
	public void RefreshData()
	{
		// Clearing first matters: OnInitData skips IDs already in the map, so without this the old
		// lists would survive the reload.
		mDictContent.Clear();
		InitData(CONFIG_PATH);		
	}
    
    public string GetContent(int Id)
    {
        return GetProperty("Content", Id);
    }

    /// <summary>
    /// A Content such as 101^1*0*2.5^0*0*0*1 yields one item with prefabName "101", id 101, pos
    /// (1,0,2.5) and rotate (0,0,0,1). An empty Content is logged and that ID is left out of the
    /// map.
    /// </summary>
    protected override void OnInitData()
    {
        base.OnInitData();
        int cId = 0;
        for (int i = 0; i < IDList.Count; ++i)
        {
            cId = IDList[i];
            string tarStr = GetContent(cId);
            if (string.IsNullOrEmpty(tarStr))
            {
                Logger.Error("string null ID-" + cId);
                continue;
            }

            List<ItemContentStru> tarList = new List<ItemContentStru>();
            string[] tarFirstSplit = tarStr.Split('|');
            for (int j = 0; j < tarFirstSplit.Length; ++j)
            {
                string[] tarSecondSplit = tarFirstSplit[j].Split('^');

                ItemContentStru tarChildStru = new ItemContentStru();
                tarChildStru.prefabName = tarSecondSplit[0];//角色ID
                // The ID text must be an integer, or int.Parse throws and the rest of the load
                // stops.
                tarChildStru.id = int.Parse(tarChildStru.prefabName);        
                string[] tarPosSplit = tarSecondSplit[1].Split('*');//位置
                // InvariantCulture keeps '.' as the decimal mark whatever the device locale; fewer
                // than three '*' parts throws.
                UnityEngine.Vector3 tarPos = new UnityEngine.Vector3(float.Parse(tarPosSplit[0], CultureInfo.InvariantCulture), float.Parse(tarPosSplit[1], CultureInfo.InvariantCulture), float.Parse(tarPosSplit[2], CultureInfo.InvariantCulture));
                tarChildStru.pos = tarPos;

                string[] tarRotateSplite = tarSecondSplit[2].Split('*');//旋转
                // The four parts go in as x, y, z, w exactly as written, with no normalizing.
                UnityEngine.Quaternion tarQua = new UnityEngine.Quaternion(float.Parse(tarRotateSplite[0], CultureInfo.InvariantCulture), float.Parse(tarRotateSplite[1], CultureInfo.InvariantCulture), float.Parse(tarRotateSplite[2], CultureInfo.InvariantCulture), float.Parse(tarRotateSplite[3], CultureInfo.InvariantCulture));
                tarChildStru.rotate = tarQua;


                tarList.Add(tarChildStru);

                // The list is stored on its first item and keeps filling by reference; if IDList
                // holds an ID twice, the list built first is kept.
                if (!mDictContent.ContainsKey(cId))
                {
                    mDictContent.Add(cId,tarList);
                }
          
                
            }

          

          

        }
    }

    /// <summary>
    /// Returns null for IDs not in the map, including those whose Content was empty.
    /// </summary>
    public List<ItemContentStru> GetContentList(int Id)
    {
        if (mDictContent.ContainsKey(Id))
        {
            return mDictContent[Id];
        }

        return null;
    }


}
