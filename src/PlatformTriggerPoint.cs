/*
 * On trigger, the platform shakes briefly and then drops ten units with an accelerating ease.
 */
using UnityEngine;
using DG.Tweening;

public class PlatformTriggerPoint : RoadTriggerPointBase
{


    public override void TriggerPointEnter(Collider col)
    {
        Logger.Log("Touch Platform");
        transform.DOShakePosition(0.3f, new Vector3(0.2f, 0.2f, 0.1f), 10, 90, false).SetDelay(0.2f);
        // The drop starts at 0.5 s, just as the shake (0.2 s delay plus 0.3 s) ends.
        transform.DOLocalMove(transform.localPosition + new Vector3(0, -10f, 0), 0.8f, false).SetEase(Ease.InExpo).SetDelay(0.5f);
    }


}
