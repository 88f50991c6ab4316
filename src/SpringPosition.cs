/*
 * Each frame closes a share of the gap to target and disables itself on arrival. Begin adds or
 * reuses the component and restarts it.
 */
using UnityEngine;

/// <summary>
/// 弹簧位移: moves its object toward target each frame, faster the larger strength, and stops there.
/// </summary>
public class SpringPosition : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace = false;
    public bool ignoreTimeScale = false;

    void Update()
    {
        float delta = ignoreTimeScale ? TimeManager.unscaledDeltaTime : TimeManager.deltaTime;
        Vector3 pos = worldSpace ? transform.position : transform.localPosition;
        // The factor 1 - e^(-strength·delta) keeps the pace independent of frame rate. For
        // example, strength 10 at delta 0.016 covers about 15% of the remaining gap.
        pos = Vector3.Lerp(pos, target, 1f - Mathf.Exp(-strength * delta));
        // Within 0.1 units it snaps to target and stops updating until re-enabled.
        if ((pos - target).sqrMagnitude < 0.01f)
        {
            pos = target;
            enabled = false;
        }
        if (worldSpace)
            transform.position = pos;
        else
            transform.localPosition = pos;
    }

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = UGUI.Tools.AddMissingComponent<SpringPosition>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}
