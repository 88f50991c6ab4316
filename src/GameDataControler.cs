using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 配置表加载: builds the Dictionary&lt;int, T&gt; of an XML table for ConfigDataT&lt;T&gt;.
/// Each record is keyed by its first (id) element; every public property is filled from the child element of its name.
/// </summary>
public class GameDataControler : SingletonNoMono<GameDataControler>
{
    public object FormatData(string fileName, Type dictType, Type type)
    {
        IDictionary dataMap = (IDictionary)Activator.CreateInstance(dictType);
        ResTextAsset asset = ObjectLoader.LoadTextAsset(fileName);
        if (asset == null)
        {
            Logger.Error("Config Load Failed!!!! path=" + fileName);
            return dataMap;
        }
        string text = asset.pText.text;
        asset.Destroy();

        PropertyInfo[] props = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
        foreach (KeyValuePair<int, Dictionary<string, string>> row in XMLParser.LoadIntMap(XMLParser.LoadXML(text), text, false))
        {
            object record = Activator.CreateInstance(type);
            foreach (PropertyInfo prop in props)
            {
                string value;
                if (prop.CanWrite && row.Value.TryGetValue(prop.Name, out value))
                    prop.SetValue(record, GameCommand.GetValue(value, prop.PropertyType), null);
            }
            dataMap.Add(row.Key, record);
        }
        return dataMap;
    }
}
