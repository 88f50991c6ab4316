// Stand-in of the iTween asset's path component (not the real iTween): holds a named list of nodes, nothing more.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();
}
