/*
 * Base for the resource wrappers. Init runs the subclass OnInit and, on failure, tears the object
 * down at once so Create can return null. Destroy marks the object uninitialised before OnDestroy
 * clears its state.
 */
using System;

public abstract class ResObject
{
    protected bool mInit ;
    protected bool mCreateDefaultInstance ;
    protected string mPath = string.Empty;

    public ResObject()
    {
        mInit = false ;
    }

    public string pPath
    {
        get{ return mPath ; }
        set{ mPath = value ; }
    }

    public bool pInit
    {
        get{ return mInit ; }
    }

    ~ResObject()
    {
        // Still initialised at collection means Destroy was never called, so it is logged and run
        // here.
        if ( mInit )
        {
            Logger.Error("Do you Forgot Destroy Object? " + this.GetType().ToString() ) ;
            Destroy() ;
        }
    }

    // 创建资源后必须调用Destroy ， 否则会产生内存泄漏
    public bool Init( bool createDefaultInstance = true )
    {
        mCreateDefaultInstance = createDefaultInstance ;
        mInit = OnInit() ;
        if ( !mInit )
        {
            Destroy() ;
        }
        return mInit ;
    }

    public void Destroy()
    {
        mInit = false ;
        OnDestroy() ;
    }

    protected virtual bool OnInit()
    {
        return false ;
    }

    protected virtual void OnDestroy()
    {
        mPath = string.Empty ;
    }
}
