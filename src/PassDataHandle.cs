using System.Collections.Generic;

/// <summary>
/// 关卡进度: the pass being played, the last pass unlocked, and each chapter's progress.
/// </summary>
public class PassDataHandle
{
    public int curGamePass { get; set; }
    public int curUnlockPass { get; set; }
    public List<int> PassInfo { get; set; }

    public PassDataHandle()
    {
        PassInfo = new List<int> { 0, 0 };
    }
}
