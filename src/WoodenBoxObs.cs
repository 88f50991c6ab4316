/*
 * Wooden box obstacle whose init turns its box collider into a trigger, while its item, attack and
 * trigger-exit handlers do nothing.
 */
using UnityEngine;

/// <summary>
/// 木箱障碍物
/// </summary>
public class WoodenBoxObs : ObstacleBase
{
    const string TAG = "WoodenBox";

    protected override void OnInit()
    {
        GetComponent<BoxCollider>().isTrigger = true;
    }

    protected override void OnGetItem(float sqrtDis)
    {
    }

    public override void BeAttack(int hpDecrease)
    {
    }

    void OnTriggerExit(Collider other)
    {

    }
}
