/*
 * Abstract base for game logic objects that forwards each lifecycle call to a matching virtual
 * method with an empty body. Active, Deactive, OnLevelGoingUnload and OnLevelWasLoaded are the
 * public entry points, and LogicManager calls the level ones. The ObjectBase overrides call the
 * base hook first and then the OnLogic* method, so a subclass that overrides only the OnLogic*
 * methods keeps the base chain intact.
 */
using UnityEngine;

/// <summary>
/// 逻辑的基类
/// </summary>
public abstract class LogicBase : ObjectBase
{
    #region External Call Method
    /// <summary>
    /// 逻辑这个类，通过从游戏中激活和关闭时的调用方法。
    /// </summary>
    public void Active()
    {
        // No activation state is stored, so each call reaches OnActive even if the logic is
        // already active.
        OnActive();
    }

    /// <summary>
    /// 这个逻辑关闭（游戏中）时调用的方法。
    /// </summary>
    public void Deactive()
    {
        OnDeactive();
    }

    /// <summary>
    /// 这个方法被调用之前逻辑被卸载时被调用。
    /// </summary>
    public void OnLevelGoingUnload()
    {
        // LogicManager calls this for each registered logic just before a level unloads.
        OnLogicLevelGoingUnload();
    }

    /// <summary>
    /// 这种方法是当逻辑层加载完成后调用。
    /// </summary>
    /// <param name="levelId">负荷层的ID。</param>
    public void OnLevelWasLoaded(int levelId)
    {
        OnLogicLevelWasLoaded(levelId);
    }
    #endregion

    #region Inheritance Method
    /// <summary>
    /// 当逻辑初始化，这种方法被称为。
    /// </summary>
    protected override void OnInit()
    {
        // The base call comes first, so any ObjectBase-level setup finishes before subclass
        // initialization.
        base.OnInit();

        OnLogicInit();
    }

    /// <summary>
    /// 逻辑被破坏时，这种方法被称为。
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        OnLogicDestroy();
    }

    /// <summary>
    /// 反复每帧时调用此方法。
    /// </summary>
    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        OnLogicUpdate(deltaTime);
    }

    /// <summary>
    /// 这种方法每个固定的帧重复调用。
    /// </summary>
    protected override void OnFixedUpdate(float deltaTime)
    {
        base.OnFixedUpdate(deltaTime);

        OnLogicFixedUpdate(deltaTime);
    }

    /// <summary>
    /// 这种方法是在所有的OnUpdate方法被调用后调用。
    /// </summary>
    protected override void OnLateUpdate(float deltaTime)
    {
        base.OnLateUpdate(deltaTime);

        OnLogicLateUpdate(deltaTime);
    }
    #endregion

    #region Virtual Method
    /// <summary>
    /// The empty defaults let a subclass override only the hooks it needs.
    /// </summary>
    protected virtual void OnActive() { }
    protected virtual void OnDeactive() { }
    protected virtual void OnLogicInit() { }
    protected virtual void OnLogicDestroy() { }
    protected virtual void OnLogicUpdate(float deltaTime) { }
    protected virtual void OnLogicFixedUpdate(float deltaTime) { }
    protected virtual void OnLogicLateUpdate(float deltaTime) { }
    protected virtual void OnLogicLevelGoingUnload() { }
    protected virtual void OnLogicLevelWasLoaded(int levelId) { } 
    #endregion
}
