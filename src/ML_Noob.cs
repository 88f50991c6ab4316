/*
 * Beginner-level monster logic that shares ML_Move's material swaps, delayed recycle and
 * stab-state handling, but has no movement step of its own. Its death also updates the kill
 * statistics. The total monster kill count always rises by one, the battle-space count rises only
 * when the current game state is GSBattleSpace, and one MonsterKill message goes to the
 * endless-mode task manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

//==============================
//新手关卡逻辑脚本
//==============================
public class ML_Noob : ObstacleLogic
{
    protected MeshRenderer mRenderer;
    protected ResMaterial NormalMaterial;
    protected ResMaterial InjuryMaterial;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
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

        // The statistics are updated right away, while the coroutine started above is still
        // waiting its 0.8 seconds.
        GameData.Instance.KillMasterNum++;
        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSBattleSpace)
        {
            GameData.Instance.BattleSpaceKillMasterNum++;
        }

        //无尽模式任务检测
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.MonsterKill, 1);
    }

    protected override void OnLogicDestroy()
    {
        base.OnLogicDestroy();
        if(NormalMaterial != null)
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
        // WaitForSeconds uses scaled game time, so a time scale of 0 delays the recycle until time
        // resumes.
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
        // Attack is the starting state, which lets the next Role contact move it to End once more.
        mStabState = EStabState.Attack;
    }
}
