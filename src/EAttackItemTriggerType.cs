/*
 * Two trigger types for attack items, numbered 0 and 1.
 */
using UnityEngine;

public enum EAttackItemTriggerType
{
	TriggerMove = 0,
	Automatic = 1,
}
