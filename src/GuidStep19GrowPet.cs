/*
 * Tutorial step 19 in group 0, leading to 20. Start shows the GuidePanel on the food element, a
 * UIElement rather than a UIButton, and Finished hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidStep19GrowPet : GuideBase
{
    private UIElement FoodBtn;
    public GuidStep19GrowPet(UIElement FoodBtn)
    {
        GroupID = 0;
        this.GuideID = 19;
        this.NextGuideID = 20;
        this.FoodBtn = FoodBtn;
    }

    public override void Start()
    {
        base.Start();

        this.ShowPanel<GuidePanel>().StartStep19(FoodBtn.gameObject);

 
    }


    public override void Finished()
    {
        base.Finished();

        HidePanel<GuidePanel>();
    }
}
