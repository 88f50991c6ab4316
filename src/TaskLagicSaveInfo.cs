/// <summary>
/// Plain integer counters for a run: kills, jumps, power-up uses, obstacles, bounces and star
/// counts, plus an end point.
/// </summary>
public class TaskLagicSaveInfo
{
    public int pEndPoint;

    public int KillMasterNum;
    public int SingleJumprNum;
    public int MultJumprNum;
    public int MagnetUseNum;
    public int HugeUseNum;
    public int FlyUseNum;
    public int KillObstacle;
    public int BoundCount;
    public int GoldStarNum;
    public int SilverStarNum;
    public int CopperStarNum;
}
