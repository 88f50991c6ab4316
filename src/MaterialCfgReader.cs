using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 材质表数据
/// </summary>
public class MaterialCfgUnit
{
    protected int id;//编号id
    protected string resPath;//资源Path

    public int pId
    {
        get { return id; }
        set { id = value; }
    }

    public string pResPath
    {
        get { return resPath; }
        set { resPath = value; }
    }
}

/// <summary>
/// Reads MaterialConfig.csv into a list of units and looks them up by id.
/// </summary>
public class MaterialCfgReader : CfgCollector
{
    private MatCfg cfg;
    private List<MaterialCfgUnit> mCfgList;  //所有读取的数据表

    public MaterialCfgReader()
    {

    }
    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();

        // Built before the loop because the row count and the paths both come from it.
        cfg = new MatCfg();

        mCfgList = new List<MaterialCfgUnit>();
        for (int i = 0; i < cfg.pIDList.Count; ++i)
        {
            MaterialCfgUnit unit = new MaterialCfgUnit();

            // The row's Id column value, by which its fields are keyed.
            int line = cfg.pIDList[i];
            unit.pId = cfg.GetId(line);
            unit.pResPath = cfg.GetPath(line);

            mCfgList.Add(unit);
        }
    }

    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();

        // After clearing, GetData returns null for every id until the next load.
        cfg = null;
        mCfgList.Clear();
    }

    /// <summary>
    /// 根据编号获取数据
    /// </summary>
    /// <param name="id">Id编号</param>
    /// <returns>找到的数据，未找到返回null</returns>
    public MaterialCfgUnit GetData(int id)
    {
        // First match wins; a lookup costs one pass over the list.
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
    /// 解析MaterialConfig.csv的装饰器
    /// </summary>
    protected class MatCfg : IData
    {
        private class Cfg
        {
            public const string ID = "Id";
            public const string PATH = "path";//资源Path
        }

        private const string PATH = "Data/Config/Level/ObjectConfig/MaterialConfig.csv";

        public MatCfg()
        {
            InitData(PATH);
        }

        /// <summary>
        /// Passes the id straight back; the loader passes the values of the Id column.
        /// </summary>
        public int GetId(int id)
        {
            return id;
        }

        public string GetPath(int id)
        {
            return GetProperty(Cfg.PATH, id);
        }
    }
}
