/*
 * Screen effect like the others, plus an EffectUnscaleTime option that also ends it by real time.
 * With that option it finishes even while game time is slowed or paused.
 */
using UnityEngine;

public class SE_Skill : ScreenEffect
{
    protected override void OnInit( ParamTable data )
    {
        base.OnInit(data);
        mEffectTime = data.GetFloat("EffectTime") ;
        mEffectPath = data.GetString("EffectPath") ;
        mUnScaleTime = data.GetBool("EffectUnscaleTime") ;
    }

    public override void CreateEffect ()
    {
        base.CreateEffect () ;
        if ( mEffectObject == null )
        {
            mEffectObject = ObjectLoader.LoadGameObject( mEffectPath ) ;
        }
        // The real-time count restarts every time the effect is created.
        mTimePass = 0f ;
    }

    protected override void OnUpdate( float deltaTime )
    {
        base.OnUpdate ( deltaTime ) ;
        if ( mUnScaleTime )
        {
            // unscaledDeltaTime ignores Time.timeScale. Once mTimePass reaches EffectTime, the
            // finish callback runs and then OnFinish removes the effect from its parent.
            mTimePass += Time.unscaledDeltaTime ;
            if ( mTimePass >= mEffectTime )
            {
                //强行结束特效
                if ( mOnEffectFinish != null )
                {
                    mOnEffectFinish() ;
                }
                OnFinish( null ) ;
            }
        }
    }
}
