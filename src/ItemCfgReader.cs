using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物品表数据
/// </summary>
public class ItemCfgUnit
{
    protected int id;//编号id
    protected string type;//物品type
    protected string name;//物品name
    protected string resPath;//资源Path

    public int pId
    {
        get { return id; }
        set { id = value; }
    }
    public string pType
    {
        get { return type; }
        set { type = value; }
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

/// <summary>
/// Reads ItemConfig.csv into a list of units and looks rows up by id; the list exists only between
/// a load and a clear.
/// </summary>
public class ItemCfgReader : CfgCollector
{
    private ItemCfg cfg;
    private List<ItemCfgUnit> mCfgList;  //所有读取的数据表

    public ItemCfgReader()
    {

    }
    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();

        // The table must be built before the loop, since the row count and every field come from
        // it.
        cfg = new ItemCfg();

        mCfgList = new List<ItemCfgUnit>();
        // One unit per id of the Id column, kept in file order.
        for (int i = 0; i < cfg.pIDList.Count; ++i)
        {
            ItemCfgUnit unit = new ItemCfgUnit();

            // Fields are keyed by the row's Id column value, so each row is read by its id.
            int line = cfg.pIDList[i];
            unit.pId = cfg.GetId(line);
            unit.pType = cfg.GetType(line);
            unit.pName = cfg.GetName(line);
            unit.pResPath = cfg.GetPath(line);

            mCfgList.Add(unit);
        }
    }

    /// <summary>
    /// Drops the table and empties the list; lookups after this return null until the next load.
    /// </summary>
    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();

        cfg = null;
        mCfgList.Clear();
    }

    /// <summary>
    /// 根据编号获取数据
    /// </summary>
    /// <param name="id">Id编号</param>
    /// <returns>找到的数据，未找到返回null</returns>
    public ItemCfgUnit GetData(int id)
    {
        // Linear scan that returns the first match, so with duplicate ids later rows are never
        // returned.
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
    /// 解析ItemConfig.csv的装饰器
    /// </summary>
    protected class ItemCfg : IData
    {
        private class Cfg
        {
            public const string ID = "Id";
            public const string TYPE = "type";//物品type
            public const string NAME = "name";//物品name
            public const string PATH = "path";//资源Path
        }

        private const string PATH = "Data/Config/Level/ObjectConfig/ItemConfig.csv";

        public ItemCfg()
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

        public string GetType(int id)
        {
            return GetProperty(Cfg.TYPE, id);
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
