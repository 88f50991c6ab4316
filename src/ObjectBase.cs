using UnityEngine;

/// <summary>
/// 对象的基类。
/// 
/// 您可以继承此对象，创建你需要的其他对象。
/// </summary>
public abstract class ObjectBase
{
    #region External Call Method
    /// <summary>
    /// 初始化方法
    /// </summary>
    public void Init()
    {
        // Public methods only forward to the protected hooks, so subclasses change behavior by
        // overriding the On methods.
        OnInit();
    }

    /// <summary>
    /// 销毁和处理对象
    /// </summary>
    public void Destroy()
    {
        // Nothing stops repeat calls; calling Destroy twice runs OnDestroy twice.
        OnDestroy();
    }

    /// <summary>
    /// 每帧调用的update方法
    /// </summary>
    /// <param name="deltaTime">增量时间</param>
    public void Update(float deltaTime)
    {
        // deltaTime is passed through unchanged; the caller chooses its source and units.
        OnUpdate(deltaTime);
    }

    /// <summary>
    /// 固定帧调用的fixed update方法
    /// </summary>
    public void FixedUpdate(float deltaTime)
    {
        OnFixedUpdate(deltaTime);
    }

    /// <summary>
    /// 在OnUpdate方法被调用后，才会调用次方法
    /// </summary>
    public void LateUpdate(float deltaTime)
    {
        OnLateUpdate(deltaTime);
    }
    #endregion

    #region Virtual Method
    protected virtual void OnInit() { }
    protected virtual void OnDestroy() { }
    protected virtual void OnUpdate(float deltaTime) { }
    protected virtual void OnFixedUpdate(float deltaTime) { }
    protected virtual void OnLateUpdate(float deltaTime) { } 
    #endregion
}
