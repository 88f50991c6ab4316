/*
 * Declares an empty subclass that inherits all its behavior from DLMonsterLogic.
 */
using UnityEngine;

public class DLML_Stand : DLMonsterLogic
{

}
