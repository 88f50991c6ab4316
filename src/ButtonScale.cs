/*
 * Gives an Image a press effect: each pointer-down restarts a scale tween that grows the object
 * from 0.9 to 1.1 over 0.3 seconds, unaffected by time scale.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using UGUI;

[RequireComponent(typeof (UITweenScale))]
[RequireComponent(typeof (Image))]
public class ButtonScale : MonoBehaviour
{

	Image img;
	UITweenScale tweenScale;
	PlayTween playtween;
	void Awake()
	{
		img = GetComponent(typeof(Image)) as Image;
		tweenScale = GetComponent(typeof(UITweenScale)) as UITweenScale;
		tweenScale.from = new Vector3(0.9f,0.9f,0);
		tweenScale.to = new Vector3(1.1f,1.1f,0);
		tweenScale.duration = 0.3f;
		tweenScale.ignoreTimeScale = true;
		// Assigning with = replaces any earlier onDown handler on this GameObject instead of
		// adding another.
		EventTriggerListener.Get(gameObject).onDown = OnButtonDown;
	}

	void OnButtonDown(GameObject go)
	{
		tweenScale.ResetToBeginning();
		tweenScale.PlayForward();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
