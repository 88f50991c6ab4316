/*
 * Holds item and road prefab lists set in the inspector and returns a new instance of the first
 * prefab whose name matches, or null if none matches.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Prefabs预设集合
/// </summary>
[ExecuteInEditMode]
public class PrefabsCollection : MonoBehaviour
{

    public bool refreshRoadPrefabs = false;
    public bool refreshItemPrefabs = false;
    [SerializeField] public List<Transform> itemPrefabs = new List<Transform>();
    [SerializeField] public List<Transform> roadprefabs = new List<Transform>();
    public Transform getItemTransformByName(string name)
    {
        for (int i = 0; i < itemPrefabs.Count; i++)
        {
            // If reading an entry throws, its index is logged and the search moves on to the next
            // entry.
            try
            {
                if (itemPrefabs[i].name == name)
                {
                    return GameObject.Instantiate(itemPrefabs[i]);
                }
            }
            catch
            {
                Logger.Error("error in  " + i);
            }
        }
        return null;
    }

    public Transform getRoadTransformByName(string name)
    {
        // Unlike the item search, an exception thrown here is not caught.
        for (int i = 0; i < roadprefabs.Count; i++)
        {
            if (roadprefabs[i].name == name)
            {
                return GameObject.Instantiate(roadprefabs[i]);
            }
        }
        return null;
    }
}
