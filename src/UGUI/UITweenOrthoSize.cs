/*
 * Animates a camera's orthographic size between from and to. The camera is looked up on this
 * object on first use, and OnUpdate writes the blend for each tween factor. Begin starts from the
 * camera's current size, and the two overrides capture the live size as either end.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 镜头正交大小动画
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/镜头正交大小")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.Camera))]
    public class UITweenOrthoSize : UITweenerBase
    {
        // Cached camera
        Camera mCam;

        // Cached camera reference
        public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

        // Camera's current orthographic size
        public float value { get { return cachedCamera.orthographicSize; } set { cachedCamera.orthographicSize = value; } }

        // Start value
        public float from =1f;

        // End value
        public float to =1f;

        /// <summary>
        /// Tween the value.
        /// </summary>

        protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

        /// <summary>
        /// Start the tweening operation.
        /// </summary>
        static public UITweenOrthoSize Begin(GameObject go, float duration, float to)
        {
            // Begin<T> returns the component, and only after that can its current size be read as
            // the start.
            UITweenOrthoSize comp = UITweenerBase.Begin<UITweenOrthoSize>(go, duration);
            // For example, from 5 to 3 at factor 0.5 gives a size of 4.
            comp.from = comp.value;
            comp.to = to;

            // A zero or negative duration jumps straight to factor 1 and disables the component
            // instead of leaving it running.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
        
        /// <summary>
        /// Records the camera's present orthographic size as the start, or in the next method as
        /// the end.
        /// </summary>
        public override void SetStartToCurrentValue() { from = value; }
        public override void SetEndToCurrentValue() { to = value; }
    }
}
