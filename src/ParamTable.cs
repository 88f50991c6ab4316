using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 参数表: the key/value bag handed to timers, coroutines and screen effects.
/// A missing key reads as 0, null or false.
/// </summary>
public class ParamTable
{
    private Dictionary<string, object> mParams = new Dictionary<string, object>();

    public ParamTable SetValue(string key, object value)
    {
        mParams[key] = value;
        return this;
    }

    public float GetFloat(string key)
    {
        object value;
        return mParams.TryGetValue(key, out value) ? Convert.ToSingle(value, CultureInfo.InvariantCulture) : 0f;
    }

    public string GetString(string key)
    {
        object value;
        return mParams.TryGetValue(key, out value) && value != null ? value.ToString() : null;
    }

    public bool GetBool(string key)
    {
        object value;
        return mParams.TryGetValue(key, out value) && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
    }
}
