/*
 * Turns lists and dictionaries back into the separated text that configuration strings use. A null
 * collection gives an empty string.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 集合转配置字符串, the inverse of StringExtension.ParseList / ParseMap.
/// </summary>
public static class IEnumerableExtension
{
    public static string PackList<T>(IEnumerable<T> list, char separator)
    {
        return list == null ? string.Empty : string.Join(separator.ToString(), list);
    }

    public static string PackMap<K, V>(Dictionary<K, V> map, char keyValueSeparator, char entrySeparator)
    {
        var text = new StringBuilder();
        if (map != null)
        {
            foreach (var pair in map)
            {
                if (text.Length > 0)
                    text.Append(entrySeparator);
                // Separators go only between entries, so {1:2, 3:4} with ':' and '|' gives
                // "1:2|3:4". Entries come in the dictionary's enumeration order.
                text.Append(pair.Key).Append(keyValueSeparator).Append(pair.Value);
            }
        }
        return text.ToString();
    }
}
