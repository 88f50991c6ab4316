/*
 * Abstract, memberless subclass of TrapStabObsBase, the stationary counterpart to
 * DynamicTrapObstacle.
 */
using UnityEngine;

public abstract class StaticTrapObstacle : TrapStabObsBase
{

}
