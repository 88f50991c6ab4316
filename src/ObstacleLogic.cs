/*
 * Base logic for obstacles that holds the attached ObstacleBase, a hit-point count and a small
 * state for trap subclasses. It forwards Unity collision and trigger callbacks, attacks, injuries
 * and recycling to protected virtual hooks that subclasses override. Injury lowers HP and calls
 * Dead at zero or below. Dead runs the OnDead hook, which tweens the obstacle away, and notifies
 * the attached obstacle. The shown subclasses read mAttachObstacle in OnLogicInit without a null
 * check, so AttachMonster has to come first.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ObstacleLogic : LogicBase
{
    /// <summary>
    /// Trap subclasses choose which of these transitions a trigger entry makes.
    /// </summary>
    protected enum EStabState
    {
        None,
        Attack,
        End
    }

    protected ObstacleBase mAttachObstacle;
    /// <summary>
    /// Starts at 1, so a single Injury of 1 or more kills the obstacle.
    /// </summary>
    protected int mCurrentHP = 1;
    protected bool mIsInjury;
    protected EStabState mStabState;
    protected bool mIsDead;

    public int pCurrentHP { get { return mCurrentHP; } }

    public void AttachMonster(ObstacleBase mb)
    {
        mAttachObstacle = mb;
    }

    public void Attack()
    {
        OnAttack();
    }


    public virtual void Reseet()
    {
        
    }


    public void Injury(int hpDecrease)
    {
        if (mIsDead) return;

        // Example: with HP 1, Injury(3) leaves -2. OnInjury still receives 3, and then Dead runs
        // because -2 <= 0.
        mCurrentHP -= hpDecrease;
        OnInjury(hpDecrease);

        if (0 >= mCurrentHP)
        {
            Dead();
        }
    }


    public void Dead()
    {
        // OnDead runs only on the first call, but mAttachObstacle.Dead is called on every call,
        // including repeated ones.
        if (!mIsDead)
        {
            OnDead();
        }

        if (null != mAttachObstacle)
        {
            mAttachObstacle.Dead();
        }

        mIsDead = true;
    }

    public void RecycleObject()
    {
        OnRecycleObject();
    }


    public void OnCollisionEnter(GameObject thisGameObject, Collision collision)
    {
        NotifyCollisionEnter(thisGameObject, collision);
    }

    public void OnCollisionStay(GameObject thisGameObject, Collision collision)
    {
        NotifyCollisionStay(thisGameObject, collision);
    }


    public void OnCollisionExit(GameObject thisGameObject, Collision collision)
    {
        NotifyCollisionExit(thisGameObject, collision);
    }


    //触发，碰撞
    public void OnTriggerEnter(GameObject thisGameObject, Collider other)
    {
        NotifyTriggerEnter(thisGameObject, other);
    }


    public void OnTriggerStay(GameObject thisGameObject, Collider other)
    {
        NotifyTriggerStay(thisGameObject, other);
    }


    public void OnTriggerExit(GameObject thisGameObject, Collider other)
    {
        NotifyTriggerExit(thisGameObject, other);
    }


    protected virtual void NotifyCollisionEnter(GameObject thisGameObject, Collision collision)
    {
    }

    protected virtual void NotifyCollisionStay(GameObject thisGameObject, Collision collision)
    {
    }

    protected virtual void NotifyCollisionExit(GameObject thisGameObject, Collision collision)
    {
    }

    protected virtual void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
    }

    protected virtual void NotifyTriggerStay(GameObject thisGameObject, Collider collider)
    {
    }
    protected virtual void NotifyTriggerExit(GameObject thisGameObject, Collider collider)
    {
    }


    protected virtual IEnumerator Recycle()
    {
        yield return 0;
    }

    protected virtual void OnAttack()
    {
    }

    protected virtual void OnInjury(int hpDecrease)
    {
    }

    protected virtual void OnDead()
    {
        if (null != mAttachObstacle)
        {
            // Uses DOTween to move the obstacle 18 units along x and 6 along y from its current
            // position over 1.2 seconds. The false argument turns off snapping to whole values.
            mAttachObstacle.transform.DOMove(mAttachObstacle.transform.position + new Vector3(18, 6, 0), 1.2f, false);
        }
    }

    protected virtual void OnRecycleObject()
    {
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mIsDead = false;
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
    }

    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();
        mAttachObstacle = null;
    }
}
