/// <summary>
/// Plays a named video. Two overloads add a delay and a finish callback, and one of them passes a
/// caller object back to that callback.
/// </summary>
public interface VideoInterface
{
	void PlayVideo(string vStrVideoName);
	void PlayVideo(string vStrVideoName, System.Action vPlayFinishCallBack, float vDelayTime);
	void PlayVideo(string vStrVideoName, System.Action<object> vPlayFinishCallBack, object vCallBackParmar, float vDelayTime);
}
