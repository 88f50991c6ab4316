/// <summary>
/// 移动的怪物行为逻辑
/// </summary>
public class DLML_Move : DLMonsterLogic
{
}
