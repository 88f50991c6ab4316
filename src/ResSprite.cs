/*
 * Holds one Sprite loaded from Resources by path. Create returns null when the path is empty or no
 * sprite is found, and Destroy clears the reference and path.
 */
using UnityEngine;
public class ResSprite : ResObject {
    private Sprite mSprite;

    #region Accessor Methods
    public Sprite pSprite
    {
        get{ return mSprite ; }
        set{ mSprite = value ; }
    }
    #endregion Accessor Methods

    public static ResSprite Create( string path )
    {
        ResSprite spr = new ResSprite() ;
        spr.pPath = path ;
        if ( spr.Init() )
        {
            return spr ;
        }
        return null ;
    }

    protected override bool OnInit()
    {
        bool bFlag = base.OnInit() ;
        if ( !string.IsNullOrEmpty( mPath ) )
        {
            mSprite = UnityEngine.Resources.Load<UnityEngine.Sprite>(mPath) ;

            // The base OnInit returns false, so success here means only that a sprite was found.
            if ( null != mSprite )
            {
                bFlag = true ;
            }
        }

        return bFlag ;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy () ;
        mSprite = null ;
    }
}
