using System;
using UnityEngine;

/// <summary>
/// 障碍物: the host of an obstacle's logic (ObstacleLogic). It makes the logic once, initialises it each time it
/// comes out of the item pool, runs it every frame itself (the logic lives and dies with its pooled object, so it
/// is not put in LogicManager's global list), hands it contacts and hits, and goes back to the pool on Recycle.
/// </summary>
public class ObstacleBase : MonoBehaviour
{
    /// <summary>
    /// 逻辑类名, e.g. ML_GroundStabObs: the logic of an obstacle whose type does not choose it.
    /// </summary>
    [SerializeField]
    protected string mLogicName;

    protected ObstacleLogic mLogic;
    protected bool mIsActive;

    /// <summary>
    /// Out of the pool and not dead.
    /// </summary>
    public bool pIsActive
    {
        get { return mIsActive; }
    }

    protected virtual ObstacleLogic CreateLogic()
    {
        if (string.IsNullOrEmpty(mLogicName))
        {
            return null;
        }
        Type type = Type.GetType(mLogicName);
        if (null == type)
        {
            Logger.Error("No obstacle logic " + mLogicName + " at " + name);
            return null;
        }
        return Activator.CreateInstance(type) as ObstacleLogic;
    }

    //每次从对象池取出
    void OnEnable()
    {
        if (null == mLogic)
        {
            mLogic = CreateLogic();
            if (null != mLogic)
            {
                mLogic.AttachMonster(this);
            }
        }

        mIsActive = true;
        OnInit();
        if (null != mLogic)
        {
            mLogic.Init();
        }
    }

    void OnDisable()
    {
        mIsActive = false;
    }

    void OnDestroy()
    {
        if (null != mLogic)
        {
            mLogic.Destroy();
            mLogic = null;
        }
    }

    void Update()
    {
        if (null != mLogic)
        {
            mLogic.Update(Time.deltaTime);
        }
        OnItemUpdate(Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (null != mLogic) mLogic.OnTriggerEnter(gameObject, other);
    }

    void OnTriggerStay(Collider other)
    {
        if (null != mLogic) mLogic.OnTriggerStay(gameObject, other);
    }

    void OnTriggerExit(Collider other)
    {
        if (null != mLogic) mLogic.OnTriggerExit(gameObject, other);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (null != mLogic) mLogic.OnCollisionEnter(gameObject, collision);
    }

    void OnCollisionStay(Collision collision)
    {
        if (null != mLogic) mLogic.OnCollisionStay(gameObject, collision);
    }

    void OnCollisionExit(Collision collision)
    {
        if (null != mLogic) mLogic.OnCollisionExit(gameObject, collision);
    }

    //受到攻击
    public virtual void BeAttack(int hpDecrease)
    {
        if (null != mLogic)
        {
            mLogic.Injury(hpDecrease);
        }
    }

    /// <summary>
    /// Called by the logic on every death call.
    /// </summary>
    public void Dead()
    {
        mIsActive = false;
        OnDead();
    }

    /// <summary>
    /// 回收: resets the logic for the next use; despawn hands the object back to the item pool.
    /// </summary>
    public void Recycle(bool despawn)
    {
        if (null != mLogic)
        {
            mLogic.RecycleObject();
        }
        mIsActive = false;
        if (despawn)
        {
            SpawnManager.Instance.DespawnItem(transform);
        }
    }

    protected virtual void OnInit()
    {
    }

    protected virtual void OnDead()
    {
    }

    protected virtual void OnItemUpdate(float deltaTime)
    {
    }

    protected virtual void OnGetItem(float sqrtDis)
    {
    }
}
