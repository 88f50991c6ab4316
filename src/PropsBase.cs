using UnityEngine;

/// <summary>
/// 道具基类: a pickup on the road; OnInit runs each time it comes out of the pool.
/// </summary>
public class PropsBase : MonoBehaviour
{
    void OnEnable()
    {
        OnInit();
    }

    protected virtual void OnInit()
    {
    }
}
