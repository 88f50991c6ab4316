/*
 * Walking-monster logic. While the obstacle is active it slides along its local x axis at mSpeed
 * on each logic update. It swaps to the injury material when hurt, and on death waits 0.8 seconds
 * before handing itself to the obstacle's Recycle. The stab state starts at Attack after each
 * recycle, so the first Role contact flips it to End and later contacts change nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

//=====================================
//小怪行走逻辑脚本
//=====================================
public class ML_Move : ObstacleLogic
{
    protected MeshRenderer mRenderer;
    protected ResMaterial NormalMaterial;
    protected ResMaterial InjuryMaterial;
    protected float mSpeed = -2f;   // toward -x, where the runner comes from

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        // The renderer is searched for only while unset, so a later init keeps the first one
        // found.
        if (null == mRenderer)
        {
            mRenderer = mAttachObstacle.gameObject.GetComponentInChildren<MeshRenderer>();
        }
    }

    //受伤
    protected override void OnInjury(int hpDecrease)
    {
        base.OnInjury(hpDecrease);
        //更换材质
        if (InjuryMaterial != null)
        {
            mRenderer.sharedMaterial = InjuryMaterial.pMaterial;
        }
    }

    //死亡
    protected override void OnDead()
    {
        base.OnDead();
        if (null != mAttachObstacle)
        {
            mAttachObstacle.StartCoroutine(this.Recycle());
        }
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);
        // Translate without a Space argument moves in local space; at 60 updates per second
        // deltaTime is about 0.0167, so each step moves about 0.033 units.
        if(null != mAttachObstacle && mAttachObstacle.pIsActive)
        {
            //移动
            mAttachObstacle.transform.Translate(mSpeed * deltaTime, 0, 0);
        }
    }

    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();
        if (NormalMaterial != null)
        {
            NormalMaterial.Destroy();
        }

        if (InjuryMaterial != null)
        {
            InjuryMaterial.Destroy();
        }
        NormalMaterial = null;
        InjuryMaterial = null;
    }

    //非阻塞销毁
    protected override IEnumerator Recycle()
    {
        yield return new WaitForSeconds(0.8f);
        //检查对象存储的有效性
        if (null != mAttachObstacle)
        {
            mAttachObstacle.Recycle(true);
        }
    }

    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);
        Role role = collider.gameObject.GetComponentInParent<Role>();
        if (null != role && mStabState == EStabState.Attack)
        {
            mStabState = EStabState.End;
        }
    }

    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();
        if (NormalMaterial != null)
        {
            mRenderer.sharedMaterial = NormalMaterial.pMaterial;
        }

        // Attack is the starting state here, so NotifyTriggerEnter's single Attack-to-End change
        // can happen again after reuse.
        mStabState = EStabState.Attack;
    }
}
