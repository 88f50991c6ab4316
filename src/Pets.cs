/// <summary>
/// Declares monster state ids and behaviour kinds. The 2D and 3D logic enums put Move and
/// TriggerMove in opposite order, so their numbers differ.
/// </summary>
public enum EMonsterState
{
	Stand = 1000,
	Taunt = 1001,
	Attack = 1002,
	Dead = 1003,
	Enter = 1004,
	Run = 5001,
}

public enum EMONSTER2D_LOGIC
{
	None,
	Noob,
	Move,
	TriggerMove,
}

public enum EMONSTER3D_LOGIC
{
	None,
	Noob,
	TriggerMove,
	Move,
}

public enum EMonsterBehaviour
{
	Stand,
	RunAway,
	DropObstacle,
}
