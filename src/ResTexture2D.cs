/*
 * Holds one Texture2D loaded from Resources by path. Create returns null when the path is empty or
 * nothing is found, and Destroy clears the texture and path.
 */
using UnityEngine;
public class ResTexture2D : ResObject
{
    Texture2D mTexture;

    #region Accessor Methods
    public Texture2D pTexture
    {
        get{ return mTexture ; }
        set{ mTexture = value ; }
    }
    #endregion Accessor Methods

    public static ResTexture2D Create( string path )
    {
        ResTexture2D tex2D = new ResTexture2D() ;
        tex2D.pPath = path ;
        if ( tex2D.Init() )
        {
            return tex2D ;
        }
        return null ;
    }

    protected override bool OnInit()
    {
        bool bFlag = base.OnInit() ;
        if ( !string.IsNullOrEmpty( mPath ) )
        {
            mTexture = Resources.Load<Texture2D>(mPath);
            // The base OnInit returns false, so only a found texture makes Create succeed.
            if ( null != mTexture )
            {
                bFlag = true ;
            }
        }
        return bFlag ;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        mTexture = null ;
    }
}
