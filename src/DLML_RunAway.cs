/*
 * Declares an empty subclass that inherits all its behavior from DLML_Move.
 */
using UnityEngine;

public class DLML_RunAway : DLML_Move
{

}
