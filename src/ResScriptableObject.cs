/*
 * Holds one ScriptableObject loaded from Resources by path. Create returns null if nothing loads,
 * and callers read the asset untyped or through GetScriptableObject.
 */
using UnityEngine;
public class ResScriptableObject : ResObject 
{
    private ScriptableObject mScriptableObject;

    #region Accessor Methods
    public ScriptableObject pScriptableObject
    {
        get{ return mScriptableObject ; }
        set{ mScriptableObject = value ; }
    }
    #endregion Accessor Methods

    public T GetScriptableObject<T>() where T : ScriptableObject
    {
        // Uses an as-cast, so an asset of a different ScriptableObject type yields null rather
        // than throwing.
        return mScriptableObject as T ;
    }

    public static ResScriptableObject Create( string path )
    {
        ResScriptableObject scriptableObj = new ResScriptableObject() ;
        scriptableObj.pPath = path ;
        if ( scriptableObj.Init() )
        {
            return scriptableObj ;
        }
        return null ;
    }

    protected override bool OnInit()
    {
        bool bFlag = base.OnInit() ;
        if ( !string.IsNullOrEmpty( mPath ) )
        {
            // Loading as the base ScriptableObject type accepts any derived asset at the path, and
            // narrowing is left to GetScriptableObject.
            mScriptableObject = Resources.Load<ScriptableObject>(mPath) ;
            if ( null != mScriptableObject )
            {
                bFlag = true ;
            }
        }

        return bFlag ;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy () ;
        mScriptableObject = null ;
    }
}
