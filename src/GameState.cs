using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 游戏状态基类. GameStateManager calls SwitchGS when the state is switched in, JumpGS when a jump lands on it,
/// Deactivity when it is left and GoingUnload before its level unloads.
/// </summary>
public class GameState
{
    protected EGameMode mGameMode;
    protected EGameState mGameState;
    // 本状态的界面: one page of each type, made at its first request
    private Dictionary<Type, UIBoxBase> mUIPageDict = new Dictionary<Type, UIBoxBase>();

    public GameState()
    {
    }

    public GameState(EGameMode gameMode, EGameState gameState)
    {
        mGameMode = gameMode;
        mGameState = gameState;
    }

    public EGameState pGameState
    {
        get { return mGameState; }
    }

    public EGameMode pGameMode
    {
        get { return mGameMode; }
    }

    public virtual void SwitchGS()
    {
        OnActivity();
    }

    public virtual void JumpGS()
    {
        OnActivity();
    }

    public void Deactivity()
    {
        OnDeactivity();
        foreach (UIBoxBase page in mUIPageDict.Values)
        {
            if (page == null)
                continue;
            page.Hide();
            Object.Destroy(page.gameObject);
        }
        mUIPageDict.Clear();
    }

    /// <summary>
    /// The page T of this state: made hidden under the UI canvas from the view UI/T at the first request, the same
    /// page after; it takes the data through SetStateData. The state's pages go when the state is left.
    /// </summary>
    public T CreateAndGetUIPage<T>(object data, UIBoxBase prePanel = null) where T : UIBoxBase
    {
        UIBoxBase page;
        if (!mUIPageDict.TryGetValue(typeof(T), out page) || page == null)
        {
            Transform trans = GameCommand.InstantiatePrefab("UI/" + typeof(T).Name, UIManager.Instance.GetCanvasTrans());
            if (trans == null)
            {
                Debug.LogError("GameState: no view UI/" + typeof(T).Name);
                return null;
            }
            trans.name = typeof(T).Name;
            page = UGUI.Tools.AddMissingComponent<T>(trans.gameObject);
            page.Create();
            page.Init();
            trans.gameObject.SetActive(false);
            mUIPageDict[typeof(T)] = page;
        }
        page.SetStateData(data, prePanel);
        return page as T;
    }

    public void GoingUnload()
    {
        OnGameStateGoingUnload();
    }

    protected virtual void OnActivity()
    {
    }

    protected virtual void OnDeactivity()
    {
    }

    protected virtual void OnGameStateGoingUnload()
    {
    }
}
