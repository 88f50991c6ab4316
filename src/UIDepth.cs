/*
 * Sets draw order once at Start. UI objects get a Canvas, added if missing, that overrides sorting
 * with order; otherwise every child renderer gets that sortingOrder.
 */
using UnityEngine;


public class UIDepth : MonoBehaviour
{

	public int order;
	public bool isUI = true;

	void Start()
	{
		if (isUI)
		{
			Canvas canvas = GetComponent<Canvas>();
			if (canvas == null)
			{
				canvas = this.gameObject.AddComponent<Canvas>();
			}
			canvas.overrideSorting = true;
			canvas.sortingOrder = order;
		}
		else
		{
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			foreach(var r in renderers)
			{
				r.sortingOrder = order;
			}
		}
	}
}
