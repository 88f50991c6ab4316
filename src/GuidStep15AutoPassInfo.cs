using UnityEngine;
using UnityEngine.UI;

public class GuidStep15AutoPassInfo :GuideBase
{
    public GuidStep15AutoPassInfo()
    {
        this.GroupID = 4;
        this.GuideID = 15;
        this.NextGuideID = 16;
    }

    public override void Start()
    {
        base.Start();

        // Highlights no button: the panel reports step 15 at once.
        this.ShowPanel<GuidePanel>().StartStep15();



    }

    public override void Finished()
    {
        base.Finished();


    }
}
