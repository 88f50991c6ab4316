/*
 * Holds the local settings object and the per-platform paths where it is stored as XML. Paths are
 * resolved from Application.platform, and ConfigPath is fixed once when the type is first used.
 * LoadConfig replaces Instance with the first saved record. Init and InitConfig discard the file
 * and rewrite it from whatever Instance currently holds.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class SystemConfig
{
    public const string PLATFORM_SSJJ = "pellador";

    private static LocalSetting m_instance;
    /// <summary>
    /// The settings are created lazily on first read without locking, and the setter lets
    /// LoadConfig swap in the loaded settings.
    /// </summary>
    public static LocalSetting Instance { get { if (m_instance == null)m_instance = new LocalSetting(); return m_instance; } set { m_instance = value; } }
    public static readonly string ConfigPath = SystemConfig.PlatFormPersistentDataPath + "/config.xml";
    public static readonly string AttackVerifyXMlPath = Application.dataPath + "/Resources/Data/XML/AttackVerifyData.xml";

    public static void Init()
    {
        InitConfig();
    }
    /// <summary>
    /// 初始化配置
    /// </summary>
    public static void InitConfig()
    {
        // The old file is deleted and replaced by the current Instance, so saved settings that
        // were not loaded first are discarded.
        if (File.Exists(ConfigPath)) { File.Delete(ConfigPath); }
        SaveConfig();
    }
    /// <summary>
    /// 存储配置文件
    /// </summary>
    public static void SaveConfig()
    {
        //处理路径
        List<LocalSetting> list = new List<LocalSetting>();
        list.Add(Instance);
        XMLUtil.SaveXMLList<LocalSetting>(ConfigPath, list, "record");
    }
    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadConfig()
    {
        try
        {
            Dictionary<int, LocalSetting> temp = XMLUtil.LoadXML<LocalSetting>(ConfigPath, true);

            //配置文件不为空则
            if (temp != null && temp.Count > 0)
            {
                // Only key 0 is read, so a non-empty result without key 0 throws
                // KeyNotFoundException, which the catch turns into a reinitialised file.
                Instance = temp[0];
            }
            else//为空则重新初始化配置文件
            {
                InitConfig();
            }
        }
        catch (System.Exception ex)
        {
            // Any read or parse failure resets the file to the current Instance instead of
            // propagating.
            InitConfig();
        }
    }

    public static string PCPath
    {
        get
        {
            // Every "Assets" occurrence is removed, so C:/Game/Assets becomes C:/Game/.
            return Application.dataPath.Replace("Assets", string.Empty);
        }
    }

    public static string AndroidPath
    {
        get
        {
            return Application.persistentDataPath + "/GameRes";
        }
    }

    public static string IOSPath
    {
        get
        {
            return Application.persistentDataPath + "/GameRes";
        }
    }

    public static string ResOutterPath
    {
        get
        {
            return SystemConfig.PlatFormPersistentDataPath;
        }
    }

    /// <summary>
    /// 平台内部存储路径
    /// </summary>
    public static string PlatFormPersistentDataPath
    {
        get
        {
            string path = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                path = SystemConfig.AndroidPath;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                path = SystemConfig.IOSPath;
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                path = SystemConfig.PCPath;
            }
            else if (Application.platform == RuntimePlatform.OSXEditor)
            {
                path = SystemConfig.PCPath;
            }

            // Platforms not listed, such as macOS players, get an empty string, which makes
            // ConfigPath "/config.xml".
            return path;
        }
    }
}
