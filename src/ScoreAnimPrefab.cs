/*
 * Drives a floating score label. PlayScoreAnimStart shows GameData's AddingScore and plays the
 * Animation on the same object. PlayScoreAnimEnd passes a UI score entry to PropManager, and
 * DestroyScoreAnimPrefab removes the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreAnimPrefab : MonoBehaviour 
{

	private Text ScoreAnimTxt;
    private Animation ScoreAnim;
	void Awake()
	{
		ScoreAnimTxt = this.transform.GetComponent<Text>();
        // Cleared so nothing shows before the first play.
        ScoreAnimTxt.text = string.Empty;
        ScoreAnim = ScoreAnimTxt.GetComponent<Animation>();
	}
	

	void OnDestroy()
	{
        if (ScoreAnim != null && ScoreAnimTxt != null)
        {
            ScoreAnimTxt.text = string.Empty;
            ScoreAnim.Stop();
        }
	}

    public void PlayScoreAnimStart()
    {
        if (ScoreAnim != null && ScoreAnimTxt != null)
        {
			ScoreAnimTxt.text = GameData.Instance.AddingScore.ToString();
            ScoreAnim.Play();
        }
    }

    public void PlayScoreAnimEnd()
    {
		DLPropTotalInfo info = new DLPropTotalInfo(UseInScope.UIScope, DLGameInfo.UIScore, 0, 0, 0);
		MonoSingleton<PropManager>.Instance.PropDetailItem(info);
    }
    public void DestroyScoreAnimPrefab()
    {
        GameObject.Destroy(this.gameObject);
    }
}
