using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 镜头FOV变化控制
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/镜头FOV")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.Camera))]
    public class UITweenFOV : UITweenerBase
	{
		// Cached camera
		Camera mCam;

		// Cached camera reference
		public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

		// Camera's current field of view
		public float value { get { return cachedCamera.fieldOfView; } set { cachedCamera.fieldOfView = value; } }

		// Start value
		public float from = 45f;

		// End value
		public float to = 45f;

		/// <summary>
		/// Tween the value.
		/// </summary>
		
		protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

		/// <summary>
		/// Start the tweening operation.
		/// </summary>
		static public UITweenFOV Begin (GameObject go, float duration, float to)
		{
			UITweenFOV comp = UITweenerBase.Begin<UITweenFOV>(go, duration);
			// from is read after InitState has run, so it is the camera's field of view after that
			// call.
			comp.InitState();
			comp.from = comp.value;
			comp.to = to;

			// A zero or negative duration sets the field of view at once and disables the tweener.
			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}
	}
}
