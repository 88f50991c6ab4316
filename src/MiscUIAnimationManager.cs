using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

//UGUI方面的特效与动画管理
public class MiscUIAnimationManager : SystemBase
{
    /// <summary>
    /// Ids start at 1 because PlayEffect pre-increments before use, so 0 never names a live effect.
    /// </summary>
    int mIdCount = 0;
    List<MiscUIAnimation> mMiscUIAnimationObjList = new List<MiscUIAnimation>();

    #region Singleton
    private static object mLock = new object();
    private static MiscUIAnimationManager mInstance = null;

    public static MiscUIAnimationManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new MiscUIAnimationManager();
                }
                return mInstance;
            }
        }
    }
    #endregion

    public EffectSometing PlayEffect(Transform tf, string Path, Vector3 v3, UIBoxBase uiBoxBase = null, bool Loop =false,bool canveSpe = false)     //播放动画
    {
       MiscUIAnimation MUA = new MiscUIAnimation();
       // The id is incremented before EffectPlay so the animation object and the returned
       // EffectSometing carry the same value.
       ParticleSystem PS = MUA.EffectPlay(tf, Path, v3, uiBoxBase, ++mIdCount, Loop, canveSpe);
       // Entries whose effect has already destroyed itself are dropped before the new one is kept.
       mMiscUIAnimationObjList.RemoveAll(m => m.obscore == null);
       mMiscUIAnimationObjList.Add(MUA);
       return new EffectSometing { EffectID = mIdCount, pSystem = PS };
    }
    /// <summary>
    /// Removes only the first entry with a matching id; an unknown id does nothing. The list entry
    /// is dropped even when obscore is already null.
    /// </summary>
    public void StopEffect(int id)
    {
        for (int i = 0; i < mMiscUIAnimationObjList.Count;i++ )
        {
            if (mMiscUIAnimationObjList[i].pId == id)
            {
                if (mMiscUIAnimationObjList[i].obscore != null)
                {
                    MonoBehaviour.Destroy(mMiscUIAnimationObjList[i].obscore);
                }
                // Removing inside the loop is safe only because of the break that follows.
                mMiscUIAnimationObjList.RemoveAt(i);
                break;
            }
        }

    }


}

//这个播放component
public class MiscUGUIAnimation
{
    UGUI.PlayTween playTween;
    public void BossHpShake(GameObject go)
    {
        playTween = go.GetComponent(typeof(UGUI.PlayTween)) as UGUI.PlayTween;
        playTween.Play(true);
    }
}

//专业化DOTween管理
public class MiscUIDOAnimation
{
    /// <summary>
    /// Every button shares the id "1001", so HideTween ends the scale tween of all buttons pressed
    /// at once, not only this one, and completes them at full size.
    /// </summary>
    static string BtnId;
    public static void BtnDownAnimation(GameObject go)
    {
        BtnId = "1001";
        // The scale snaps to 0.7 and grows back to 1 over 0.1 seconds.
        go.transform.localScale = new Vector3(0.7F, 0.7F);
        go.transform.DOScale(Vector3.one, 0.1f).SetId(BtnId).OnComplete(HideTween);
    }
    static void HideTween()
    {
        // Passing true completes the tweens it kills, so another button pressed just after this
        // one is not left at a reduced scale.
        DOTween.Kill(BtnId,true);
    }
}
