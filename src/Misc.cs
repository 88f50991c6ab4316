/// <summary>
/// 杂项数学
/// </summary>
public static class Misc
{
    public static float Abs(float value)
    {
        return value < 0f ? -value : value;
    }
}
