/*
 * Declares an empty subclass that inherits all its behavior from MonsterBase.
 */
using UnityEngine;

public class StandMonster : MonsterBase
{
}
