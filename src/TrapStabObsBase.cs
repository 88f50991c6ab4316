/*
 * Abstract, memberless layer between ObstacleBase and the static and dynamic trap obstacles.
 */
using UnityEngine;

public abstract class TrapStabObsBase : ObstacleBase
{

}
