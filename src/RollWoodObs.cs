using UnityEngine;
using DG.Tweening;

/// <summary>
/// 木桩: body of the rolling log trap (logic ML_RollWoodObs). It follows the runner, then TriggerDown rolls it on
/// its way.
/// </summary>
public class RollWoodObs : TrapStabObsBase
{
    [SerializeField]
    protected Vector3 mRollOffset = new Vector3(0, -5, 0);
    [SerializeField]
    protected float mRollTime = 0.8f;

    public void TriggerDown()
    {
        transform.DOMove(transform.position + mRollOffset, mRollTime);
    }
}
