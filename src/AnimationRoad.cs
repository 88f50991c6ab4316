/*
 * A road type whose ShowAnimation hook does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class AnimationRoad : RoadBase
{

    virtual public void ShowAnimation()
    {

    }
}
