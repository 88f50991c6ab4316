/*
 * Drives a component-based tween. Update, or a forced zero-delta step, feeds time into
 * Atom_Update, which moves a 0–1 factor at a rate derived from duration, then wraps or bounces it
 * according to Style. Sample reshapes the factor with the chosen easing Method and then the
 * AnimationCurve, and passes it to the subclass's OnUpdate; Tween3DRotation turns it into a local
 * rotation. The sign of the rate is the playing direction, and Play, Toggle, ResetToBeginning and
 * the PingPong logic all share it. Static Begin helpers reuse or add a group-0 component and reset
 * it, and static lookups find tweens by type, group or name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;


namespace UGUI
{
	public abstract class UITweenerBase : MonoBehaviour
	{
		#region Properties
		/// <summary>
		/// While one tween's finish callbacks run, this points to that tween. Any other Once tween
		/// that finishes during them sees it non-null and skips its own callbacks.
		/// </summary>
		public static UITweenerBase current;

		/// <summary>
		/// Selects the easing formula that Sample applies before the curve; Linear leaves the
		/// factor unchanged.
		/// </summary>
		[HideInInspector]
		public Method method = Method.Linear;

		[HideInInspector]
		public Style style = Style.Once;

		/// <summary>
		/// Both keyframes have slope 1 on their inner side, so this default curve maps every factor
		/// to itself. Sample evaluates it after easing unless withoutCurve is set or the curve is
		/// null.
		/// </summary>
		[HideInInspector]
		public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

		/// <summary>
		/// When true, time and delta come from the unscaled clock, so the tween keeps running while
		/// the time scale is 0.
		/// </summary>
		[HideInInspector]
		public bool ignoreTimeScale = true;
		
		[HideInInspector]
		public bool withoutCurve = false;

		/// <summary>
		/// Seconds added to the time of the first update after a start; the factor stays put until
		/// that moment passes.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		public float delay = 0.0f;

		[HideInInspector]
		public float duration = 1.0f;
		
		/// <summary>
		/// Adds one more squaring to the EaseIn, EaseOut and EaseInOut results for a sharper start
		/// or stop.
		/// </summary>
		[HideInInspector]
		public bool steeperCurves = false;
		
		/// <summary>
		/// Compared exactly by GetTween(node, type, tweenName).
		/// </summary>
		[HideInInspector]
		public string tweenName = string.Empty;

		/// <summary>
		/// Begin only reuses components whose group is 0; the lookup helpers filter by this value.
		/// </summary>
		[HideInInspector]
		public int tweenGroup = 0;


		/// <summary>
		/// False until the first Atom_Update after enabling, a reset or Begin; that first update
		/// records mStartTime.
		/// </summary>
		bool mStarted;
		/// <summary>
		/// Absolute time, on the clock picked by ignoreTimeScale, before which Atom_Update leaves
		/// the factor alone.
		/// </summary>
		float mStartTime;
		/// <summary>
		/// The duration that mAmountPerDelta was last derived from. It starts at 0, so a nonzero
		/// duration forces a recomputation on first read.
		/// </summary>
		float mDuration;
		/// <summary>
		/// Progress before easing. Atom_Update's wrapping and the tweenFactor setter keep it in
		/// 0–1.
		/// </summary>
		float mFactor;

		/// <summary>
		/// Serialized so listeners can be wired in the Inspector; it is invoked with this tween
		/// when a Once tween reaches an end.
		/// </summary>
		[SerializeField]
		PlayTweenFinishEvent mOnFinish = new PlayTweenFinishEvent();

		/// <summary>
		/// Factor change per second, and its sign is the direction. The starting value of 1000
		/// makes a zero-length tween finish within one frame.
		/// </summary>
		float mAmountPerDelta = 1000f;
		#endregion

		#region APIs


		/// <summary>
		/// This function is called when the tween factor is updated. Meant to be overwritten by tween classes.
		/// </summary>
		protected abstract void OnUpdate(float factor, bool isFinished);

		/// <summary>
		/// Amount advanced per delta time.
		/// </summary>
		public float amountPerDelta {
			get {
				// Recomputed only when duration changes, and the current sign is kept. Setting
				// duration to 2 while reversing gives −0.5; a duration of 0 or less gives ±1000.
				if (mDuration != duration) {
					mDuration = duration;
					mAmountPerDelta = Mathf.Abs ((duration > 0f) ? 1f / duration : 1000f) * Mathf.Sign (mAmountPerDelta);
				}
				return mAmountPerDelta;
			}
		}

		/// <summary>
		/// Tween factor, 0-1 range.
		/// </summary>
		public float tweenFactor {
			get { return mFactor; }
			// Clamps without sampling, so the target value only changes on the next update.
			set { mFactor = Mathf.Clamp01 (value); }
		}
		
		/// <summary>
		/// Direction that the tween is currently playing in.
		/// </summary>
		public Tween.Direction direction {
			get { return amountPerDelta < 0f ? Tween.Direction.Reverse : Tween.Direction.Forward; }
		}

		/// <summary>
		/// Reset the tween to its initial values.
		/// </summary>
		void Reset ()
		{
			// Unity calls Reset when the component is added or reset in the editor. The capture
			// hooks are skipped once the tween has started, so running values are not taken as
			// endpoints.
			if (!mStarted) 
			{ 
				SetStartToCurrentValue(); 
				SetEndToCurrentValue(); 
			}
		}

		/// <summary>
		/// Start the tweening operation.
		/// </summary>
		protected virtual void Start ()
		{	
			 // InitState lets subclasses capture initial values. The zero-delta first update then
			 // records the start time and shows the starting factor.
			 InitState ();
             FirstUpdate();
		}

        /// <summary>
        /// Shared step for Update and FirstUpdate. time decides whether the delay has passed, and
        /// delta is scaled by amountPerDelta to advance the factor.
        /// </summary>
        protected void Atom_Update(float time, float delta)
        {
            if (!mStarted)
            {
                mStarted = true;
                // The delay counts from the first update: with delay 0.5 at time 10, the factor
                // starts moving at 10.5.
                mStartTime = time + delay;
            }
            if (time < mStartTime)
                return;

            // 计算当前百分比
            mFactor += amountPerDelta * delta;

            // 如果Tween会不停回复，那么
            if (style == Style.Loop)
            {
                // Loop keeps only the fraction, so 1.3 becomes 0.3 and the tween restarts from the
                // beginning.
                if (mFactor > 1f)
                    mFactor -= Mathf.Floor(mFactor);
            }            
            else if (style == Style.PingPong)
            {
                if (mFactor > 1f)
                {
                    // Reflects past the end and turns around: 1.2 becomes 0.8 and the rate changes
                    // sign.
                    mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                    mAmountPerDelta = -mAmountPerDelta;
                }
                else if (mFactor < 0f)
                {
                    // Reflects below 0 the same way: −0.2 becomes 0.2 and the direction flips back
                    // to forward.
                    mFactor = -mFactor;
                    mFactor -= Mathf.Floor(mFactor);
                    mAmountPerDelta = -mAmountPerDelta;
                }
            }            
            if (style == Style.Once)
            {
                // A zero duration finishes on any update; otherwise finishing waits until the
                // factor leaves 0–1.
                if (duration == 0f || mFactor > 1f || mFactor < 0f)
                {
                    mFactor = Mathf.Clamp01(mFactor);
                    Sample(mFactor, true);

                    // Disables only when the factor was clamped to the end the tween was heading
                    // for. Disabling also clears mStarted through OnDisable, so a later Play takes
                    // a fresh start time.
                    if (duration == 0f || (mFactor == 1f && mAmountPerDelta > 0f || mFactor == 0f && mAmountPerDelta < 0f))
                    {
                        enabled = false;
                    }

                    // Skips the callbacks when another tween's finish notification is already
                    // running (see current).
                    if (current == null)
                    {
                        current = this;
                        if (mOnFinish != null)//已经是回调的时候。不执行回调函数
                            mOnFinish.Invoke(this);

                        current = null;
                    }
                }
                else
                    Sample(mFactor, false);
            }
            else
                Sample(mFactor, false);
        }

        /// <summary>
        /// A zero delta leaves the factor where it is. The call starts the delay clock if needed
        /// and samples the current factor, so the target shows its value at once.
        /// </summary>
        void FirstUpdate()
        {
            float delta = 0.0f;
            float time = ignoreTimeScale ? TimeManager.unscaledTime : TimeManager.time;

            Atom_Update(time,delta);
        }
		/// <summary>
		/// Update the tween factor and call the virtual update function.
		/// </summary>
		protected virtual void Update ()
        {
            // Both values come from the same clock, so the delay and the progress agree.
            float delta = ignoreTimeScale ? TimeManager.unscaledDeltaTime : TimeManager.deltaTime;
            float time = ignoreTimeScale ? TimeManager.unscaledTime : TimeManager.time;

            Atom_Update(time,delta);
		}
		
		/// <summary>
		/// Manually activate the tweening process, reversing it if necessary.
		/// </summary>
		
		[System.Obsolete("Use PlayForward() instead")]
		public void Play () { Play(true); }
		/// <summary>
		/// PlayForward and PlayReverse only set the direction and keep the factor. Reversing after
		/// a forward finish therefore runs back from 1 to 0.
		/// </summary>
		public void PlayForward () { Play(true); }
		public void PlayReverse () { Play(false); }

		/// <summary>
		/// Removing first keeps the same listener from being registered twice.
		/// </summary>
		public void AddOnFinished (UnityAction <UITweenerBase> ua)
		{
			if (mOnFinish != null) {
				mOnFinish.RemoveListener (ua);
				mOnFinish.AddListener (ua);
			}
		}

		public void RemoveOnFinished (UnityAction <UITweenerBase> ua)
		{
			if (mOnFinish != null) {
				mOnFinish.RemoveListener (ua);
			}
		}

		public void RemoveAllOnFinished ()
		{
			if (mOnFinish != null) {
				mOnFinish.RemoveAllListeners ();
			}
		}

		/// <summary>
		/// Clearing mStarted makes the first update after re-enabling wait out the delay again.
		/// </summary>
		void OnDisable () { mStarted = false; }

        /// <summary>
        /// 得到当前t值，使用当前的动画曲线，进行一些非线性变换
        /// t是归一化的时间
        /// </summary>
        public void Sample(float factor, bool isFinished)
        {
            // Calculate the sampling value
            float val = Mathf.Clamp01(factor);

            if (method != Method.Linear)
            {
                if (method == Method.EaseIn)
                {
                    // Quarter-sine ease in: 0.5 maps to 1 − sin(π/4) ≈ 0.293, and steeper squares
                    // that to about 0.086.
                    val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
                    if (steeperCurves) val *= val;
                }
                else if (method == Method.EaseOut)
                {
                    // Quarter-sine ease out: 0.5 maps to about 0.707. Steeper squares the
                    // remaining distance, giving 1 − 0.293² ≈ 0.914.
                    val = Mathf.Sin(0.5f * Mathf.PI * val);
                    if (steeperCurves)
                    {
                        val = 1f - val;
                        val = 1f - val * val;
                    }
                }
                else if (method == Method.EaseInOut)
                {
                    // Subtracting the scaled sine keeps 0, 0.5 and 1 fixed and flattens both ends:
                    // 0.25 maps to 0.25 − 1/(2π) ≈ 0.091.
                    val -= Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
                    if (steeperCurves)
                    {
                        // Steeper mode maps the value to −1..1, squares its distance from ±1 on
                        // each side of the middle, then maps it back. The midpoint stays at 0.5.
                        val = val * 2f - 1f;
                        float sign = Mathf.Sign(val);
                        val = 1f - Mathf.Abs(val);
                        val = 1f - val * val;
                        val = sign * val * 0.5f + 0.5f;
                    }
                }
                else if (method == Method.BounceIn)
                {
                    // BounceLogic rises to 1 at about 0.364, then dips to 0.75, 0.9375 and
                    // 0.984375 between returns to 1.
                    val = BounceLogic(val);
                }
                else if (method == Method.BounceOut)
                {
                    // Mirrors BounceLogic in both time and value, so the bounces come at the
                    // start.
                    val = 1f - BounceLogic(1f - val);
                }
                else if (method == Method.BackIn)
                {
                    val = EaseBackInLogic(val);
                }
                else if (method == Method.BackOut)
                {
                    val = EaseBackOutLogic(val);
                }
                else if (method == Method.ElasticIn)
                {
                    val = EaseElasticInLogic(val);
                }
                else if (method == Method.ElasticOut)
                {
                    val = EaseElasticOutLogic(val);
                }
                else if (method == Method.SineIn)
                {
                    val = EaseSineInLogic(val);
                }
                else if (method == Method.SineOut)
                {
                    val = EaseSineOutLogic(val);
                }
            }
            // Applied after easing, so the curve reshapes the eased value rather than the raw
            // factor.
            if (!withoutCurve && animationCurve != null)
            {
                val = animationCurve.Evaluate(val);
            }
            // isFinished is true only from the Once finishing branch of Atom_Update and from Begin
            // with a non-positive duration.
            OnUpdate(val, isFinished);
        }

        #region 计算val的公式
        private float BounceLogic(float val)
        {
            // Four parabolas with the same curvature. Each segment reaches 1 at its edges, and the
            // later vertices sit at 0.75, 0.9375 and 0.984375. For example, 0.2 gives 7.5625 ×
            // 0.04 = 0.3025.
            if (val < 0.363636f)
            {
                val = 7.5625f * val * val;
                return val;
            }
            else if (val < 0.727272f)
            {
                float bounce = 7.5625f;
                val = val - (0.545454f);
                return bounce * val * (val) + .75f;
            }
            else if (val < 0.90909f)
            {
                float bounce = 7.5625f;
                val = val - (0.818181f);
                return bounce * (val) * val + .9375f;
            }
            else
            {
                float bounce = 7.5625f;
                val = val - (0.9545454f);
                return bounce * (val) * (val) + .984375f;
            }
        }

        private float EaseBackInLogic(float val)
        {
            // Dips below 0 before rising: 0.2 gives 0.04 × (0.540 − 1.702) ≈ −0.046, and 1 gives
            // exactly 1.
            return val * val * (2.70158f * val - 1.70158f);
        }

        private float EaseBackOutLogic(float val)
        {
            // Shifted so the overshoot comes near the end: 0 gives 1 × (−2.702 + 1.702) + 1 = 0.
            // The value rises above 1 before settling at 1.
            val--;
            return val * val * (2.70158f * val + 1.70158f) + 1f;
        }

        /// <summary>
        /// 动画为弹性的曲线
        /// </summary>
        private float EaseElasticInLogic(float val)
        {
            float s = 0.1f;
            float k = 0;

            // Exact ends are returned directly, so the tween starts at exactly 0 and lands on
            // exactly 1.
            if (val == 0 || val == 1)
                k = val;
            else
            {
                float p = s;
                val = val - 1;
                // The amplitude doubles with every 0.1 of factor toward the end, and the sine has
                // a period of 0.4. The value therefore swings around 0 with growing size.
                k = -Mathf.Pow(2, 10 * val) * Mathf.Sin((val - p) * Mathf.PI / 2 / s);
            }

            return k;
        }

        /// <summary>
        /// 动画为弹性的曲线
        /// </summary>
        private float EaseElasticOutLogic(float val)
        {
            float s = 0.1f;
            float k = 0;

            if (val == 0 || val == 1)
            {
                k = val;
            }
            else
            {
                float p = s;

                // Oscillates with a period of 0.4 around 1 and decays by a factor of 2 every 0.1
                // of the factor; shifting by a quarter period (0.1) starts it at 0.
                k = Mathf.Pow(2, (-10 * val)) * Mathf.Sin((val - p) * Mathf.PI / 2 / s) + 1;
            }

            return k;
        }

        /// <summary>
        /// 动画为正弦
        /// </summary>
        private float EaseSineInLogic(float val)
        {
            // 0.5 gives 1 − cos(π/4) ≈ 0.293: a slow start that reaches full speed at the end.
            return (-1f * Mathf.Cos(val * (Mathf.PI / 2f)) + 1f);
        }

        /// <summary>
        /// 动画为正弦
        /// </summary>
        private float EaseSineOutLogic(float val)
        {
            // 0.5 gives sin(π/4) ≈ 0.707: full speed at the start and a slow finish.
            return Mathf.Sin(val * (Mathf.PI / 2f));
        }
        #endregion

        /// <summary>
        /// Manually start the tweening process, forward or reverse.
        /// </summary>
        /// <param name="forward">If 'true', tween is played normally (from start to finish).</param>
        public void Play(bool forward)
        {
            // Reading amountPerDelta first refreshes the rate from duration; only the sign is then
            // set.
            mAmountPerDelta = Mathf.Abs(amountPerDelta);
            if (!forward) mAmountPerDelta = -mAmountPerDelta;
            enabled = true;

            // Samples at once, so the target reflects the factor in the same frame as the call.
            FirstUpdate();
        }

        public void ResetToBeginning(bool forward)
        {
            mStarted = false;
            // Unlike the parameterless overload, the starting end comes from the argument, not
            // from the current direction.
            mFactor = forward ? 0f : 1f;
            Sample(mFactor, false);
        }

        public void ResetToBeginning()
        {
            mStarted = false;
            // Reverse tweens begin at 1 and forward ones at 0. The value is shown immediately, and
            // the delay restarts on the next update.
            mFactor = amountPerDelta < 0f ? 1f : 0f;
            Sample(mFactor, false);
        }

        public void Toggle()
        {
            // A tween that has made progress is reversed, while one at 0 always plays forward. No
            // sample is taken here; the next Update moves it.
            if (mFactor > 0f)
            {
                mAmountPerDelta = -amountPerDelta;
            }
            else
            {
                mAmountPerDelta = Mathf.Abs(amountPerDelta);
            }
            enabled = true;
        }


        /// <summary>
        /// Starts the tweening operation.
        /// </summary>
        /// <param name="go">Game object on which there is no tween currently that has the same ID</param>
        /// <param name="duration">Time duration of the tween</param>
        /// <returns>Tween that was started</returns>

        static public T Begin<T>(GameObject go, float duration) where T : UITweenerBase
        {
            // Only a group-0 component of T is reused. If the first one found belongs to another
            // group, all components of T are scanned, and a new one is added if none is in group
            // 0.
            T comp = go.GetComponent<T>();

            if (comp != null && comp.tweenGroup != 0)
            {
                comp = null;
                var comps = go.GetComponents<T>();

                for (int i = 0, imax = comps.Length; i < imax; ++i)
                {
                    comp = comps[i];

                    if (comp != null && comp.tweenGroup == 0)
                    {
                        break;
                    }

                    comp = null;
                }
            }

            if (comp == null)
            {
                comp = go.AddComponent<T>();
            }

            // duration is assigned before amountPerDelta is read, so the rate comes from the new
            // duration: 0.25 seconds gives 4 per second, forward.
            comp.mStarted = false;
            comp.duration = duration;
            comp.mFactor = 0f;
            comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
            comp.style = Style.Once;
            comp.withoutCurve = false;
            comp.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
            comp.enabled = true;

            // A non-positive duration jumps straight to the end value with isFinished true and
            // leaves the component disabled.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }

        /// <summary>
        /// Same as the other Begin but keeps the caller's curve; a null curve makes Sample skip
        /// curve evaluation.
        /// </summary>
        static public T Begin<T>(GameObject go, float duration, AnimationCurve animationKey) where T : UITweenerBase
        {
            T comp = go.GetComponent<T>();

            if (comp != null && comp.tweenGroup != 0)
            {
                comp = null;
                var comps = go.GetComponents<T>();

                for (int i = 0, imax = comps.Length; i < imax; ++i)
                {
                    comp = comps[i];

                    if (comp != null && comp.tweenGroup == 0)
                    {
                        break;
                    }

                    comp = null;
                }
            }

            if (comp == null)
            {
                comp = go.AddComponent<T>();
            }

            comp.mStarted = false;
            comp.duration = duration;
            comp.mFactor = 0f;
            comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
            comp.style = Style.Once;
            comp.withoutCurve = false;
            comp.animationCurve = animationKey;
            comp.enabled = true;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }

        /// <summary>
        /// Hooks for subclasses to copy the target's present value into their start or end. Reset
        /// calls them before the tween has started.
        /// </summary>
        virtual public void SetStartToCurrentValue() { }
        virtual public void SetEndToCurrentValue() { }

        /// <summary>
        /// 将属性初始值设置为它们的当前值
        /// </summary>
        public void InitState()
        {
            ChildInit();
        }

        /// <summary>
        /// Called once from Start through InitState, before the first sample.
        /// </summary>
        protected virtual void ChildInit()
        {

        }
        #endregion



        [System.Serializable]
        public class PlayTweenFinishEvent : UnityEvent<UITweenerBase>
        {
        }

        #region methods
        /// <summary>
        /// Enum defining common trajectories for the tween.
        /// </summary>
        public enum Method
        {
            Linear,
            EaseIn,
            EaseOut,
            EaseInOut,

            BounceIn,
            BounceOut,
            BackIn,
            BackOut,
            ElasticIn,
            ElasticOut,
            SineIn,
            SineOut,
        }

        /// <summary>
        /// Behavior for the tween, specifying how it operates once it finishes.
        /// </summary>
        public enum Style
        {
            Once,
            Loop,
            PingPong,
        }
        #endregion

        #region Tween查找工具
        /// <summary>
        /// Returns null for a null node; otherwise each match from the untyped search is cast to T.
        /// </summary>
        static public T[] GetTweens<T>(Transform node, int tweenID) where T : UITweenerBase
        {
            UITweenerBase[] tweens = GetTweens(node, typeof(T), tweenID);
            if (tweens == null) return null;
            return System.Array.ConvertAll(tweens, tween => tween as T);
        }

        static public UITweenerBase[] GetTweens(Transform node, System.Type type, int tweenID)
        {
            if (node == null) return null;
            if (type == null) type = typeof(UITweenerBase);

            List<UITweenerBase> list = new List<UITweenerBase>();

            // The pooled list is released before the result array is built, so it never reaches
            // callers.
            List<Component> comps = ComponentListPool.Get();
            node.GetComponents(type, comps);
            UITweenerBase com = null;
            for (int i = 0; i < comps.Count; i++)
            {
                com = comps[i] as UITweenerBase;
                // Only components on node itself are checked, not its children; an empty array
                // means none matched.
                if (tweenID == com.tweenGroup)
                {
                    list.Add(com);
                }
            }
            ComponentListPool.Release(comps);

            return list.ToArray();
        }

        static public T[] GetTweensInChildren<T>(Transform node, int tweenID) where T : UITweenerBase
        {
            if (node == null) return null;

            List<T> list = new List<T>();

            List<T> comps = new List<T>();
            // true includes inactive children, and node's own components are searched as well.
            node.GetComponentsInChildren<T>(true, comps);
            T com = null;
            for (int i = 0; i < comps.Count; i++)
            {
                com = comps[i];
                if (tweenID == com.tweenGroup)
                {
                    list.Add(com);
                }
            }
            return list.ToArray();
        }

        static public T GetTween<T>(Transform node) where T : UITweenerBase
        {
            return GetTween(node, typeof(T)) as T;
        }

        static public UITweenerBase GetTween(Transform node, System.Type type)
        {
            if (node == null) return null;
            if (type == null) type = typeof(UITweenerBase);

            List<Component> comps = ComponentListPool.Get();
            node.GetComponents(type, comps);
            UITweenerBase comp = null;
            if (comps.Count > 0)
            {
                // Takes the first component of the type regardless of group or name, or null if
                // there is none.
                comp = comps[0] as UITweenerBase;
            }
            ComponentListPool.Release(comps);

            return comp;
        }

        static public T GetTween<T>(Transform node, int tweenID) where T : UITweenerBase
        {
            return GetTween(node, typeof(T), tweenID) as T;
        }

        static public UITweenerBase GetTween(Transform node, System.Type type, int tweenID)
        {
            if (node == null) return null;
            if (type == null) type = typeof(UITweenerBase);

            UITweenerBase comp = null;
            List<Component> comps = ComponentListPool.Get();
            node.GetComponents(type, comps);
            for (int i = 0; i < comps.Count; i++)
            {
                comp = comps[i] as UITweenerBase;
                if (tweenID == comp.tweenGroup)
                {
                    break;
                }
                // Cleared on each mismatch, so the method returns null when no component matches
                // tweenID.
                comp = null;
            }
            ComponentListPool.Release(comps);

            return comp;
        }

        static public T GetTween<T>(Transform node, string tweenName) where T : UITweenerBase
        {
            return GetTween(node, typeof(T), tweenName) as T;
        }

        static public UITweenerBase GetTween(Transform node, System.Type type, string tweenName)
        {
            if (node == null) return null;
            if (type == null) type = typeof(UITweenerBase);

            UITweenerBase comp = null;
            List<Component> comps = ComponentListPool.Get();
            node.GetComponents(type, comps);
            for (int i = 0; i < comps.Count; i++)
            {
                comp = comps[i] as UITweenerBase;
                // Exact, case-sensitive comparison; the first match wins.
                if (tweenName == comp.tweenName)
                {
                    break;
                }
                comp = null;
            }
            ComponentListPool.Release(comps);

            return comp;
        }
        #endregion
    }

    /// <summary>
    /// Rotates the transform locally between two sets of Euler angles. Each axis is interpolated
    /// separately in degrees, so going from 0 to 270 on y passes through 90 and 180 rather than
    /// turning −90.
    /// </summary>
    [AddComponentMenu("UI动画/3D旋转动画")]
    [RequireComponent(typeof(Transform))]
    public class Tween3DRotation : UITweenerBase
    {
        #region Properties

		public Vector3 from;
		public Vector3 to;
		#endregion

		#region APIs
		/// <summary>
		/// Filled on first use of cachedTransform.
		/// </summary>
		Transform mTrans;

		/// <summary>
		/// Caching is always preferable for performance.
		/// </summary>

		public Transform cachedTransform { get { if (mTrans == null) mTrans = GetComponent<Transform>(); return mTrans; } }

		/// <summary>
		/// Tween's current value.
		/// </summary>

		public Quaternion value { get { return cachedTransform.localRotation; } set { cachedTransform.localRotation = value; } }

		/// <summary>
		/// Tween the value.
		/// </summary>
		protected override void OnUpdate (float factor, bool isFinished) { value = Quaternion.Euler(new Vector3(
            Mathf.Lerp(from.x, to.x, factor), 
            Mathf.Lerp(from.y, to.y, factor),
            Mathf.Lerp(from.z, to.z, factor)
            ));}
        
		/// <summary>
		/// Start the tweening operation.
		/// </summary>
		static public Tween3DRotation Begin (GameObject go, float duration, Vector3 eulerAngles)
		{
			// from is read back from the current local rotation, so each axis appears as
			// eulerAngles reports it, in 0–360.
			Tween3DRotation comp = UITweenerBase.Begin<Tween3DRotation> (go, duration);
			comp.from = comp.value.eulerAngles;
			comp.to = eulerAngles;
			// The base Begin sampled before from and to were assigned, so the end jump for a
			// non-positive duration is repeated here with the real angles.
			if(duration <= 0f) {
				comp.Sample (1f, true);
				comp.enabled = false;
			}
			return comp;
		}
		#endregion
	}
}
