/*
 * Plays a video full screen through Unity's Handheld API, with a black background, fill scaling
 * and cancel-on-input, from a singleton component. The callback overloads start a coroutine on
 * this component that waits a fixed number of seconds and then calls back, whether or not the
 * movie has ended.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class VideoTool : MonoSingleton<VideoTool> , VideoInterface {
	
    public void PlayVideo(string vStrVideoName)
	{
		// Calls the non-coroutine overload, so there is no callback and no wait.
		_BasePlayIphone(vStrVideoName);
	}
	public void PlayVideo(string vStrVideoName , Action vPlayFinishCallBack , float vDelayTime)
	{
		StartCoroutine(_BasePlayIphone(vStrVideoName , vPlayFinishCallBack , vDelayTime));
	}
	public void PlayVideo(string vStrVideoName , Action<object> vPlayFinishCallBack , object vCallBackParmar , float vDelayTime)
	{
		StartCoroutine(_BasePlayIphone(vStrVideoName , vPlayFinishCallBack , vCallBackParmar , vDelayTime));
	}
	void _BasePlayIphone(string vStrVideoName)
	{
		Handheld.PlayFullScreenMovie (vStrVideoName, Color.black, FullScreenMovieControlMode.CancelOnInput,FullScreenMovieScalingMode.Fill);
	}
	IEnumerator _BasePlayIphone(string vStrVideoName , Action vPlayFinishCallBack , float vTime)
	{
		Handheld.PlayFullScreenMovie (vStrVideoName, Color.black, FullScreenMovieControlMode.CancelOnInput,FullScreenMovieScalingMode.Fill);
		// WaitForSeconds counts scaled time, so the wait stretches or shrinks with Time.timeScale.
		yield return new WaitForSeconds(vTime);
		vPlayFinishCallBack ();
	}
	IEnumerator _BasePlayIphone(string vStrVideoName , Action<object> vPlayFinishCallBack , object vCallBackParmar , float vTime)
	{
		Handheld.PlayFullScreenMovie (vStrVideoName, Color.black, FullScreenMovieControlMode.CancelOnInput,FullScreenMovieScalingMode.Fill);
		yield return new WaitForSeconds(vTime);
		vPlayFinishCallBack (vCallBackParmar);
	}
}
