/*
 * Base for timed screen overlays. Init reads EffectZDepth and passes the table to the subclass
 * OnInit. CreateEffect starts a Timer that calls OnFinish after mEffectTime, and SetParent
 * attaches the loaded instance under a root. Update ticks the timer before subclass logic.
 * OnFinish asks the root to remove the effect by id, while Release destroys the timer and the
 * loaded wrapper.
 */
using UnityEngine;

public class ScreenEffect
{
    protected uint mEffectId ;
    protected Timer mEffectTimer ;
    protected ResGameObject mEffectObject ;
    protected float mEffectTime ;

    protected string        mEffectPath = string.Empty ;
    protected ParamTable    mData ;
    protected ScreenEffectRoot mParent ;
    protected float         mZDepth ;
    protected bool          mUnScaleTime ;
    protected OnEffectFinish mOnEffectFinish ;
    protected float         mTimePass ;
    
    #region Accessor Methods
    public uint pEffectId
    {
        get{ return mEffectId ; }
        set{ mEffectId = value ; }
    }

    public Timer pEffectTimer
    {
        get{ return mEffectTimer ; }
    }
    #endregion Accessor Methods

    public void SetEffectFinish( OnEffectFinish effectFinish )
    {
        mOnEffectFinish = effectFinish ;
    }

    public void Init( ParamTable data )
    {
        mZDepth = data.GetFloat("EffectZDepth") ;
        OnInit( data ) ;
    }

    //创建定时器， 加载资源
    public virtual void CreateEffect()
    {
        // Subclasses call this before loading their object, so the timer exists even if the load
        // fails.
        mEffectTimer = Timer.CreateTimer( mEffectTime, OnFinish, mData ) ;
    }

    //添加已创建的effect
    public virtual void SetParent( ScreenEffectRoot root )
    {
        mParent = root ;
        // Needs a live instance, as created with createDefaultInstance true. The local transform
        // is reset so that only mZDepth offsets the effect from the root.
        mEffectObject.pGameObject.transform.parent          = root.pRoot.pGameObject.transform ;
        mEffectObject.pGameObject.transform.localPosition   = new Vector3( 0, 0, mZDepth ) ;
        mEffectObject.pGameObject.transform.localRotation   = Quaternion.identity ;
        mEffectObject.pGameObject.transform.localScale      = Vector3.one ;
    }

    public void Update( float deltaTime )
    {
        if ( mEffectTimer != null )
        {
            mEffectTimer.Update( deltaTime ) ;
        }
        OnUpdate(deltaTime) ;
    }

    public void Release()
    {
        if ( mEffectTimer != null )
        {
            mEffectTimer.Destroy() ;
            mEffectTimer = null ;
        }

        ReleaseRes();
    }

    protected virtual void OnFinish( ParamTable pt )
    {
        // Relies on mParent from SetParent, so SetParent must run before the timer elapses.
        mParent.RemoveEffect( mEffectId ) ;
    }

    protected virtual void ReleaseRes()
    {
        if ( mEffectObject != null )
        {
            mEffectObject.Destroy() ;
        }
        mEffectObject = null ;
    }

    protected virtual void OnInit( ParamTable data )
    {
    }
    protected virtual void OnUpdate( float deltaTime )
    {
    }
}
