using UnityEngine;

/// <summary>
/// 精灵容器: an asset holding one sprite, read through ObjectLoader.GetSpriteBySpriteHolder.
/// </summary>
public class SpriteHolder : ScriptableObject
{
    public Sprite mSprite;

    public Sprite pSprite
    {
        get { return mSprite; }
    }
}
