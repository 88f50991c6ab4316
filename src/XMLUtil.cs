/*
 * Serialises lists of objects to XML and loads XML rows back into dictionaries keyed by int, by
 * reflection over public properties. Both save methods write one element per item under a root
 * element and turn each property into a string. List and Dictionary properties are packed through
 * IEnumerableExtension with the separators described above; everything else uses ToString. Loading
 * reads the file and lets XMLParser split it into rows of name–value strings keyed by int. It then
 * builds one T per row.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;

/// <summary>
/// 领域划分遇到列表: * 是一级分隔符，| 是二级分隔符，: 是三级分隔符
/// </summary>

public class XMLUtil
{
    /**保存带属性的列表，带行跟属性*/
    public static void SavePublicXMLList<T>(string path, List<T> data, string attrName = "item")
    {
        // Each item becomes one element named attrName, with one attribute per public property;
        // null values are written as empty strings.
        string mapData;
        SecurityElement root = new SecurityElement("root");
        int datalen = 0;
        PropertyInfo[] propes = typeof(T).GetProperties();
        foreach (var item in data)
        {
            SecurityElement element = new SecurityElement(attrName);
            foreach (PropertyInfo propInfo in propes)
            {
                Type briefType = propInfo.PropertyType;
                object attrval = propInfo.GetGetMethod().Invoke(item, null);
                // Dictionary properties go through PackMap with ':' and '|' as separators, and
                // List properties through PackList with '*'. The property type's generic arguments
                // fill in the pack method's type parameters.
                if (!briefType.IsGenericType || briefType.GetGenericTypeDefinition() != typeof(Dictionary<,>))
                {
                    if (!briefType.IsGenericType || briefType.GetGenericTypeDefinition() != typeof(List<>))
                        mapData = attrval == null ? string.Empty : attrval.ToString();
                    else
                        mapData = typeof(IEnumerableExtension).GetMethod("PackList").MakeGenericMethod(briefType.GetGenericArguments()).Invoke(null, new object[] { attrval, '*' }).ToString();
                }
                else
                {
                    mapData = typeof(IEnumerableExtension).GetMethod("PackMap").MakeGenericMethod(briefType.GetGenericArguments()).Invoke(null, new object[] { attrval, ':', '|' }).ToString();
                }
                // Escape replaces XML special characters, so values containing < or & keep the
                // document well formed.
                element.AddAttribute(propInfo.Name, SecurityElement.Escape(mapData));
            }
            root.AddChild(element);
            ++datalen;
        }

        // Writing to disk is left to XMLParser.SaveText.
        XMLParser.SaveText(path, root.ToString());
    }

    /**保存标签的，child节点，eg:<sprites><sprite><id>1</id></sprite></sprites> */
    public static void SaveXMLList<T>(string path, List<T> data, string attrName = "record")
    {
        string mapData;
        SecurityElement root = new SecurityElement("root");
        int datalen = 0;
        PropertyInfo[] propes = typeof(T).GetProperties();
        foreach (var item in data)
        {
            SecurityElement element = new SecurityElement(attrName);
            foreach (PropertyInfo propInfo in propes)
            {
                Type briefType = propInfo.PropertyType;
                object attrval = propInfo.GetGetMethod().Invoke(item, null);
                if (!briefType.IsGenericType || briefType.GetGenericTypeDefinition() != typeof(Dictionary<,>))
                {
                    if (!briefType.IsGenericType || briefType.GetGenericTypeDefinition() != typeof(List<>))
                        mapData = attrval == null ? string.Empty : attrval.ToString();
                    else
                        mapData = typeof(IEnumerableExtension).GetMethod("PackList").MakeGenericMethod(briefType.GetGenericArguments()).Invoke(null, new object[] { attrval, '*' }).ToString();
                }
                else
                {
                    mapData = typeof(IEnumerableExtension).GetMethod("PackMap").MakeGenericMethod(briefType.GetGenericArguments()).Invoke(null, new object[] { attrval, ':', '|' }).ToString();
                }
                // Same conversion as SavePublicXMLList, but each property becomes a child element
                // holding its value as text.
                element.AddChild(new SecurityElement(propInfo.Name, SecurityElement.Escape(mapData)));
            }
            root.AddChild(element);
            ++datalen;
        }
        XMLParser.SaveText(path, root.ToString());
    }

    /// <summary>
    /// 使用反射机制加载XML节点列表
    /// </summary>
    public static Dictionary<int, T> LoadXML<T>(string path, bool isLocal = false)
    {
        // The loaded text goes straight to parsing; an empty or null result yields an empty
        // dictionary.
        string text = FileUtils.LoadFile(path);
        return LoadXMLText<T>(text, isLocal);
    }

    /**公共设置字段*/
    private static Dictionary<int, T> LoadXMLText<T>(string text, bool isLocal = false)
    {
        Dictionary<int, T> _dict = new Dictionary<int, T>();
        try
        {
            if (!string.IsNullOrEmpty(text))
            {
                Type _type = typeof(T);
                SecurityElement root = XMLParser.LoadXML(text);
                Dictionary<int, Dictionary<string, string>> list = XMLParser.LoadIntMap(root, text, isLocal);
                // DeclaredOnly limits loading to properties declared on T itself; inherited ones
                // keep their constructor values.
                PropertyInfo[] allprop = _type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);

                foreach (var item in list)
                {
                    // Row types need a public parameterless constructor; otherwise the outer catch
                    // logs the error and returns whatever was loaded so far.
                    object t = _type.GetConstructor(Type.EmptyTypes).Invoke(null);
                    int keyId = 0;
                    foreach (PropertyInfo info in allprop)
                    {
                        // The "id" property always receives the row key; the others are set only
                        // when the row has an entry of that name.
                        if (info.Name != "id")
                        {
                            // A value that GameCommand.GetValue or SetValue rejects is skipped
                            // silently, leaving that property at its default while the rest of the
                            // row still loads.
                            try
                            {
                                if (item.Value.ContainsKey(info.Name))
                                {
                                    object val = GameCommand.GetValue(item.Value[info.Name], info.PropertyType);
                                    info.SetValue(t, val, null);
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        }
                        else
                        {
                            info.SetValue(t, item.Key, null);
                            keyId = item.Key;
                        }
                    }
                    // keyId stays 0 when T has no id property, so every row then shares key 0. The
                    // second Add throws, and the outer catch returns only the rows added so far.
                    _dict.Add(keyId, (T)t);
                }
            }
            else
            {
                return _dict;
            }
        }
        catch (Exception e) { Logger.Error("LoadXML " + typeof(T).Name + ": " + e.Message); }
        // Reached after success and after a logged failure, so callers always get a dictionary,
        // possibly partial or empty.
        return _dict;
    }
}
