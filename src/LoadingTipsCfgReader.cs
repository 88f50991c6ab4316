/*
 * Loads the loading-screen tips from a JSON file into a LoadTipsList and hands out one tip per
 * call. Each load replaces the list object, and GetTip serves the first tip once before drawing
 * later indexes from RandomHelper starting at 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 加载界面数据表
/// </summary>

public class LoadTipsList
{
    public List<string> tipsList;

    /// <summary>
    /// Starts false on each new LoadTipsList, and every successful load builds a new one, so the
    /// first-tip case returns after a reload; Clear does not reset it.
    /// </summary>
    private bool mFristGetTips;

    public void Clear()
    {
        if (tipsList != null)
        {
            tipsList.Clear();
        }
    }

    /// <summary>
    /// Needs a non-empty tipsList, because the first call reads index 0 and an empty list throws
    /// there.
    /// </summary>
    public string GetTip(out bool isFristGame)
    {
        int randNum = 0;
        if (!mFristGetTips)
        {
            mFristGetTips = true;
            isFristGame = true;
            randNum = 0;
        }
        else
        {
            // A lower bound of 1 keeps index 0 for the first call only, as far as RandomHelper
            // keeps its lower bound.
            randNum = RandomHelper.GetRandom(1, tipsList.Count);
            isFristGame = false;
        }
        return tipsList[randNum];

    }

}

public class LoadingTipsCfgReader : CfgCollector
{
    private const string CONFIG_PATH = "Data/Json/LoadingTips/LoadingTips.json";
    private LoadTipsList mList = new LoadTipsList();

    public LoadingTipsCfgReader()
    {
    }

    //获取的List
    public LoadTipsList pList
    {
        get { return mList; }
    }

    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();
        ResTextAsset asset = ObjectLoader.LoadTextAsset(CONFIG_PATH);
        if (asset != null)
        {            
            // On success the old list is dropped; on failure mList keeps its previous instance,
            // which at start has a null tipsList.
            mList = JsonMapper.ToObject<LoadTipsList>(asset.pText.text);
            asset.Destroy();
        }
        else
        {
            Logger.Error("Loading Tips Load Failed!!!! path=" + CONFIG_PATH);
        }
    }

    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();
        if (mList != null)
        {
            mList.Clear();
        }
    }
}
