using UnityEngine;
using DG.Tweening;

/// <summary>
/// 飞弹: body of the missile trap (logic ML_MissileObs). It follows the runner, then TriggerDown sends it down.
/// </summary>
public class MissileStabObs : TrapStabObsBase
{
    [SerializeField]
    protected Vector3 mDownOffset = new Vector3(0, -5, 0);
    [SerializeField]
    protected float mDownTime = 0.3f;

    public void TriggerDown()
    {
        transform.DOMove(transform.position + mDownOffset, mDownTime);
    }
}
