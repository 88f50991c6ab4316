/*
 * Two-step trap driven by Role trigger entries. The first entry in the None state plays the child
 * animation, hides the "Collider" child and moves to Attack. The next entry moves to End, and
 * entries after that are ignored. Recycling shows the collider and returns to None, so a recycled
 * trap can fire again without running init.
 */
using UnityEngine;

public class ML_GroundStabObs : ObstacleLogic
{
    protected Animation mAnimation;
    protected Transform mColliderObj;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mAnimation = mAttachObstacle.transform.GetComponentInChildren<Animation>();
        // The state is not set here, so it keeps whatever it holds, which is None for a new
        // instance.
        mColliderObj = mAttachObstacle.transform.Find("Collider");
    }


    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);

        Role role = collider.gameObject.GetComponentInParent<Role>();

        if (null != role)
        {
            switch (mStabState)
            {
                case EStabState.None:
                    if (null != mAnimation)
                    {
                        mAnimation.Play();
                    }
                    if (null != mColliderObj)
                    {
                        mColliderObj.gameObject.SetActive(false);
                    }
                    // Only a later role entry moves this to End; nothing else changes it.
                    mStabState = EStabState.Attack;
                    break;
                case EStabState.Attack:
                    mStabState = EStabState.End;
                    break;
                case EStabState.End:
                    //do nothing;
                    break;
            }
        }
    }

    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();
        if (null != mColliderObj)
        {
            mColliderObj.gameObject.SetActive(true);
        }
        mStabState = EStabState.None;
    }
}
