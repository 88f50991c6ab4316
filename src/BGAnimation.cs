/*
 * Scrolls each child of this object every frame by moveDeltaPos, plus a per-child random leftward
 * speed when isRandomSpeed is set, and wraps children past x = -9 to the right.
 */
using UnityEngine;

public class BGAnimation : MonoBehaviour {

	public Vector3 moveDeltaPos = Vector3.zero;
	public bool isRandomSpeed = false;
	Vector3[] randomPos;

	// Use this for initialization
	void Start () {
		randomPos = new Vector3[transform.childCount];
		for (int ii=0; ii<randomPos.Length; ii++)
		{
			if(isRandomSpeed)
				randomPos[ii] = new Vector3(Random.Range(-0.05f,-0.025f),0,0);
			else
				randomPos[ii] = Vector3.zero;
	    }
	}
	
	// Update is called once per frame
	void Update () {
	    for (int ii=0; ii<transform.childCount; ii++)
        {
			transform.GetChild(ii).localPosition += (moveDeltaPos + randomPos[ii])*Time.deltaTime;
			if(transform.GetChild(ii).localPosition.x < -9.0f)
			{
                // For example, a child at x -9.1 moves to 11.38.
                transform.GetChild(ii).localPosition += new Vector3(20.48f, 0 , 0);
            }
		}
	}
}
