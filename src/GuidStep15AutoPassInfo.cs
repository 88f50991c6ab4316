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

        // Reuses the step 7 panel setup and highlights no button.
        this.ShowPanel<GuidePanel>().StartStep7();



    }

    public override void Finished()
    {
        base.Finished();


    }
}
