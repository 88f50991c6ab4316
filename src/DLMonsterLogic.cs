/// <summary>
/// 怪物行为逻辑基类 (EMonsterBehaviour)
/// </summary>
public class DLMonsterLogic : LogicBase
{
}
