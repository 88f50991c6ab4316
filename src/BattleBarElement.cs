/*
 * Shows the number of kills read from GameData as orange rich text in the child "ScoreTxt" text.
 * The number is refreshed only when a caller polls UpdateShowInfo. ShowInfo stores a max score,
 * hides the flag and redraws the cached count.
 */
using UnityEngine;

public class BattleBarElement:UIImage{

	Transform GameInfoOne;
	UnityEngine.UI.Text GameText;
	UIImageDot GameFlag;
	Transform GameTextInfo;
	bool GameHookFlag;
	int targetMaxScore;

	int xcurScore=0;
	int xScore;
	protected override void OnCreate ()
	{
		base.OnCreate ();
		GameTextInfo = transform.Find("ScoreTxt");
		GameText = GameTextInfo.GetComponent<UnityEngine.UI.Text>();
		GameFlag = GetElement<UIImageDot>("Flag");
		GameInfoOne = transform.Find("GameInfo1");
	}
    public void ShowInfo(int LevelMode, int MaxScore = 0)
    {
        targetMaxScore = MaxScore;
        GameFlag.gameObject.SetActive(false);
        TextInfoRefresh();
    }
    public void UpdateShowInfo()
    {
        xScore = GameData.Instance.BattleSpaceKillMasterNum;
        // This skips only while both the new and the cached counts are zero. Any nonzero count
        // redraws on every call, even when it has not changed.
        if (xScore == xcurScore && xScore == 0)
        {
            return;
        }
        else
        {
            xcurScore = xScore;
            TextInfoRefresh();
        }
    }


    void TextInfoRefresh()
    {
        // For example, a count of 3 becomes "<color=orange>3</color>".
        GameText.text = "<color=orange>"+xcurScore+"</color>";

    }
}
