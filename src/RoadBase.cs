using UnityEngine;

/// <summary>
/// 道路基类
/// </summary>
public class RoadBase : MonoBehaviour
{
}
