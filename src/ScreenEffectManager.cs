/// <summary>
/// 屏幕特效管理: builds the SE_* of an EScreenEffectType id with its parameters, hangs it under the root and
/// updates it until its time is over.
/// </summary>
public class ScreenEffectManager : SystemBase
{
    private const float EFFECT_Z_DEPTH = 5f;
    private const string EFFECT_PATH = "Prefabs/ScreenEffect/";

    private static object mLock = new object();
    private static ScreenEffectManager mInstance = null;

    /// <summary>
    /// Creates the single manager lazily under a lock, so the first caller from any thread makes
    /// it.
    /// </summary>
    public static ScreenEffectManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new ScreenEffectManager();
                }
                return mInstance;
            }
        }
    }

    private ScreenEffectRoot mRoot;

    /// <summary>
    /// The root is built on first use, which loads its prefab. After OnSystemDestroy, a later call
    /// builds a new one.
    /// </summary>
    public ScreenEffectRoot pRoot
    {
        get
        {
            if (mRoot == null)
                mRoot = new ScreenEffectRoot();
            return mRoot;
        }
    }

    public ScreenEffect CreateScreenEffect(uint effectId)
    {
        ScreenEffect effect;
        float effectTime;
        // The id is cast straight to EScreenEffectType, and each type has a fixed duration. An id
        // with no case is logged and gives null.
        switch ((EScreenEffectType)effectId)
        {
            case EScreenEffectType.Smoke: effect = new SE_Smoke(); effectTime = 3f; break;
            case EScreenEffectType.Win: effect = new SE_Win(); effectTime = 2f; break;
            case EScreenEffectType.Injury: effect = new SE_Injury(); effectTime = 0.5f; break;
            case EScreenEffectType.G2B: effect = new SE_G2B(); effectTime = 1.5f; break;
            case EScreenEffectType.B2G: effect = new SE_B2G(); effectTime = 1.5f; break;
            case EScreenEffectType.Skill: effect = new SE_Skill(); effectTime = 1f; break;
            case EScreenEffectType.GameOpenning: effect = new SE_GameOpenning(); effectTime = 1f; break;
            case EScreenEffectType.Dash: effect = new SE_Dash(); effectTime = 1f; break;
            default:
                Logger.Error("Unknown screen effect id " + effectId);
                return null;
        }
        // EffectPath is the folder plus the class name, so SE_Smoke gives
        // "Prefabs/ScreenEffect/SE_Smoke". EffectUnscaleTime is true only for SE_Skill.
        ParamTable data = new ParamTable()
            .SetValue("EffectZDepth", EFFECT_Z_DEPTH)
            .SetValue("EffectTime", effectTime)
            .SetValue("EffectPath", EFFECT_PATH + effect.GetType().Name)
            .SetValue("EffectUnscaleTime", effect is SE_Skill);
        // The id must be set before AddEffect, which files the effect under it. AddEffect also
        // releases any effect already running with the same id.
        effect.pEffectId = effectId;
        effect.Init(data);
        effect.CreateEffect();
        pRoot.AddEffect(effect);
        return effect;
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        // This reads mRoot rather than pRoot, so updating never creates a root when no effect has
        // been made.
        if (mRoot != null)
            mRoot.Update(deltaTime);
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        if (mRoot != null)
            mRoot.Destroy();
        // Cleared so the next pRoot access starts a fresh root.
        mRoot = null;
    }
}
