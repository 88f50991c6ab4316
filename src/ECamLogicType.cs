/*
 * Camera logic types: None is 0, Static 1, the rest follow.
 */
using UnityEngine;

#region basic struct
public enum ECamLogicType
{
    None = 0,
    Static = 1,
    Normal,
    DivingBoard,
    SuperRun,
    Fly,
    Openning,
}
#endregion
