/*
 * Serves level rows from the level CSV through IData. Content holds a level's '|'-separated
 * section ids, and Type, Note and Background are returned as raw strings. The instance loads on
 * first access, and RefreshData reloads the whole table.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelConfig : IData
{
    private const string CONFIG_PATH = "Data/Config/Level/LevelConfig/LevelConfig.csv";
    static LevelConfig instance;
    private LevelConfig()
    {
        InitData(CONFIG_PATH);
    }
    public static LevelConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LevelConfig();
            }
            return instance;
        }
    }
    #region publicFunction
    public void RefreshData()
    {
        InitData(CONFIG_PATH);
    }

    public string GetContent(int Id)
    {
        return GetProperty("Content", Id);
    }

    public List<string> GetSectionIDList(int levelID)
    {
        string tempStr = GetContent(levelID);
        // "101|102|103" gives ["101","102","103"]; a level without Content gives a list holding
        // one empty string, since splitting "" yields one element.
        string[] tempStrArr = tempStr.Split('|');
        List<string> tempIDList = new List<string>();
        for (int i = 0; i < tempStrArr.Length; i++)
        {
            tempIDList.Add(tempStrArr[i]);
        }
        return tempIDList;
    }

    public string GetTypeData(int Id)
    {
        return GetProperty("Type", Id);
    }

    public string GetNote(int id)
    {
        return GetProperty("Note", id);
    }

    public string GetBackground(int id)
    {
        return GetProperty("Background", id);
    }

    #endregion

}
