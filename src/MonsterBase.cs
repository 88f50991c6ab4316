using UnityEngine;

/// <summary>
/// 怪物基类
/// </summary>
public class MonsterBase : MonoBehaviour
{
}
