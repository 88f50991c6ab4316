using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 播放一组动画: Play(true) plays the tweens of tweenGroup on tweenTarget (this object when none; with its children
    /// when includeChildren) in playDirection, Play(false) in the opposite one. Toggle flips each tween, Stop stops it.
    /// </summary>
    [AddComponentMenu("UI动画/播放动画(PlayTween)")]
    public class PlayTween : MonoBehaviour
    {
        public GameObject tweenTarget;
        public int tweenGroup = 0;
        public Tween.Direction playDirection = Tween.Direction.Forward;
        public bool resetOnPlay = false;
        public bool includeChildren = false;

        public void Play(bool forward)
        {
            Transform target = (tweenTarget == null ? gameObject : tweenTarget).transform;
            UITweenerBase[] tweens = includeChildren ? UITweenerBase.GetTweensInChildren<UITweenerBase>(target, tweenGroup)
                : UITweenerBase.GetTweens<UITweenerBase>(target, tweenGroup);
            Tween.Direction dir = playDirection;
            if (!forward && dir != Tween.Direction.Stop)
                dir = (Tween.Direction)(-(int)dir);

            for (int i = 0; i < tweens.Length; ++i)
            {
                if (dir == Tween.Direction.Stop)
                    tweens[i].enabled = false;
                else if (dir == Tween.Direction.Toggle)
                    tweens[i].Toggle();
                else
                {
                    if (resetOnPlay)
                        tweens[i].ResetToBeginning(dir == Tween.Direction.Forward);
                    tweens[i].Play(dir == Tween.Direction.Forward);
                }
            }
        }
    }
}
