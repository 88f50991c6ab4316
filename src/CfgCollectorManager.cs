/// <summary>
/// 配置表管理: holds the config readers; LoadCfg creates and loads them all.
/// </summary>
public class CfgCollectorManager : SingletonNoMono<CfgCollectorManager>
{
    public ItemCfgReader pItemCfgReader { get; private set; }
    public MaterialCfgReader pMaterialCfgReader { get; private set; }
    public RoadCfgReader pRoadCfgReader { get; private set; }
    public SceneryCfgReader pSceneryCfgReader { get; private set; }
    public EnvironmentBackgroundCfgReader pEnvironmentBackgroundCfgReader { get; private set; }
    public BossLogicCfgReader<BL_StandData> pBossLogicStandCfgReader { get; private set; }
    public BossLogicCfgReader<BL_EnterData> pBossLogicEnterCfgReader { get; private set; }

    /// <summary>
    /// Each call builds fresh readers and loads them one by one, replacing every property;
    /// GameInterface.Start calls it after SystemConfig.LoadConfig.
    /// </summary>
    public void LoadCfg()
    {
        pItemCfgReader = Load(new ItemCfgReader());
        pMaterialCfgReader = Load(new MaterialCfgReader());
        pRoadCfgReader = Load(new RoadCfgReader());
        pSceneryCfgReader = Load(new SceneryCfgReader());
        pEnvironmentBackgroundCfgReader = Load(new EnvironmentBackgroundCfgReader());
        // The two boss logic readers share one generic class and differ only in record type and
        // JSON path.
        pBossLogicStandCfgReader = Load(new BossLogicCfgReader<BL_StandData>("Data/Json/BossLogic/BL_Stand.json"));
        pBossLogicEnterCfgReader = Load(new BossLogicCfgReader<BL_EnterData>("Data/Json/BossLogic/BL_Enter.json"));
    }

    /// <summary>
    /// Loads the reader in place and returns that same object, keeping its concrete type so each
    /// property is assigned without a cast.
    /// </summary>
    private static T Load<T>(T reader) where T : CfgCollector
    {
        reader.LoadCfg();
        return reader;
    }
}
