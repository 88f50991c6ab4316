using UnityEngine;
using DG.Tweening;

/// <summary>
/// 巨石: body of the rolling stone trap (logic ML_RollStoneObs). It follows the runner, then TriggerDown rolls it
/// on its way; PlayHittedEffect plays its hit effect.
/// </summary>
public class RollStoneObs : TrapStabObsBase
{
    [SerializeField]
    protected Vector3 mRollOffset = new Vector3(0, -5, 0);
    [SerializeField]
    protected float mRollTime = 0.8f;
    [SerializeField]
    protected ParticleSystem mHittedEffect;

    public void TriggerDown()
    {
        transform.DOMove(transform.position + mRollOffset, mRollTime);
    }

    public void PlayHittedEffect()
    {
        if (null != mHittedEffect)
        {
            mHittedEffect.Play();
        }
    }
}
