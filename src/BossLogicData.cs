/*
 * Config records for boss logics: shared timing, start position and weighted follow-up list, plus
 * per-logic fields such as attack actions and entrance keyframes.
 */
using UnityEngine;
using System.Collections.Generic;

public class FollowingOnLogic
{
    public int logicType;
    public int logicId;
    /// <summary>
    /// Inclusive bounds compared with a random roll; logicType is cast to EBossLogicType when
    /// activated.
    /// </summary>
    public int probabilityStart;
    public int probabilityEnd;
}

public class BossLogicDataBase
{
    public int id;
    public float duration;
    public float resetTime;
    public Vector3 startPos;
    public List<FollowingOnLogic> logicList;
}

public class BL_TauntData : BossLogicDataBase
{
    public float tauntDistance;
}

public class AttackActionData
{
    public int atkId;
    public Vector3 localPos;
    public float waitForNext;
}

public class BL_AttackData : BossLogicDataBase
{
    public List<AttackActionData> atkActionList;
}

public class BL_StandData : BossLogicDataBase
{
    public BL_StandData()
    {

    }
}

public class BL_DeadData : BossLogicDataBase
{
    public float recycleTime;
    public string deadEffectId;
}

public class EnterActionData
{
    public Vector3 localPos;
    /// <summary>
    /// Entrance interpolation assumes these increase along the list.
    /// </summary>
    public float timeKey;
}

public class BL_EnterData : BossLogicDataBase
{
    public List<EnterActionData> enterActionList;
}
