/*
 * On trigger, each listed road turns back to zero local rotation over one second.
 */
using UnityEngine;
using DG.Tweening;

public class PlatformRiseTriggerPoint : RoadTriggerPointBase
{


    public Transform[] rotateRoads;
    public override void TriggerPointEnter(Collider col)
    {
        float delay = 1f;
        for (int i = 0; i < rotateRoads.Length; i++)
        {
            Transform rotateTransform = rotateRoads[i];
            // Each road starts one second after the previous one; for example, road 2 starts at 2
            // s.
            rotateTransform.DOLocalRotate(Vector3.zero, 1).SetDelay(i * delay);
        }
    }

}
