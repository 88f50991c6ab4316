/*
 * Base scene object holding an integer Id, with virtual initialization, per-frame Execute and Exit
 * hooks for subclasses.
 */
using UnityEngine;

/// <summary>
/// 游戏场景内物体，最基础的接口
/// </summary>
public class Entity : MonoBehaviour
{
    public int Id;

    public virtual void Init(int id)
    {
        Id = id;
    }

    public virtual void Init(int id, Transform parent)
    {
    }

    public virtual void Execute(float deltaTime)
    {
    }

    public virtual void Exit()
    {
    }
}
