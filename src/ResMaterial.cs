/*
 * Holds one Material loaded from Resources by path. Create returns null when the path is empty or
 * nothing is found, and Destroy clears both the reference and the path.
 */
using UnityEngine;
public class ResMaterial : ResObject 
{
    private Material mMaterial;

    #region Accessor Methods
    public Material pMaterial
    {
        get{ return mMaterial ; }
        set{ mMaterial = value ; }
    }
    #endregion Accessor Methods

    public static ResMaterial Create( string path )
    {
        ResMaterial mat = new ResMaterial() ;
        mat.pPath = path ;
        if ( mat.Init() )
        {
            return mat ;
        }
        return null ;
    }

    protected override bool OnInit()
    {
        bool bFlag = base.OnInit() ;
        if ( !string.IsNullOrEmpty( mPath ) )
        {
            mMaterial = Resources.Load<Material>(mPath) ;
            // The base OnInit returns false, so success rests only on this load result.
            if ( null != mMaterial )
            {
                bFlag = true ;
            }
        }

        return bFlag ;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy () ;
        mMaterial = null ;
    }
}
