/*
 * Loads the environment background CSV into a list of units, each with a name, resource path, fog
 * switch and fog colour, and serves lookups by name. InternalLoadCfg must run before GetData.
 * InternalClearCfg drops both the table and the built units.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnvironmentBackgroundCfgReader : CfgCollector
{
    EnvironmentBackgroundCfg cfg;
    List<EnvironmentBackgroundCfgUnit> mCfgList;
    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();
        cfg = new EnvironmentBackgroundCfg();
        mCfgList = new List<EnvironmentBackgroundCfgUnit>();
        int countNum = cfg.pIDList.Count;
        for (int i = 0; i < countNum; i++)
        {
            // This local shadows the cfg field, so the table is reached through this.cfg inside
            // the loop.
            EnvironmentBackgroundCfgUnit cfg = new EnvironmentBackgroundCfgUnit();
            // The table getters take the row's Id column value.
            int index = this.cfg.pIDList[i];
            cfg.pName = this.cfg.GetName(index);
            cfg.pResPath = this.cfg.GetPath(index);
            // A usefog of 1 enables fog and any other integer disables it; a non-numeric value
            // makes Convert throw.
            cfg.pUseFog = Convert.ToInt32(this.cfg.GetUseFog(index)) == 1 ? true : false;
            // The colour is three 0–255 channels joined by '*', so 128*64*255 becomes (0.502,
            // 0.251, 1, 1) with alpha fixed at 1; fewer than three parts throws.
            string[] rgbs = this.cfg.GetFogColor(index).Split("*"[0]);
            cfg.fogColor = new Color(Convert.ToSingle(rgbs[0]) / 255F, Convert.ToSingle(rgbs[1]) / 255F, Convert.ToSingle(rgbs[2]) / 255F, 1);
            mCfgList.Add(cfg);
        }
    }

    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();
        cfg = null;
        mCfgList.Clear();
    }

    public EnvironmentBackgroundCfgUnit GetData(string name)
    {
        for (int i = 0; i < mCfgList.Count; i++)
        {
            // This is a linear, case-sensitive scan in which the first row with the name wins, and
            // null comes back when none matches.
            if (mCfgList[i].pName.Equals(name))
                return mCfgList[i];
        }
        return null;
    }
    /// <summary>
    /// 環境背景檔
    /// </summary>
    protected class EnvironmentBackgroundCfg : IData
    {
        #region 檔名
        const string PATH = "Data/Config/Level/EnvironmentBackgroundConfig/EnvironmentBackgroundConfig.csv";
        #endregion

        public EnvironmentBackgroundCfg()
        {
            InitData(PATH);
        }
        public string GetName(int id) { return GetProperty(Cfg.NAME, id); }
        /// <summary>
        /// Cfg.PATH here is the column name, not the CSV file PATH of the enclosing class.
        /// </summary>
        public string GetPath(int id) { return GetProperty(Cfg.PATH, id); }
        public string GetUseFog(int id) { return GetProperty(Cfg.USE_FOG, id); }
        public string GetFogColor(int id) { return GetProperty(Cfg.FOG_COLOR, id); }

        class Cfg
        {
            public const string NAME = "name";
            public const string PATH = "path";
            public const string USE_FOG = "usefog";
            public const string FOG_COLOR = "fogcolor";
        }
    }
}
