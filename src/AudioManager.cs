using UnityEngine;

/// <summary>
/// 音效管理. Sound is a device the game's stand-in engine does not play: the request is logged.
/// </summary>
public class AudioManager : SingletonNoMono<AudioManager>
{
    public void PlayAudio(string audioName, Transform parent, bool loop, bool is2D, EnumDataDef.AudioType type, float delay)
    {
        Logger.Log("PlayAudio " + audioName + " (" + type + ")");
    }
}
