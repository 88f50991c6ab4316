/*
 * Loads a comma-separated table from a Unity Resources text asset into a Hashtable keyed by column
 * header and row id, and keeps a list of the numeric row ids. Derived singletons call InitData
 * with their resource path and then read cells through GetProperty. InitData ends by calling the
 * OnInitData hook, so a subclass can build its own structures from the fresh table. Each InitData
 * call replaces both DataTable and IDList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class IData  
{
    /// <summary>
    /// 表格的所有数据
    /// </summary>
    protected Hashtable DataTable;
    protected List<int> IDList;
    private int DataRow;
    public List<int> pIDList
    {
        get 
        {
            return IDList;
        }     
    }
    #region publicFunction
    protected void InitData(string fileName)
    {
        DataTable = new Hashtable();
        IDList = new List<int>();
        TextAsset t = (TextAsset)Resources.Load(fileName, typeof(TextAsset));

        // Rows are split on carriage return only, so with CRLF endings each later row begins with
        // a newline; Trim on the id cell and the "\n" check below allow for that.
        string[] str = t.text.Split('\r');
        
        string[][] ArrayData = new string[str.Length][];

        for (int i = 0; i < str.Length; i++)
        {
            ArrayData[i] = str[i].Split(',');
        }
        int row = ArrayData.Length;
        int cloumn = ArrayData[0].Length;

        int nStart = 0;
        // DataRow counts the rows after the first, less each empty or header row; e.g. a header,
        // three data rows and a trailing "\n" give 4 - 1 = 3.
        DataRow = row - 1;

        for (int i = 1; i < row; i++)
        {
            if (ArrayData[i][0] == "\n" || ArrayData[i][0] == string.Empty)
            {
                DataRow--;
                continue;
            }

            string Id = ArrayData[i][0].Trim();
            // A row whose id cell is "Id" becomes the header for the rows that follow it.
            if (Id == "Id")
            {
                DataRow--;
                nStart = i;
                continue;
            }
            try
            {
                for (int j = 1; j < cloumn; j++)
                {
                    // Keys look like "Content_5". A repeated key or a short row throws here, and
                    // the empty catch drops the rest of that row's cells.
                    DataTable.Add(ArrayData[nStart][j] + "_" + Id, ArrayData[i][j]);
                }
            }
            catch 
            {
            }

            int tempId = 0;
            try
            {
                // A non-integer id is recorded as 0, and IDList keeps each id once.
                tempId = System.Convert.ToInt32(Id);
            }
            catch
            {
                tempId = 0;
            }
            if (!IDList.Contains(tempId))
            {
                IDList.Add(tempId);
            }

        }
        OnInitData();
    }

    public int GetDataRow()
    {
        return DataRow;
    }
    protected virtual void OnInitData() { }

    protected virtual string GetProperty( string name,int id)
    {
      return  GetProperty(name, id.ToString());
    }

    protected virtual string GetProperty(string name,string id)
    {
        string key = name + "_" + id;
        if (DataTable.ContainsKey(key))
        {
            return DataTable[key].ToString();
        }
        return string.Empty;
    }

    public void JustInit()
    {

    }
    #endregion
}
