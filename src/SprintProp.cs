/*
 * Sprint prop type that adds nothing to the PropsBase behavior it inherits.
 */
using UnityEngine;

public class SprintProp : PropsBase
{
}
