/*
 * Tutorial step 12 in group 0, leading to 13. Start shows the GuidePanel on the grow button and
 * sets its click handler. The first click ends the panel step and clears the handler, and Finished
 * hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GuidStep12GrowCharacter : GuideBase
{
    private UIButton GrowBtn;

    public GuidStep12GrowCharacter(UIButton GrowBtn)
    {
        GroupID   = 0;
        GuideID   = 12;
        NextGuideID = 13;
        this.GrowBtn = GrowBtn;
    }

    public override void Start()
    {
        base.Start();

        this.ShowPanel<GuidePanel>().StartStep12(GrowBtn.gameObject);
        EventTriggerListener.Get(GrowBtn.gameObject).onClick = OnGrowFinished;
    }

    private void OnGrowFinished(GameObject go)
    {
        this.GetPanel<GuidePanel>().EndStep12(GrowBtn.gameObject);

        // Setting onClick to null makes the handler fire once; it also drops any other handler
        // assigned to this button.
        EventTriggerListener.Get(GrowBtn.gameObject).onClick = null;
    }

    public override void Finished()
    {
        base.Finished();

        HidePanel<GuidePanel>();
    }
}
