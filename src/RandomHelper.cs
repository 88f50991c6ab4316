/// <summary>
/// 随机数
/// </summary>
public static class RandomHelper
{
    /// <summary>
    /// A value in [0, max).
    /// </summary>
    public static int GetRandom(int max)
    {
        return GetRandom(0, max);
    }

    /// <summary>
    /// A value in [min, max).
    /// </summary>
    public static int GetRandom(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }
}
