/*
 * Shows frames per second in a Text, averaging timeScale/deltaTime over each half second and
 * printing the result with two decimals.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFps : MonoBehaviour {
	
	public Text guiText;
	
	private float updateInterval = 0.5f;
	
	private float accum = 0f;
	private float frames = 0f;
	private float timeleft = 0f;
	
	void Start()
	{
		if( !guiText )
		{
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if(timeleft <= 0)
		{
			// For example, 30 frames whose rates sum to 1800 display 60.00.
			guiText.text = "" + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0f;
			frames = 0f;
		}
	}
}
