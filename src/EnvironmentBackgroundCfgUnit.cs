/*
 * One backdrop table row: its prefab path, whether fog is on, and the fog colour; the p-properties
 * only read and write the protected fields.
 */
using UnityEngine;

/// <summary>
/// 环境背景表数据: one backdrop's prefab and fog.
/// </summary>
public class EnvironmentBackgroundCfgUnit
{
    protected string name;
    protected string resPath;
    protected bool useFog;
    public Color fogColor;

    public string pName
    {
        get { return name; }
        set { name = value; }
    }
    public string pResPath
    {
        get { return resPath; }
        set { resPath = value; }
    }
    public bool pUseFog
    {
        get { return useFog; }
        set { useFog = value; }
    }
}
