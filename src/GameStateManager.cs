using System.Collections.Generic;

/// <summary>
/// 游戏状态管理. The bottom of the stack is the level's state; SwitchGS puts a state above it, or replaces the
/// switched state already there, and PopSwitchGS returns to the state below. Switches are queued and done at the
/// next update. JumpGS leaves every state for GSLoading, which jumps (JmpToGS) to the queued state.
/// </summary>
public class GameStateManager : SystemBase
{
    private static object mLock = new object();
    private static GameStateManager mInstance = null;

    public static GameStateManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new GameStateManager();
                }
                return mInstance;
            }
        }
    }

    private List<GameState> mStateStack = new List<GameState>();
    private List<GameState> mSwitchList = new List<GameState>();
    private GameState mJumpState;

    public GameState pCurrentGS
    {
        get { return mStateStack.Count > 0 ? mStateStack[mStateStack.Count - 1] : null; }
    }

    public void SwitchGS(GameState gameState)
    {
        mSwitchList.Add(gameState);
    }

    public void PopSwitchGS()
    {
        if (mStateStack.Count > 1)
        {
            GameState top = pCurrentGS;
            mStateStack.Remove(top);
            top.Deactivity();
        }
    }

    public void ClearSwitchGS()
    {
        mSwitchList.Clear();
    }

    /// <summary>
    /// 跳转: leaves every state for a loading state that lands on gameState.
    /// </summary>
    public void JumpGS(GameState gameState)
    {
        mJumpState = gameState;
        LeaveAll();
        GameState loading = new GSLoading();
        mStateStack.Add(loading);
        loading.JumpGS();
    }

    public void JmpToGS()
    {
        if (mJumpState == null)
            return;
        GameState target = mJumpState;
        mJumpState = null;
        LeaveAll();
        mStateStack.Add(target);
        target.JumpGS();
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        while (mSwitchList.Count > 0)
        {
            GameState next = mSwitchList[0];
            mSwitchList.RemoveAt(0);
            PopSwitchGS();
            mStateStack.Add(next);
            next.SwitchGS();
        }
    }

    protected override void OnSystemLevelGoingUnload()
    {
        base.OnSystemLevelGoingUnload();
        for (int i = mStateStack.Count - 1; i >= 0; --i)
        {
            mStateStack[i].GoingUnload();
        }
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        LeaveAll();
        mSwitchList.Clear();
        mJumpState = null;
    }

    private void LeaveAll()
    {
        for (int i = mStateStack.Count - 1; i >= 0; --i)
        {
            GameState state = mStateStack[i];
            mStateStack.RemoveAt(i);
            state.Deactivity();
        }
    }
}
