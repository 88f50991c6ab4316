using UnityEngine;

/// <summary>
/// 音效管理. Sound is a device the game's stand-in engine does not play: the request is logged and the last
/// clip kept.
/// </summary>
public class AudioManager : SingletonNoMono<AudioManager>
{
    public string pLastAudio { get; private set; }

    public void PlayAudio(string audioName, Transform parent, bool loop, bool is2D, EnumDataDef.AudioType type, float delay)
    {
        pLastAudio = audioName;
        Logger.Log("PlayAudio " + audioName + " (" + type + ")");
    }
}
