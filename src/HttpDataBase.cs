/*
 * A base class for HTTP payloads that turns an object into JSON with LitJson and back. ToJson and
 * ToObject run the text through CyptoUtils encryption; the Raw variants skip it. The byte-array
 * variants add UTF-8 conversion and log any exception instead of throwing it.
 */
using UnityEngine;
using System;

public abstract class HttpDataBase
{
    /*
     * 返回原始数据Json
     */
    public string ToRawJson()
    {
        return LitJson.JsonMapper.ToJson(this);
    }

    /*
     * 返回加密数据Json
     */
    public string ToJson()
    {
        return CyptoUtils.Encrypt(LitJson.JsonMapper.ToJson(this));
    }

    //得到字节码
    public byte[] ToByteData()
    {
        // Any exception from serialising, encrypting or encoding is logged, and the method returns
        // null, so callers must check for null.
        try
        {
            return System.Text.Encoding.UTF8.GetBytes(ToJson());

        }
        catch(Exception e)
        {
            Logger.Error(e.Message);
        }
        return null;
    }

    /*
     * 对json文件进行解析,不解密
     */
    public static T RawJsonToObject<T>(string json) where T : HttpDataBase
    {
        return LitJson.JsonMapper.ToObject<T>(json);
    }

    /*
         * 对json文件进行解析,解密类的封装
         */
    public static T ToObject<T>(string json) where T : HttpDataBase
    {
        return LitJson.JsonMapper.ToObject<T>(CyptoUtils.Decrypt(json));
    }

    public static T ToObject<T>(byte[] data) where T : HttpDataBase
    {
        try
        {
            // The bytes are read as UTF-8 and then decrypted. A null array makes GetString throw,
            // which is caught here, so the result is null.
            return ToObject<T>(System.Text.Encoding.UTF8.GetString(data));
        }
        catch(Exception e)
        {
            Logger.Error(e.Message);
        }
        return null;
    }
}
