using System.Collections.Generic;

/// <summary>
/// 局内数据: counts and score of the run being played.
/// </summary>
public class GameData : SingletonNoMono<GameData>
{
    public int KillMasterNum { get; set; }
    public int BattleSpaceKillMasterNum { get; set; }
    public int AddingScore { get; set; }

    /// <summary>
    /// 本帧时间, paused with the game.
    /// </summary>
    public float DeltaTime
    {
        get { return TimeManager.deltaTime; }
    }

    /// <summary>
    /// 拾取道具: one more of the prop, kept in the player's data.
    /// </summary>
    public void AddProp(int itemId)
    {
        DataCenter.Instance.PlayerData.AllAdd(itemId, 1);
    }
}
