using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏状态基类. GameStateManager calls SwitchGS when the state is switched in, JumpGS when a jump lands on it,
/// Deactivity when it is left and GoingUnload before its level unloads.
/// </summary>
public class GameState
{
    protected EGameMode mGameMode;
    protected EGameState mGameState;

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
