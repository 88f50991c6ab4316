/*
 * Holds the root object, which is loaded from its prefab and kept across scene loads. It also
 * keeps at most one running effect per id, and adding an effect under a taken id releases the old
 * one first.
 */
using System.Collections.Generic;

/// <summary>
/// 屏幕特效根节点: the object the running screen effects hang under, and the effects by id.
/// </summary>
public class ScreenEffectRoot
{
    private const string ROOT_PATH = "Prefabs/ScreenEffect/ScreenEffectRoot";

    private ResGameObject mRoot;
    private Dictionary<uint, ScreenEffect> mEffects = new Dictionary<uint, ScreenEffect>();

    public ResGameObject pRoot
    {
        get { return mRoot; }
    }

    public ScreenEffectRoot()
    {
        mRoot = ObjectLoader.LoadGameObject(ROOT_PATH);
        UnityEngine.Object.DontDestroyOnLoad(mRoot.pGameObject);
    }

    public void AddEffect(ScreenEffect effect)
    {
        RemoveEffect(effect.pEffectId);
        mEffects.Add(effect.pEffectId, effect);
        effect.SetParent(this);
    }

    public void RemoveEffect(uint effectId)
    {
        ScreenEffect effect;
        if (mEffects.TryGetValue(effectId, out effect))
        {
            mEffects.Remove(effectId);
            effect.Release();
        }
    }

    public bool HasEffect(uint effectId)
    {
        return mEffects.ContainsKey(effectId);
    }

    public void Update(float deltaTime)
    {
        // Iterates a copy of the values, so an effect's Update may add or remove entries without
        // breaking the loop.
        foreach (ScreenEffect effect in new List<ScreenEffect>(mEffects.Values))
        {
            effect.Update(deltaTime);
        }
    }

    public void Destroy()
    {
        // The keys are copied because RemoveEffect changes the dictionary. Every effect is
        // released before the root object is destroyed.
        foreach (uint effectId in new List<uint>(mEffects.Keys))
        {
            RemoveEffect(effectId);
        }
        mRoot.Destroy();
    }
}
