/*
 * One-shot trap that also raises a full-screen smoke effect. From the Attack state set at init,
 * the first Role entering the trigger plays the child animation, hides the "Collider" child,
 * requests the Smoke screen effect and moves to End. Recycling re-enables the collider and sets
 * None, which the switch ignores until OnLogicInit arms it again.
 */
using UnityEngine;

public class ML_SmokeStabObs : ObstacleLogic
{
    protected Animation mAnimation;
    protected Transform mColliderObj;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mAnimation = mAttachObstacle.transform.GetComponentInChildren<Animation>();
        mColliderObj = mAttachObstacle.transform.Find("Collider");
        mStabState = EStabState.Attack;
    }


    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);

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
                    // Runs once per arming, because the state moves to End right after.
                    ScreenEffectManager.Instance.CreateScreenEffect((uint)EScreenEffectType.Smoke);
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
