using UnityEngine;
public class ObjectLoader
{
    /// <summary>
    /// Loads the prefab at objPath under Resources and, by default, one instance of it; returns
    /// null when the path is empty or nothing loads there. The caller owns the result and must call
    /// Destroy.
    /// </summary>
    public static ResGameObject LoadGameObject( string objPath, bool createDefaultInstance = true )
    {
        var go = ResGameObject.Create( objPath, createDefaultInstance ) ;
        return go ;
    }

    public static ResTexture2D LoadTexture2D( string objPath )
    {
        var tex2d = ResTexture2D.Create( objPath ) ;
        return tex2d ;
    }

    public static ResMaterial LoadMaterial( string objPath )
    {
        var mat = ResMaterial.Create( objPath ) ;
        return mat ;
    }

    public static ResTextAsset LoadTextAsset( string objPath )
    {
        var resTextAsset = ResTextAsset.Create( objPath ) ;
        return resTextAsset ;
    }

    public static ResSprite LoadSprite( string objPath )
    {
        var resSprite = ResSprite.Create( objPath ) ;
        return resSprite ;
    }

    public static ResScriptableObject LoadScriptableObject( string objPath )
    {
        var resScrptableObj = ResScriptableObject.Create( objPath ) ;
        return resScrptableObj ;
    }

    /// <summary>
    /// Reads the sprite out of a SpriteHolder asset and releases the wrapper before returning, so
    /// the caller gets the sprite alone. Returns null if the asset is missing or is not a
    /// SpriteHolder.
    /// </summary>
    public static Sprite GetSpriteBySpriteHolder( string objPath )
    {
        var resScrptableObj = LoadScriptableObject( objPath ) ;
        if ( null != resScrptableObj )
        {
            var sh = resScrptableObj.GetScriptableObject<SpriteHolder>() ;
            if ( null != sh )
            {
                resScrptableObj.Destroy();
                return sh.pSprite ;
            }
            resScrptableObj.Destroy();
        }
        return null ;
    }
}
