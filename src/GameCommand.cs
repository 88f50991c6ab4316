/*
 * Static helpers that load and place prefabs, read two 8-byte arrays from a native library, and
 * turn config strings into typed values. GetValue converts one string to a target type, calling
 * itself for Dictionary and List element types. GetDLGameGlobalData uses it to fill each property
 * of the DLGameGlobalData singleton from the ConfigDataT<DLGlobalData>.dataMap entries whose type
 * text matches the property name. Prop rewards go to GameData.Instance.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

using Object = System.Object;

public class GameCommand
{
    /// <summary>
    /// Native export of the "key" library; GetIndexNumber calls it for indexes 0 through 7.
    /// </summary>
    [DllImport("key")]
    public static extern int GetIndexKey(int i);

    /// <summary>
    /// Native export read for indexes 0 through 7 by GetResNumber.
    /// </summary>
    [DllImport("key")]
    public static extern int GetResKey(int i);

    /// <summary>
    /// Buffer shared by every GetIndexNumber call; it is cleared each time, so only the array copy
    /// a call returns outlives the next call.
    /// </summary>
    static List<Byte> Nums = new List<byte>();
    /// <summary>
    /// 支持加载UIFORM
    /// </summary>
    public static Transform InstantiatePrefab(string vPrefabPath, Transform vParent, bool worldPositionStays = true)
    {
        // Resources.Load yields null when no GameObject exists at the path, so null is returned
        // instead of instantiating.
        GameObject vPrefab = Resources.Load<GameObject>(vPrefabPath);
        if (null == vPrefab)
        {
            return null;
        }
        GameObject instancePrefab = UnityEngine.Object.Instantiate(vPrefab, Vector3.zero, Quaternion.identity);
        RectTransform instanceRect = instancePrefab.GetComponent<RectTransform>();
        // Objects with a RectTransform are parented without keeping world position, so UI layout
        // follows the parent; the next three lines reset local position, scale and rotation in
        // both cases.
        instancePrefab.transform.SetParent(vParent, null == instanceRect);
        instancePrefab.transform.localPosition = Vector3.zero;
        instancePrefab.transform.localScale = Vector3.one;
        instancePrefab.transform.localRotation = Quaternion.identity;
        return instancePrefab.transform;
    }
    /// <summary>
    /// 去掉最后一个"."及其后的扩展名, 如 "xxx.xxx.xxx" 转成 "xxx.xxx"
    /// </summary>
    public static string GetFilePathWithoutExtention(string fileName)
    {
        // The name must contain a '.', otherwise LastIndexOf gives -1 and Substring throws.
        // Example: "a.b.c" cuts at index 3, giving "a.b".
        return fileName.Substring(0, fileName.LastIndexOf('.'));
    }

    /// <summary>
    /// 获取索引
    /// </summary>
    public static byte[] GetIndexNumber()
    {
        // Clearing first keeps the result at exactly eight bytes.
        Nums.Clear();
        int i = 0;
        while (i < 8)
        {
            var key = GetIndexKey(i);
            // The cast keeps only the low 8 bits of the int, so 300 becomes 44.
            Nums.Add((byte)key);
            i++;
        }
        var numbers = Nums.ToArray();
        return numbers;
    }
    /// <summary>
    /// 获取更新文件名
    /// </summary>
    public static byte[] GetResNumber()
    {
        // Unlike GetIndexNumber, this builds a fresh list on each call, so no state is shared.
        var numbers = new List<byte>();
        var i = 0;
        while (i < 8)
        {
            var key = GetResKey(i);
            numbers.Add((byte)key);
            i++;
        }
        return numbers.ToArray();
    }

    /// <summary>
    /// 获取值
    /// </summary>
    public static System.Object GetValue(string value, Type type)
    {
        object result = null;

        // A null type, or a type matched by none of the branches, leaves result null.
        if (type != null)
            if (type == typeof(string))
                result = value;
            else if (type == typeof(Int32))
                result = Convert.ToInt32(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (type == typeof(Single))
                result = Single.Parse(value, CultureInfo.InvariantCulture);
            else if (type == typeof(Byte))
                result = Convert.ToByte(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (type == typeof(System.SByte))
                result = Convert.ToSByte(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (type == typeof(System.UInt32))
                result = Convert.ToUInt32(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (type == typeof(System.Int16))
                result = Convert.ToInt16(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (type == typeof(System.Int64))
                result = Convert.ToInt64(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (type == typeof(System.UInt16))
                result = Convert.ToUInt16(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (type == typeof(System.UInt64))
                result = Convert.ToUInt64(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else if (type == typeof(System.Double))
                result = Double.Parse(value, CultureInfo.InvariantCulture);
            else if (type == typeof(System.Boolean))
                result = value != "0" ? true : false;
            else if (type == typeof(UnityEngine.Quaternion))
            {
                UnityEngine.Quaternion v;
                StringExtension.ParseQuaternion(value, out v);
                result = v;
            }
            else if (type == typeof(UnityEngine.Color))
            {
                UnityEngine.Color v;
                StringExtension.ParseColor(value, out v);
                result = v;
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                // ts[0] is the key type and ts[1] the value type; each parsed key and value is
                // converted by a recursive GetValue call.
                Type[] ts = type.GetGenericArguments();
                Dictionary<string, string> strMap = StringExtension.ParseMap(value, ':', '|');
                // Requires a public parameterless constructor; the map is built and filled through
                // reflection because its concrete type is only known at run time.
                System.Object map = type.GetConstructor(Type.EmptyTypes).Invoke(null);
                foreach (var pair in strMap)
                {
                    System.Object key = GetValue(pair.Key, ts[0]);
                    System.Object mapValue = GetValue(pair.Value, ts[1]);

                    // Add throws if two converted keys are equal, such as "1" and "1.0" for an int
                    // key.
                    type.GetMethod("Add").Invoke(map, new Object[] { key, mapValue });
                }

                result = map;
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type t = type.GetGenericArguments()[0];

                // The text is split on '*', and each item is converted to the element type t
                // before Add.
                List<string> strArray = StringExtension.ParseList(value, '*');
                System.Object arr = type.GetConstructor(Type.EmptyTypes).Invoke(null);
                foreach (var item in strArray)
                {
                    System.Object o = GetValue(item, t);
                    type.GetMethod("Add").Invoke(arr, new Object[] { o });
                }
                result = arr;
            }

        return result;
    }



    public static void AddValueByMonsterID(int id)
    {
        if (id == 0)
            return;
    }
    public static void AddValueByPropID(int itemId, int flyid = 0)
    {
        // A zero id is logged and ignored.
        if (itemId == 0)
        {
            Logger.Log("id is zero");
            return;
        }
        GameData.Instance.AddProp(itemId);
    }

    /// <summary>
    /// 获取公共数据
    /// </summary>
    public static void GetDLGameGlobalData()
    {
        var type = typeof(DLGameGlobalData);
        var target = SingletonNoMono<DLGameGlobalData>.Instance;
        // Collects the instance properties declared on DLGameGlobalData, public and non-public.
        var fields = type.GetProperties(BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public
            | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.InvokeMethod | BindingFlags.CreateInstance
            | BindingFlags.GetField | BindingFlags.SetField | BindingFlags.GetProperty | BindingFlags.SetProperty
            | BindingFlags.PutDispProperty | BindingFlags.PutRefDispProperty | BindingFlags.ExactBinding
            | BindingFlags.SuppressChangeType | BindingFlags.OptionalParamBinding | BindingFlags.IgnoreReturn);
        for (int i = 0; i < fields.Length; i++)
        {
            var field = fields[i];

            // Every config entry is checked for every property. When several entries match a name,
            // the last one visited wins; a property with no match keeps its value.
            foreach (var items in ConfigDataT<DLGlobalData>.dataMap)
            {
                if (items.Value.type == field.Name)
                {
                    // The entry's value text is converted to the property's own type before being
                    // set on the singleton.
                    field.SetValue(target, GameCommand.GetValue(items.Value.value, field.PropertyType), null);
                }
            }



        }
    }




}
