/*
 * Moves this object along a smooth Catmull-Rom path through its children's world positions,
 * starting from Start, which also runs in edit mode.
 */
using UnityEngine;
using DG.Tweening;

[ExecuteInEditMode]
public class GoPathTriggerPoint : RoadTriggerPointBase
{

    public iTweenPath ipath;
    public float time = 2.5f;
    public Vector3 cameraDeltaPos = Vector3.zero;

    public void Start()
    {
        TriggerPointEnter(null);
    }

    public override void TriggerPointEnter(Collider col)
    {
        // The children's positions are read once, at the moment the trigger fires.
        Vector3[] v3Array = new Vector3[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            v3Array[i] = transform.GetChild(i).position;
        }
        GoPath(v3Array, time, Vector3.zero);
    }

    public void GoPath(Vector3[] pathPoints, float time, Vector3 cameraDeltaPos)
    {
        // The tween runs on the fixed update, looks slightly ahead along the path, and resets
        // local rotation straight after it starts.
        transform.DOPath(pathPoints, time, PathType.CatmullRom, PathMode.Full3D, 10, Color.red).SetUpdate(UpdateType.Fixed).SetLookAt(0.01f);
        transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

}
