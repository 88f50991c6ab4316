/*
 * Starts the game once the engine runs it: Start loads settings and config tables, copies the
 * online-control device fields into ActivityOnlineCtl, registers the systems in a fixed order,
 * initialises them and queues the main UI state. After that each engine callback is forwarded to
 * every system in list order, while destruction runs in reverse.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏入口: the object the engine starts. It loads the settings and tables, fills the global tunables,
/// initialises every system and drives them each frame, and enters the first game state (the main UI).
/// </summary>
public class GameInterface : MonoSingleton<GameInterface>
{
    private List<SystemBase> mSystems = new List<SystemBase>();

    void Start()
    {
        // Settings and tables load before any system is added or initialised, so they are in place
        // when Init runs.
        SystemConfig.LoadConfig();
        CfgCollectorManager.Instance.LoadCfg();
        GameCommand.GetDLGameGlobalData();
        OnlineCtlCfgReader.Instance.LoadCfg();
        OnlineCtlCfg_List online = OnlineCtlCfgReader.Instance.mList;
        ActivityOnlineCtl.Instance.Phone_IMEI = online.IMEI;
        ActivityOnlineCtl.Instance.Phone_IMSI = online.IMSI;
        ActivityOnlineCtl.Instance.Phone_MAC = online.MAC;
        ActivityOnlineCtl.Instance.Phone_versionCode = online.versionCode;
        ActivityOnlineCtl.Instance.Phone_channelid = online.channelid;
        ActivityOnlineCtl.Instance.CheckActivityState(null);

        mSystems.Add(SpawnManager.Instance);
        mSystems.Add(UIManager.Instance);
        mSystems.Add(GameStateManager.Instance);
        mSystems.Add(LogicManager.Instance);
        mSystems.Add(PlayerControlManager.Instance);
        mSystems.Add(InputFeedback.Instance);
        mSystems.Add(ScreenEffectManager.Instance);
        mSystems.Add(MiscUIAnimationManager.Instance);
        mSystems.Add(RenderTextureManager.Instance);
        mSystems.Add(EnvironmentManager.Instance);
        mSystems.Add(QualityHelper.Instance);
        mSystems.Add(DLGuideManager.Instance);
        mSystems.Add(GuideManager.Instance);
        mSystems.Add(TutorialManager.Instance);
        mSystems.Add(EggsCountdownTime.Instance);
        mSystems.Add(HttpRequestManager.Instance);
        // All systems are added before any Init runs, and Init follows list order.
        for (int i = 0; i < mSystems.Count; ++i)
        {
            mSystems[i].Init();
        }

        // This only queues the state; GameStateManager enters it when it works through its queue
        // in its update.
        GameStateManager.Instance.SwitchGS(new GameState(EGameMode.UI, EGameState.GSMain));
    }

    void Update()
    {
        for (int i = 0; i < mSystems.Count; ++i)
        {
            mSystems[i].Update(Time.deltaTime);
        }
    }

    void FixedUpdate()
    {
        for (int i = 0; i < mSystems.Count; ++i)
        {
            // Inside FixedUpdate the engine's Time.deltaTime returns the fixed step, so systems
            // receive the fixed interval here.
            mSystems[i].FixedUpdate(Time.deltaTime);
        }
    }

    void LateUpdate()
    {
        for (int i = 0; i < mSystems.Count; ++i)
        {
            mSystems[i].LateUpdate(Time.deltaTime);
        }
    }

    void OnApplicationFocus(bool focus)
    {
        for (int i = 0; i < mSystems.Count; ++i)
        {
            mSystems[i].OnApplicationFocus(focus);
        }
    }

    void OnLevelWasLoaded(int levelId)
    {
        for (int i = 0; i < mSystems.Count; ++i)
        {
            mSystems[i].OnLevelWasLoaded(levelId);
        }
    }

    void OnDestroy()
    {
        // Reverse order: systems added later are destroyed first, and the list is then emptied.
        for (int i = mSystems.Count - 1; i >= 0; --i)
        {
            mSystems[i].Destroy();
        }
        mSystems.Clear();
    }

    /// <summary>
    /// Not an engine callback; it forwards a coming level unload to each system in list order, and
    /// GameStateManager passes it on to its states from the top down.
    /// </summary>
    public void OnLevelGoingUnload()
    {
        for (int i = 0; i < mSystems.Count; ++i)
        {
            mSystems[i].OnLevelGoingUnload();
        }
    }

    public void DoCoroutine(MonoCoroutine coroutine, ParamTable table = null)
    {
        // The coroutine runs on this engine object, so it ends if this object is destroyed; table
        // defaults to null.
        StartCoroutine(coroutine(table));
    }
}
