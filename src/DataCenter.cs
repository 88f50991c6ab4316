/// <summary>
/// 数据中心: the player's data, loaded from its save on first use, and the pass and role progress.
/// </summary>
public class DataCenter : SingletonNoMono<DataCenter>
{
    private PlayerData mPlayerData;

    public PlayerData PlayerData
    {
        get
        {
            if (mPlayerData == null)
                mPlayerData = PlayerData.Load();
            return mPlayerData;
        }
    }

    public PassDataHandle PassData { get; set; }
    public RoleDataHandle RoleDataHandle { get; set; }

    public DataCenter()
    {
        PassData = new PassDataHandle();
        RoleDataHandle = new RoleDataHandle();
    }
}
