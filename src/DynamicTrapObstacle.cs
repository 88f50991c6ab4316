/*
 * Keeps the obstacle still until the running role is within mTriggerDistance along z. It then
 * moves the obstacle toward negative z at mMoveSpeed units per second. mStartMove stays true once
 * set, so the distance check stops and movement runs on every later update.
 */
using UnityEngine;

public abstract class DynamicTrapObstacle : TrapStabObsBase
{
    [SerializeField]
    public float mMoveSpeed = 0;
    [SerializeField]
    public float mTriggerDistance = 50.0f;

    [HideInInspector]
    protected bool mStartMove;


    protected override void OnInit()
    {
        base.OnInit();
        mStartMove = false;
    }

    protected override void OnItemUpdate(float deltaTime)
    {
        base.OnItemUpdate(deltaTime);
        if (!mStartMove)
            CheckObstacleMove(deltaTime);
        else
            MovingObstacle(deltaTime);
    }

    protected void CheckObstacleMove(float deltaTime)
    {
        Role role = RoleService.Instance.GetRunningRole();
        if (null == role)
            return;
        // Only the z gap counts, in either direction; x and y are ignored.
        var dis = Mathf.Abs((transform.position - role.GetPos()).z);
        if (dis <= mTriggerDistance)
            mStartMove = true;
    }

    protected virtual void MovingObstacle(float deltaTime)
    {
        var pos = transform.position;
        pos.z -= mMoveSpeed*deltaTime;
        transform.position = pos;
    }
}
