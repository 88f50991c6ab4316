/*
 * Declares a box type that adds nothing to UIBoxBase's behaviour.
 */
using UnityEngine;

public class UipBlock : UIBoxBase
{
}
