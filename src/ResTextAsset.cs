/*
 * Holds one TextAsset loaded from Resources by path and exposed as pText. Create returns null when
 * nothing loads, and Destroy clears the reference and path.
 */
using UnityEngine;
public class ResTextAsset : ResObject 
{
    TextAsset mTextAsset;

    /// <summary>
    /// Nothing to set here, because ResObject's constructor already marks the object uninitialised.
    /// </summary>
    public ResTextAsset()
    {
    }

    #region Accessor Methods
    public TextAsset pText
    {
        get{ return mTextAsset ; }
        set{ mTextAsset = value ; }
    }
    #endregion Accessor Methods

    public static ResTextAsset Create( string path )
    {
        ResTextAsset textAsset = new ResTextAsset() ;
        textAsset.pPath = path ;
        if ( textAsset.Init() )
        {
            return textAsset ;
        }
        return null ;
    }

    protected override bool OnInit()
    {
        bool bFlag = base.OnInit() ;
        if ( !string.IsNullOrEmpty( mPath ) )
        {
            mTextAsset = Resources.Load<TextAsset>(mPath) ;
            // Success rests on this load alone, since the base OnInit returns false.
            if ( null != mTextAsset )
            {
                bFlag = true ;
            }
        }

        return bFlag ;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy () ;
        mTextAsset = null ;
    }
}
