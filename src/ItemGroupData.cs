/*
 * Builds a list of placed items for each row of an item-group CSV, parsed from the row's Content
 * column, and serves those lists by row id. The singleton loads the table through IData.InitData
 * on first access. The OnInitData override then walks IDList and fills mDictContent, and
 * RefreshData redoes both steps. ItemContentStru holds one item's prefab name, numeric id,
 * position, rotation, scale and extra text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

#region ItemGroupData
public class ItemGroupData : IData
{
    private const string CONFIG_PATH = "Data/Config/Level/ItemGroupConfig/ItemGroupConfig.csv";
    static ItemGroupData instance;
    Dictionary<int, List<ItemContentStru>> mDictContent = new Dictionary<int, List<ItemContentStru>>();
    private ItemGroupData()
    {
        InitData(CONFIG_PATH);
    }
    public static ItemGroupData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ItemGroupData();
            }
            return instance;
        }
    }
    #region publicFunction
    /// <summary>
    /// Reloads the CSV and rebuilds mDictContent from it.
    /// </summary>
    public void RefreshData()
    {
        // This clear must come first: OnInitData only adds ids that are not already present, so
        // without it the lists from the previous load would stay.
        mDictContent.Clear();
        InitData(CONFIG_PATH);
    }

    public string GetContent(int Id)
    {
        return GetProperty("Content", Id);
    }

    protected override void OnInitData()
    {
        base.OnInitData();
        int tempID = 0;
        for (int i = 0; i < IDList.Count; i++)
        {
            tempID = IDList[i];
            string tempStr = GetContent(tempID);
            if (string.IsNullOrEmpty(tempStr))
            {
                // A row with empty Content is logged and gets no entry, so GetContentList returns
                // null for that id.
                Logger.Error("string null ID-" + tempID);
                continue;
            }
            List<ItemContentStru> tempContentStru = new List<ItemContentStru>();
            // Items are separated by '|', fields by '^', components by '*'; e.g.
            // "12^1*0*2.5^0*0*0*1" gives id 12, pos (1,0,2.5), rotation (0,0,0,1), unit scale and
            // empty otherInfo.
            string[] itemStr = tempStr.Split('|');
            for (int j = 0; j < itemStr.Length; j++)
            {
                string[] itemStr_0 = itemStr[j].Split('^');
                ItemContentStru tempStru = new ItemContentStru();
                tempStru.prefabName = itemStr_0[0];
                // The name, position and rotation fields are required. A non-integer name or a
                // missing field throws out of OnInitData and InitData.
                tempStru.id = int.Parse(tempStru.prefabName);
                string[] posStr = itemStr_0[1].Split('*');
                // Invariant culture keeps '.' as the decimal separator whatever the device locale.
                Vector3 pos = new Vector3(float.Parse(posStr[0], CultureInfo.InvariantCulture), float.Parse(posStr[1], CultureInfo.InvariantCulture), float.Parse(posStr[2], CultureInfo.InvariantCulture));
                tempStru.pos = pos;
                string[] rotateStr = itemStr_0[2].Split('*');
                // Components are taken as given, in x, y, z, w order.
                Quaternion rotate = new Quaternion(float.Parse(rotateStr[0], CultureInfo.InvariantCulture), float.Parse(rotateStr[1], CultureInfo.InvariantCulture), float.Parse(rotateStr[2], CultureInfo.InvariantCulture), float.Parse(rotateStr[3], CultureInfo.InvariantCulture));
                tempStru.rotate = rotate;
                // The fourth and fifth fields are optional and default to Vector3.one and an empty
                // string.
                if (itemStr_0.Length >= 4)
                {
                    string[] scaleStr = itemStr_0[3].Split('*');
                    Vector3 scale = new Vector3(float.Parse(scaleStr[0], CultureInfo.InvariantCulture), float.Parse(scaleStr[1], CultureInfo.InvariantCulture), float.Parse(scaleStr[2], CultureInfo.InvariantCulture));
                    tempStru.scale = scale;
                }
                else
                {
                    tempStru.scale = Vector3.one;
                }
                if (itemStr_0.Length >= 5)
                {
                    tempStru.otherInfo = itemStr_0[4];
                }
                else
                {
                    tempStru.otherInfo = string.Empty;
                }
                tempContentStru.Add(tempStru);
            }
            if (!mDictContent.ContainsKey(tempID))
            {
                mDictContent.Add(tempID, tempContentStru);  
            }
        }
    }

    public List<ItemContentStru> GetContentList(int Id)
    {
        if (mDictContent.ContainsKey(Id))
        {
            // Returns the stored list itself, so a caller's changes show in later lookups until
            // the next RefreshData.
            return mDictContent[Id];
        }
        return null;
    }
    #endregion
}
#endregion

#region ItemContentStru
public struct ItemContentStru
{
    public string prefabName;
    public Vector3 pos;
    public Quaternion rotate;
    public Vector3 scale;
    public int id;
    public string otherInfo;

    public ItemContentStru Clone()
    {
        ItemContentStru newStru = new ItemContentStru();
        newStru.id = this.id;
        newStru.pos = this.pos;
        newStru.prefabName = this.prefabName;
        newStru.rotate = this.rotate;
        newStru.scale = this.scale;
        newStru.otherInfo = this.otherInfo;
        return newStru;
    }

    public void SetPos(Vector3 newPos)
    {
        pos = newPos;
    }
}
#endregion
