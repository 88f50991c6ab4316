/*
 * Rotates a RectTransform by blending Euler angles between from and to and writing the result as
 * its local rotation. Because each axis is blended as an angle, and not as a quaternion, a spin of
 * more than 180 degrees is possible. Begin turns the current and target rotations into Euler
 * angles for the two ends.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 旋转动画 UITweenRotation.
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/旋转动画")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.RectTransform))]
    public class UITweenRotation : UITweenerBase
    {
        // Start and end euler angles
        public Vector3 from;
        public Vector3 to;

        UnityEngine.RectTransform mTrans;

        // Cached transform reference
        public RectTransform cachedTransform { get { if (mTrans == null) mTrans = GetComponent<RectTransform>(); return mTrans; } }

        // Tween's current value
        public Quaternion value { get { return cachedTransform.localRotation; } set { cachedTransform.localRotation = value; } }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            // For example, from (0,0,0) to (0,0,360) at factor 0.5 gives z 180, a half turn toward
            // a full spin.
            value = Quaternion.Euler(new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor)));
        }

        /// <summary>
        /// Start the tweening operation.
        /// </summary>
        static public UITweenRotation Begin(GameObject go, float duration, Quaternion rot)
        {
            UITweenRotation comp = UITweenerBase.Begin<UITweenRotation>(go, duration);
            // eulerAngles returns angles in 0..360, so going from a z of 350 to a target of 10
            // blends downward through 340 degrees.
            comp.from = comp.value.eulerAngles;
            comp.to = rot.eulerAngles;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
