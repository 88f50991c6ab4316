using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Boss: runs one BossLogic at a time, starting with its data's enter logic; each logic, once made and loaded,
/// is kept and activated again when it is chosen again.
/// </summary>
public class MonsterBoss : MonoBehaviour
{
    private BossData mBossData;
    private BossLogic mCurrentLogic;
    private Dictionary<string, BossLogic> mLogicDic = new Dictionary<string, BossLogic>();

    /// <summary>
    /// The boss's position (it hangs under the root).
    /// </summary>
    public Vector3 pMovePos
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    public void SetBossData(BossData data)
    {
        mBossData = data;
    }

    public void Init()
    {
        ActivityLogic(EBossLogicType.Enter, mBossData.enterLogic);
    }

    /// <summary>
    /// 切换逻辑
    /// </summary>
    public void ActivityLogic(EBossLogicType type, int logicId)
    {
        string key = type + "_" + logicId;
        BossLogic logic;
        if (!mLogicDic.TryGetValue(key, out logic))
        {
            switch (type)
            {
                case EBossLogicType.Stand: logic = new BL_Stand(); break;
                case EBossLogicType.Enter: logic = new BL_Enter(); break;
                default:
                    Logger.Error("No boss logic " + type);
                    return;
            }
            logic.SetBoss(this, logicId);
            logic.Init();
            mLogicDic.Add(key, logic);
        }

        if (null != mCurrentLogic)
        {
            mCurrentLogic.Deactive();
        }
        mCurrentLogic = logic;
        mCurrentLogic.Active();
    }

    void Update()
    {
        if (null != mCurrentLogic)
        {
            mCurrentLogic.Update(Time.deltaTime);
        }
    }
}
