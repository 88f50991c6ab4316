/*
 * Base for trigger points; its enter and exit hooks do nothing unless overridden.
 */
using UnityEngine;

public class RoadTriggerPointBase : MonoBehaviour
{

    virtual public void TriggerPointEnter(Collider col)
    {
    }
    virtual public void TriggerPointExit(Collider col)
    {
    }
}
