/*
 * Splits configuration text into lists, maps and float tuples. The tuple parsers return false and
 * a default value when a part is not a number or there are too few parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 配置字符串解析: lists "a*b*c", maps "k:v|k:v", quaternions "x,y,z,w", colours "r,g,b[,a]" (0-1).
/// </summary>
public static class StringExtension
{
    public static bool ParseQuaternion(string text, out Quaternion value)
    {
        float[] f;
        bool ok = ParseFloats(text, 4, out f);
        value = ok ? new Quaternion(f[0], f[1], f[2], f[3]) : Quaternion.identity;
        return ok;
    }

    public static bool ParseColor(string text, out Color value)
    {
        float[] f;
        bool ok = ParseFloats(text, 3, out f);
        // Three parts are enough, and alpha is the fourth part or 1, so "1,0,0" is opaque red.
        value = ok ? new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1f) : Color.white;
        return ok;
    }

    public static List<string> ParseList(string text, char separator = '*')
    {
        var list = new List<string>();
        // Null or empty text gives an empty list, and "a**b" gives an empty middle entry.
        if (!string.IsNullOrEmpty(text))
            list.AddRange(text.Split(separator));
        return list;
    }

    public static Dictionary<string, string> ParseMap(string text, char keyValueSeparator = ':', char entrySeparator = '|')
    {
        var map = new Dictionary<string, string>();
        foreach (string entry in ParseList(text, entrySeparator))
        {
            int index = entry.IndexOf(keyValueSeparator);
            // index > 0 drops entries with no separator or an empty key. Only the first separator
            // splits, so "k:v:w" maps k to "v:w", and a repeated key keeps its last value.
            if (index > 0)
                map[entry.Substring(0, index)] = entry.Substring(index + 1);
        }
        return map;
    }

    private static bool ParseFloats(string text, int least, out float[] values)
    {
        string[] parts = string.IsNullOrEmpty(text) ? new string[0] : text.Split(',');
        values = new float[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            // Uses the invariant culture, so "0.5" parses on every locale. One bad part fails the
            // whole parse.
            if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                return false;
        }
        return parts.Length >= least;
    }
}
