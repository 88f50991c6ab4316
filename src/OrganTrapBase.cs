using UnityEngine;

/// <summary>
/// 机关陷阱基类
/// </summary>
public class OrganTrapBase : MonoBehaviour
{
}
