/*
 * Monster logic that stands still until the running role comes near, then walks. On each update
 * while standing, it casts a ray from the obstacle toward the runner. Once the ray hits something
 * on layer 12 closer than mDistance, it swaps in WalkMaterial and from then on moves along local x
 * at mSpeed while active. Injury swaps in InjuryMaterial, recycling restores NormalMaterial and
 * the Attack stab state, and the delayed Recycle despawns the object into the "ItemPool" spawn
 * pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

//=====================================
//触发走动行走逻辑脚本
//=====================================
public class ML_TriggerMove : ObstacleLogic
{
    protected MeshRenderer mRenderer;
    protected ResMaterial NormalMaterial;
    protected ResMaterial WalkMaterial;
    protected ResMaterial InjuryMaterial;
    protected float mSpeed = -2f;   // toward -x, where the runner comes from
    protected RaycastHit mHit;
    protected float mDistance = 15;
    /// <summary>
    /// Cleared by the raycast check and set back to true only in OnLogicInit.
    /// </summary>
    protected bool mIsStand = true;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mIsStand = true;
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
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);
        if (null != mAttachObstacle)
        {
            if (mAttachObstacle.pIsActive && !mIsStand)
            {
                mAttachObstacle.transform.Translate(mSpeed * deltaTime, 0, 0);
            }

            // The distance check runs even when the obstacle is inactive; only the movement above
            // needs pIsActive.
            if (mIsStand)
            {
                //射线检测是否需要行走
                Vector3 dirVec = RoleService.Instance.GetRunningRole().GetPos() - mAttachObstacle.transform.position;
                dirVec.Normalize();
                // The ray reaches 100 units, but only hits nearer than mDistance count. A hit at
                // 12 units starts the walk, while a hit at 20 leaves it standing to try again on
                // the next update.
                if (Physics.Raycast(mAttachObstacle.transform.position, dirVec, out mHit, 100, 1 << 12) && mHit.distance < mDistance)
                {
                    mIsStand = false;
                    //更换材质
                    if (WalkMaterial != null)
                    {
                        mRenderer.sharedMaterial = WalkMaterial.pMaterial;
                    }
                }
            }
        }
    }

    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();
        if (NormalMaterial != null)
        {
            NormalMaterial.Destroy();
        }

        if (WalkMaterial != null)
        {
            WalkMaterial.Destroy();
        }

        if (InjuryMaterial != null)
        {
            InjuryMaterial.Destroy();
        }
        NormalMaterial = null;
        WalkMaterial = null;
        InjuryMaterial = null;
    }

    //非阻塞销毁
    protected override IEnumerator Recycle()
    {
        yield return new WaitForSeconds(0.8f);
        // If no pool named "ItemPool" exists, nothing is despawned.
        PathologicalGames.SpawnPool itemPool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");
        if (null != itemPool)
        {
            itemPool.Despawn(mAttachObstacle.transform);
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

        mStabState = EStabState.Attack;
    }
}
