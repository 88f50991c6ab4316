using UnityEngine;

/// <summary>
/// 游戏时钟: the pause-aware clock the tweens read, and the game pause used by panels and the guide.
/// Pausing stops scaled time; unscaled time goes on.
/// </summary>
public class TimeManager : SingletonNoMono<TimeManager>
{
    private bool mIsPause;
    private float mTimeScale = 1f;

    public static float time { get { return Time.time; } }
    public static float unscaledTime { get { return Time.unscaledTime; } }
    public static float deltaTime { get { return Time.deltaTime; } }
    public static float unscaledDeltaTime { get { return Time.unscaledDeltaTime; } }

    public bool pIsPause
    {
        get { return mIsPause; }
    }

    public void GamePause()
    {
        if (mIsPause)
            return;
        mIsPause = true;
        mTimeScale = Time.timeScale;
        Time.timeScale = 0f;
    }

    public void GameResume()
    {
        if (!mIsPause)
            return;
        mIsPause = false;
        Time.timeScale = mTimeScale;
    }
}
