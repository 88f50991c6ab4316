using UnityEngine;

/// <summary>
/// 播放中的特效: the id that MiscUIAnimationManager.StopEffect takes and the effect's particle system.
/// </summary>
public class EffectSometing
{
    public int EffectID { get; set; }
    public ParticleSystem pSystem { get; set; }
}
