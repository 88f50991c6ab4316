/*
 * Declares an empty subclass that inherits all its behavior from OrganTrapBase.
 */
using UnityEngine;

public class RollingTrap : OrganTrapBase
{
}
