/*
 * Loads SceneryConfig.csv with the nested SceneryCfg parser, copies the name and path for each id
 * into SceneryCfgUnit objects, and answers id lookups from that list. A load replaces the parser
 * and the list, and a clear nulls the parser and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 景物表数据
/// </summary>
public class SceneryCfgUnit
{
    protected int id;//编号id
    protected string name;//物品name
    protected string resPath;//资源Path

    public int pId
    {
        get { return id; }
        set { id = value; }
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

public class SceneryCfgReader : CfgCollector
{
    private SceneryCfg cfg;
    /// <summary>
    /// Null before the first InternalLoadCfg, so GetData or InternalClearCfg called earlier throws.
    /// </summary>
    private List<SceneryCfgUnit> mCfgList;  //所有读取的数据表

    public SceneryCfgReader()
    {

    }
    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();

        cfg = new SceneryCfg();

        mCfgList = new List<SceneryCfgUnit>();
        for (int i = 0; i < cfg.pIDList.Count; ++i)
        {
            SceneryCfgUnit unit = new SceneryCfgUnit();

            // The row's Id column value, by which its fields are keyed.
            int line = cfg.pIDList[i];
            unit.pId = cfg.GetId(line);
            unit.pName = cfg.GetName(line);
            unit.pResPath = cfg.GetPath(line);

            mCfgList.Add(unit);
        }
    }

    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();

        cfg = null;
        // Emptied rather than nulled, so lookups after a clear return null.
        mCfgList.Clear();
    }

    /// <summary>
    /// 根据编号获取数据
    /// </summary>
    /// <param name="id">Id编号</param>
    /// <returns>找到的数据，未找到返回null</returns>
    public SceneryCfgUnit GetData(int id)
    {
        // Scans in file order and returns the first unit whose id matches, so later rows with a
        // duplicate id are never returned.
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
    /// 解析SceneryConfig.csv的装饰器
    /// </summary>
    protected class SceneryCfg : IData
    {
        private class Cfg
        {
            public const string ID = "Id";
            public const string NAME = "name";//物品name
            public const string PATH = "path";//资源Path
        }

        private const string PATH = "Data/Config/Level/ObjectConfig/SceneryConfig.csv";

        public SceneryCfg()
        {
            InitData(PATH);
        }

        /// <summary>
        /// Identity: the loader passes values from the Id column, so this returns that value
        /// unchanged.
        /// </summary>
        public int GetId(int id)
        {
            return id;
        }

        public string GetName(int id)
        {
            // Looks up by column name and Id value, not by row index.
            return GetProperty(Cfg.NAME, id);
        }

        public string GetPath(int id)
        {
            return GetProperty(Cfg.PATH, id);
        }
    }
}
