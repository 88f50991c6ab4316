using System.Collections.Generic;
using LitJson;

/// <summary>
/// Boss逻辑表: reads one boss logic's JSON list (BossLogicDataBase records with their own fields) and looks rows up by id.
/// </summary>
public class BossLogicCfgReader<T> : CfgCollector where T : BossLogicDataBase
{
    private string mPath;
    private List<T> mCfgList = new List<T>();

    public BossLogicCfgReader(string path)
    {
        mPath = path;
    }

    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();
        ResTextAsset asset = ObjectLoader.LoadTextAsset(mPath);
        if (asset != null)
        {
            mCfgList = JsonMapper.ToObject<List<T>>(asset.pText.text);
            asset.Destroy();
        }
        else
        {
            Logger.Error("Boss Logic Load Failed!!!! path=" + mPath);
        }
    }

    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();
        mCfgList.Clear();
    }

    /// <summary>
    /// 根据编号获取数据, null when there is none.
    /// </summary>
    public T GetData(int id)
    {
        return mCfgList.Find(data => data.id == id);
    }
}
