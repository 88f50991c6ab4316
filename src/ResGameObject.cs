/*
 * Wraps one prefab loaded from Resources and, unless told otherwise, one live instance of it.
 * Create returns null when the prefab is missing. Destroy removes the instance and drops the
 * prefab.
 */
using UnityEngine;
public class ResGameObject : ResObject
{
    private GameObject mPrefab ;
    private GameObject mGameObject ;
    
    public GameObject pPrefab
    {
        get{ return mPrefab ; }
        set{ mPrefab = value ; }
    }

    public GameObject pGameObject
    {
        get{ return mGameObject ; }
        set{ mGameObject = value ; }
    }
    
    public static ResGameObject Create( string path, bool createDefaultInstance = true )
    {
        ResGameObject resGameObj = new ResGameObject() ;
        resGameObj.pPath = path ;
        if ( resGameObj.Init( createDefaultInstance ) )
        {
            return resGameObj ;
        }
        return null ;
    }

    protected override bool OnInit()
    {
        bool bFlag = base.OnInit() ;
        if ( !string.IsNullOrEmpty( mPath ) )
        {
            mPrefab = Resources.Load<GameObject>(mPath) ;
            if ( null != mPrefab )
            {
                if ( mCreateDefaultInstance )
                {
                    mGameObject = GameObject.Instantiate(mPrefab) ;
                    // Instantiate appends "(Clone)", so renaming keeps the instance's name equal
                    // to the prefab's.
                    mGameObject.name = mPrefab.name ;
                }
                // Success depends only on the prefab loading. With createDefaultInstance false,
                // pGameObject stays null yet Create still returns the wrapper.
                bFlag = true ;
            }
        }
        return bFlag ;
    }

    //if load a prefab ,you can release gameobject instance,
    public void ReleaseGameObject()
    {
        // Destroys only the instance and leaves pPrefab loaded. A second call finds null and just
        // clears the field.
        if ( null != mGameObject )
        {
            GameObject.Destroy( mGameObject ) ;
        }
        mGameObject = null ;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy () ;
        ReleaseGameObject();
        mPrefab = null ;
    }
}
