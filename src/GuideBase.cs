/// <summary>
/// 引导步骤基类: GuideManager starts a step, updates it each frame and finishes it when its panel reports it done.
/// NextGuideID is the step that follows; IsEndNut marks the last step of its group.
/// </summary>
public class GuideBase : IGuide
{
    protected Timer mTimer;
    private bool mIsRunning;

    public int GuideID { get; set; }
    public int GroupID { get; set; }
    public int NextGuideID { get; set; }
    public bool IsEndNut { get; set; }

    public bool Running()
    {
        return mIsRunning;
    }

    public virtual void Start()
    {
        mIsRunning = true;
    }

    public void Update(float deltaTime)
    {
        OnUpdate(deltaTime);
    }

    protected virtual void OnUpdate(float deltaTime)
    {
    }

    public virtual void Finished()
    {
        mIsRunning = false;
    }

    /// <summary>
    /// Opens the page T of the current game state and returns it.
    /// </summary>
    protected T ShowPanel<T>() where T : UIBoxBase
    {
        T panel = GetPanel<T>();
        panel.Show();
        return panel;
    }

    protected T GetPanel<T>() where T : UIBoxBase
    {
        return GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<T>(null);
    }

    protected void HidePanel<T>() where T : UIBoxBase
    {
        GetPanel<T>().Hide();
    }
}
