/*
 * Monster obstacle whose behaviour is picked in the inspector. CreateLogic maps mLogicType to a
 * logic class, and other values fall back to the base choice. OnDead is empty, so the base OnDead
 * is not run.
 */
using UnityEngine;

public class Monster3D : ObstacleBase
{
    [SerializeField]
    protected EMONSTER3D_LOGIC mLogicType;

    protected override ObstacleLogic CreateLogic()
    {
        switch (mLogicType)
        {
            case EMONSTER3D_LOGIC.Noob: return new ML_3DNoob();
            case EMONSTER3D_LOGIC.TriggerMove: return new ML_TriggerMove();
            case EMONSTER3D_LOGIC.Move: return new ML_Move();
        }
        return base.CreateLogic();
    }

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnDead()
    {
    }
}
