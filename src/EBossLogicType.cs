/*
 * Five boss logic states, numbered 1000 through 1004 in order.
 */
using UnityEngine;

public enum EBossLogicType
{
	Stand = 1000,
	Taunt,
	Attack,
	Dead,
	Enter,
}
