/*
 * Reads RoadConfig.csv through the nested RoadCfg parser and copies each row into a RoadCfgUnit
 * list that GetData searches by id. InternalLoadCfg builds the parser and a new list, and
 * InternalClearCfg drops the parser and empties the list, so GetData then returns null for any id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 道路表数据
/// </summary>
public class RoadCfgUnit
{
    protected int id;//编号id
    /// <summary>
    /// Kept as the raw cell string, not split here.
    /// </summary>
    protected string changeSkin;//替换皮肤List
    protected string name;//物品name
    protected string resPath;//资源Path

    public int pId
    {
        get { return id; }
        set { id = value; }
    }
    public string pChangeSkin
    {
        get { return changeSkin; }
        set { changeSkin = value; }
    }
    public string pName
    {
        get { return name; }
        set { name = value; }
    }
    public string pResPath
    {
        get { return resPath; }
        set { resPath = value; }
    }
}

public class RoadCfgReader : CfgCollector
{
    private RoadCfg cfg;
    /// <summary>
    /// Null until the first load, so calling GetData or a clear before InternalLoadCfg throws.
    /// </summary>
    private List<RoadCfgUnit> mCfgList;  //所有读取的数据表

    public RoadCfgReader()
    {

    }
    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();

        cfg = new RoadCfg();

        mCfgList = new List<RoadCfgUnit>();
        // The order of pIDList sets the list order, and that decides which unit GetData finds
        // first when ids repeat.
        for (int i = 0; i < cfg.pIDList.Count; ++i)
        {
            RoadCfgUnit unit = new RoadCfgUnit();

            // The row's Id column value: fields are keyed by it, so reordering rows changes no id.
            int line = cfg.pIDList[i];
            unit.pId = cfg.GetId(line);
            unit.pChangeSkin = cfg.GetChangeSkin(line);
            unit.pName = cfg.GetName(line);
            unit.pResPath = cfg.GetPath(line);

            mCfgList.Add(unit);
        }
    }

    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();

        cfg = null;
        // The list is emptied rather than nulled, so GetData after a clear returns null instead of
        // throwing.
        mCfgList.Clear();
    }

    /// <summary>
    /// 根据编号获取数据
    /// </summary>
    /// <param name="id">Id编号</param>
    /// <returns>找到的数据，未找到返回null</returns>
    public RoadCfgUnit GetData(int id)
    {
        // Linear scan in which the first match wins; for example, two rows with Id 3 yield the
        // earlier one.
        for (int i = 0; i < mCfgList.Count; ++i)
        {
            if (mCfgList[i].pId == id)
            {
                return mCfgList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 解析RoadConfig.csv的装饰器
    /// </summary>
    protected class RoadCfg : IData
    {
        private class Cfg
        {
            public const string ID = "Id";
            public const string CHANGE_SKIN = "changeSkin";//替换皮肤List
            public const string NAME = "name";//物品name
            public const string PATH = "path";//资源Path
        }

        private const string PATH = "Data/Config/Level/ObjectConfig/RoadConfig.csv";

        public RoadCfg()
        {
            InitData(PATH);
        }

        /// <summary>
        /// Returns the id passed in unchanged; the loader passes the values of the Id column.
        /// </summary>
        public int GetId(int id)
        {
            return id;
        }

        public string GetChangeSkin(int id)
        {
            // GetProperty takes the column name and the Id value, so the id here must come from
            // the Id column, not be a row position.
            return GetProperty(Cfg.CHANGE_SKIN, id);
        }

        public string GetName(int id)
        {
            return GetProperty(Cfg.NAME, id);
        }

        public string GetPath(int id)
        {
            return GetProperty(Cfg.PATH, id);
        }
    }
}
