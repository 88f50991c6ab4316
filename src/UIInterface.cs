/*
 * Holds two Inspector-set values, mUIType and mIsAwaysOnTop, for other code to read.
 */
using UnityEngine;

public class UIInterface : MonoBehaviour
{
    [SerializeField] public EnumDataDef.EUI_TYPE mUIType;
    [SerializeField] public bool mIsAwaysOnTop;
}
