/*
 * Static front door for loading assets. Each Load method passes the path to the matching Res
 * wrapper's Create, which returns null when nothing loads. The caller owns the returned wrapper
 * and must call Destroy on it.
 */
using UnityEngine;
public class ObjectLoader
{
    public static ResGameObject LoadGameObject( string objPath, bool createDefaultInstance = true )
    {
        return ResGameObject.Create( objPath, createDefaultInstance ) ;
    }

    public static ResTexture2D LoadTexture2D( string objPath )
    {
        return ResTexture2D.Create( objPath ) ;
    }

    public static ResMaterial LoadMaterial( string objPath )
    {
        return ResMaterial.Create( objPath ) ;
    }

    public static ResTextAsset LoadTextAsset( string objPath )
    {
        return ResTextAsset.Create( objPath ) ;
    }

    public static ResSprite LoadSprite( string objPath )
    {
        return ResSprite.Create( objPath ) ;
    }

    public static ResScriptableObject LoadScriptableObject( string objPath )
    {
        return ResScriptableObject.Create( objPath ) ;
    }

    public static Sprite GetSpriteBySpriteHolder( string objPath )
    {
        var resScrptableObj = LoadScriptableObject( objPath ) ;
        if ( null != resScrptableObj )
        {
            // The wrapper is destroyed before returning, which only drops its references, so the
            // sprite itself is still returned. Null comes back when loading fails or the asset is
            // not a SpriteHolder.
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
