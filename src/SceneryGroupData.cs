/*
 * Loads the scenery group CSV through a lazily created singleton and turns each ID's Content
 * string into a list of placed scenery items. Items are split by '|', their fields by '^' and the
 * numbers in each field by '*'. After the ID, position and rotation, an optional fourth field
 * gives the scale; without it the scale is (1,1,1). Parsed lists sit in mDictContent, read by
 * GetContentList and cleared by RefreshData before a reload.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 景物组合表
/// </summary>
public class SceneryGroupData : IData
{
    private const string CONFIG_PATH = "Data/Config/Level/SceneryGroupConfig/SceneryGroupConfig.csv";

    private static SceneryGroupData instance;
    
    private Dictionary<int,List<ItemContentStru>> mDictContent = new Dictionary<int,List<ItemContentStru>>();

    private SceneryGroupData()
    {
        InitData(CONFIG_PATH);
    }

    public static SceneryGroupData Instance
    {
        get {
            if (instance == null)
            {
                instance = new SceneryGroupData();
            }
            return instance;
        }
    }
	
	public void RefreshData()
	{
		// Must run before InitData, since OnInitData never replaces an ID already in the map.
		mDictContent.Clear();
		InitData(CONFIG_PATH);		
	}
    
    public string GetContent(int Id)
    {
        return GetProperty("Content", Id);
    }

    /// <summary>
    /// For example 7^0*0*5^0*0*0*1^2*2*2 gives prefabName "7", id 7, pos (0,0,5), rotate (0,0,0,1)
    /// and scale (2,2,2); dropping the last ^ part leaves scale at (1,1,1). Empty Content is logged
    /// and the ID skipped.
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
                tarChildStru.prefabName = tarSecondSplit[0];//景物ID
                // A non-integer ID makes int.Parse throw, which ends the whole load.
                tarChildStru.id = int.Parse(tarChildStru.prefabName);        
                string[] tarPosSplit = tarSecondSplit[1].Split('*');//位置
                // InvariantCulture reads '.' as the decimal mark on any locale; each field needs
                // at least its three or four '*' parts.
                UnityEngine.Vector3 tarPos = new UnityEngine.Vector3(float.Parse(tarPosSplit[0], CultureInfo.InvariantCulture), float.Parse(tarPosSplit[1], CultureInfo.InvariantCulture), float.Parse(tarPosSplit[2], CultureInfo.InvariantCulture));
                tarChildStru.pos = tarPos;

                string[] tarRotateSplite = tarSecondSplit[2].Split('*');//旋转
                UnityEngine.Quaternion tarQua = new UnityEngine.Quaternion(float.Parse(tarRotateSplite[0], CultureInfo.InvariantCulture), float.Parse(tarRotateSplite[1], CultureInfo.InvariantCulture), float.Parse(tarRotateSplite[2], CultureInfo.InvariantCulture), float.Parse(tarRotateSplite[3], CultureInfo.InvariantCulture));
                tarChildStru.rotate = tarQua;

                // Only index 3 is read, so any fields past the fourth are ignored.
                if (tarSecondSplit.Length >= 4)
                {
                    string[] tarScaleSplit = tarSecondSplit[3].Split('*');//缩放
                    UnityEngine.Vector3 tarScale = new UnityEngine.Vector3(float.Parse(tarScaleSplit[0], CultureInfo.InvariantCulture), float.Parse(tarScaleSplit[1], CultureInfo.InvariantCulture), float.Parse(tarScaleSplit[2], CultureInfo.InvariantCulture));
                    tarChildStru.scale = tarScale;
                }
                else
                {
                    tarChildStru.scale = new UnityEngine.Vector3(1, 1, 1);
                }
              

                tarList.Add(tarChildStru);

                // The list is added on its first item and later items reach it by reference; for a
                // repeated ID the first list wins.
                if (!mDictContent.ContainsKey(cId))
                {
                    mDictContent.Add(cId,tarList);
                }
          
                
            }

          

          

        }
    }

    /// <summary>
    /// Null means the ID had no parsed list, either absent from the table or with empty Content.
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
