/*
 * Binds a backdrop prefab and the global scene fog to this object's life: SetData must supply the
 * row before init loads the prefab, and destroy releases it and turns fog off.
 */
using UnityEngine;

/// <summary>
/// 环境背景: one level backdrop, its prefab loaded and its fog applied while it lives.
/// </summary>
public class EnvironmentBackground : ObjectBase
{
    private EnvironmentBackgroundCfgUnit mData;
    private ResGameObject mBackground;

    public void SetData(EnvironmentBackgroundCfgUnit data)
    {
        mData = data;
    }

    protected override void OnInit()
    {
        base.OnInit();
        mBackground = ObjectLoader.LoadGameObject(mData.pResPath);
        if (mBackground == null)
            Logger.Error("EnvironmentBackground Load Failed!!!! path=" + mData.pResPath);
        // Fog is set either way, so a fogless backdrop clears any fog already on.
        RenderSettings.fog = mData.pUseFog;
        if (mData.pUseFog)
            RenderSettings.fogColor = mData.fogColor;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (mBackground != null)
            mBackground.Destroy();
        mBackground = null;
        RenderSettings.fog = false;
    }
}
