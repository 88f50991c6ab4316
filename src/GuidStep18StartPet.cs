/*
 * Tutorial step 18 in group 0, leading to 19. Start shows the GuidePanel on the pet button, and
 * Finished runs only the base logic.
 */
using UnityEngine;

public class GuidStep18StartPet : GuideBase
{
    private UIButton PetBtn;
    public GuidStep18StartPet(UIButton PetBtn)
    {
        GroupID = 0;
        this.GuideID = 18;
        this.NextGuideID = 19;
        this.PetBtn = PetBtn;
    }



    public override void Start()
    {
        base.Start();

        this.ShowPanel<GuidePanel>().StartStep18(PetBtn.gameObject);
    }



    public override void Finished()
    {
        base.Finished();


    }
}
