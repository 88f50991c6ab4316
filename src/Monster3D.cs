using UnityEngine;

/// <summary>
/// Base obstacle for 3D monsters; death cleanup is left entirely to the attached logic scripts.
/// </summary>
public class Monster3D : ObstacleBase
{
    [SerializeField]
    protected EMONSTER3D_LOGIC mLogicType;

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnDead()
    {
    }
}
