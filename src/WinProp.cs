/*
 * Empty MonoBehaviour component that, unlike the other props, does not derive from PropsBase.
 */
using UnityEngine;

public class WinProp : MonoBehaviour
{
}
