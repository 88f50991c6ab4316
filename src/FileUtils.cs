using System.IO;

/// <summary>
/// 文件读取
/// </summary>
public static class FileUtils
{
    /// <summary>
    /// The whole text of the file at an absolute path, or null when there is none.
    /// </summary>
    public static string LoadFile(string path)
    {
        return File.Exists(path) ? File.ReadAllText(path) : null;
    }
}
