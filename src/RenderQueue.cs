/// <summary>
/// 渲染层级
/// </summary>
public static class RenderQueue
{
    public const int BG = 0;
}
