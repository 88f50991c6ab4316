using UnityEngine;

public class ItemGroup : MonoBehaviour {

    /// <summary>
    /// Defaults to 0 unless set on the component.
    /// </summary>
    public int itemID = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
