/*
 * One-shot trap: the first Role to enter the trigger after init plays the obstacle's child
 * animation and hides its "Collider" child. The state then moves from Attack to End, so later
 * entries do nothing, and recycling shows the collider again.
 */
using UnityEngine;

public class ML_FireInHole : ObstacleLogic
{
    protected Animation mAnimation;
    protected Transform mColliderObj;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mAnimation = mAttachObstacle.transform.GetComponentInChildren<Animation>();
        mColliderObj = mAttachObstacle.transform.Find("Collider");
        // Starts armed. OnRecycleObject sets None, which the switch ignores, so the trap fires
        // again only after this runs.
        mStabState = EStabState.Attack;
    }


    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);

        // Searches the collider's own object and its parents, so a hit on any child part of a role
        // counts.
        Role role = collider.gameObject.GetComponentInParent<Role>();

        if (null != role)
        {
            switch (mStabState)
            {
                case EStabState.Attack:
                    if (null != mAnimation)
                    {
                        mAnimation.Play();
                    }
                    if (null != mColliderObj)
                    {
                        mColliderObj.gameObject.SetActive(false);
                    }
                    mStabState = EStabState.End;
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
