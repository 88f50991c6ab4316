/*
 * An empty component flagged to run in edit mode; it holds no state.
 */
using UnityEngine;
[ExecuteInEditMode]
public class AddRoadPrefabToPool : MonoBehaviour
{
}
