/*
 * Drives the tutorial guides through real UI buttons. Each test boots GameInterface, builds
 * UIButton objects under the UIManager canvas, registers guide steps with GuideManager and sends
 * pointer events through the EventSystem to move from step to step. Lifted is the test's sign that
 * a step shows its button, and Running reads the id of the step GuideManager has current, 0 when
 * none. Progress that has to last is read through PlayerData.Load, starting from no save because
 * the base class deletes PlayerData.SavePath.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GuideTests : EngineTest
{
    private static UIButton Button(string name)
    {
        GameObject go = new GameObject(name, typeof(RectTransform), typeof(Image));
        go.transform.SetParent(UIManager.Instance.GetCanvasTrans(), false);
        return go.AddComponent<UIButton>();
    }

    private static void Press(UIButton btn, bool down = false)
    {
        // Steps 21 and 22 react to pointer down, so those presses send it instead of a click.
        if (down)
            ExecuteEvents.Execute(btn.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
        else
            ExecuteEvents.Execute(btn.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
    }

    // Lifted above the mask (own sorting canvas) and pointed at (a finger copy under it).
    private static bool Lifted(UIButton btn)
    {
        Canvas canvas = btn.GetComponent<Canvas>();
        // A lifted button has its own Canvas with overrideSorting at order 5 and a child named
        // tempPoint.
        return canvas != null && canvas.overrideSorting && canvas.sortingOrder == 5 && btn.transform.Find("tempPoint") != null;
    }

    private static int Running()
    {
        return GuideManager.Instance.pCurGuide == null ? 0 : GuideManager.Instance.pCurGuide.GuideID;
    }

    [Fact]
    public void GuideStepsTwelveToTwentyTwoLiftTheirButtonAndTheirPressRunsTheNext()
    {
        Boot();
        GuideManager gm = GuideManager.Instance;
        UIButton grow = Button("Grow"), close3 = Button("Close3"), sw = Button("Switch"), use = Button("Use"), begin = Button("Begin");
        UIButton start4 = Button("Start4"), close4 = Button("Close4"), pet = Button("Pet"), food = Button("Food"), close5 = Button("Close5"), atk = Button("Atk");
        gm.AddGuide(new GuidStep12GrowCharacter(grow));
        gm.AddGuide(new GuidStep13CloseThirdPass(close3));
        gm.AddGuide(new GuidStep14StartCharacter(sw, use, begin, 1));
        gm.AddGuide(new GuidStep15AutoPassInfo());
        gm.AddGuide(new GuidStep17Close4thPass(close4));
        gm.AddGuide(new GuidStep18StartPet(pet));
        gm.AddGuide(new GuidStep19GrowPet(food));
        gm.AddGuide(new GuidStep20Close5thPass(close5));
        gm.AddGuide(new GuidStep21BSAttack(atk));
        gm.AddGuide(new GuidStep22BSAttack(atk));
        object check = null;
        SingletonNoMono<MessageCenter>.Instance.Register<object>("GuideCheck", arg => check = arg);

        // Step 12 starts the chain: each press moves to the next step, and after 13 no step is
        // running.
        gm.StartGuide(12);
        Frames(1);
        GuidePanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<GuidePanel>(null);
        Assert.True(panel.gameObject.activeSelf);
        // The guide panel's mask is expected at alpha 0.24.
        Assert.Equal(0.24f, panel.transform.Find("Mask").GetComponent<Image>().color.a);
        Assert.True(Lifted(grow));
        Press(grow);
        Frames(1);
        Assert.Equal(13, Running());
        Assert.True(Lifted(close3));
        Press(close3);
        Frames(1);
        Assert.Equal(0, Running());

        gm.StartGuide(14);
        Frames(1);
        // Step 14 unlocks role 3101 while it runs; after step 17's close the role is locked and
        // the current role is 1101.
        Assert.True(DataCenter.Instance.RoleDataHandle.IsUnlock(3101));
        Assert.True(Lifted(sw));
        Press(sw);
        Frames(1);
        // Switching leads on to the use button within step 14; only the start press finishes it.
        Assert.Equal(14, Running());
        Assert.True(Lifted(use));
        Press(use);
        Assert.True(Lifted(begin));
        Press(begin);
        // Begin opens the pass-start screen, which hands step 16 over; 15 has finished by itself meanwhile.
        gm.AddGuide(new GuidStep16Start4thPass(start4));
        Frames(2);
        Assert.Equal(16, Running());
        Assert.Equal(4, DataCenter.Instance.PassData.curGamePass);
        Assert.True(Lifted(start4));
        Press(start4);
        Frames(1);
        Assert.Equal(17, Running());
        Assert.True(Lifted(close4));
        Press(close4);
        Assert.Equal(1101, DataCenter.Instance.RoleDataHandle.curRoleID);
        Assert.False(DataCenter.Instance.RoleDataHandle.IsUnlock(3101));

        gm.StartGuide(18);
        Frames(1);
        Assert.True(Lifted(pet));
        Press(pet);
        Frames(1);
        Assert.Equal(19, Running());
        Assert.True(Lifted(food));
        Press(food);
        Frames(1);
        Assert.Equal(20, Running());
        Assert.True(Lifted(close5));
        Press(close5);

        gm.StartGuide(21);
        foreach (int step in new[] { 21, 22 })
        {
            Frames(1);
            Assert.Equal(step, Running());
            Assert.False(Lifted(atk));
            // Step 21 waits 90 frames and step 22 waits 105, that is 3 s and 3.5 s at 1/30 s a
            // frame, before lifting the attack button and pausing time; the press resumes time and
            // hides the panel.
            Frames(step == 21 ? 90 : 105);
            Assert.True(Lifted(atk));
            Assert.True(TimeManager.Instance.pIsPause);
            Press(atk, true);
            Assert.False(TimeManager.Instance.pIsPause);
            Assert.False(panel.gameObject.activeSelf);
        }
        Assert.Equal(5, check);
        // The saved finished step is 20, not 22.
        Assert.Equal(20, PlayerData.Load().FinishGuideID);
        Assert.Equal(0, Player.ErrorCount);
    }

    [Fact]
    public void StepsChainWithinAGroupStopAtItsEndAndOnlyTheRunningStepFinishes()
    {
        Boot();
        GuideManager gm = GuideManager.Instance;
        // a and b form group 2, with b as its end; c belongs to no group and names 4 as its next
        // step.
        GuideBase a = new GuideBase { GuideID = 1, GroupID = 2, NextGuideID = 2 };
        GuideBase b = new GuideBase { GuideID = 2, GroupID = 2, NextGuideID = 3, IsEndNut = true };
        GuideBase c = new GuideBase { GuideID = 3, GroupID = 0, NextGuideID = 4 };
        gm.AddGuide(a);
        gm.AddGuide(c);
        gm.StartGuide(1);
        Frames(1);
        // Finishing a step id other than the running one changes nothing.
        gm.FinishGuide(2);
        Assert.True(a.Running());

        // The next step of the group waits until it is handed over; halfway through a group nothing is kept.
        gm.FinishGuide(1);
        Frames(2);
        Assert.False(a.Running());
        Assert.Equal(0, Running());
        Assert.Equal(0, PlayerData.Load().FinishGuideID);
        gm.AddGuide(b);
        Frames(1);
        Assert.True(b.Running());

        // The end of the group is kept and does not lead on to the handed step 3; a step of no group is kept too.
        gm.FinishGuide(2);
        Frames(2);
        Assert.Equal(0, Running());
        // Finishing b saves 2 as the finished step and leaves nothing running, even though b names
        // 3 as its next.
        Assert.Equal(2, PlayerData.Load().FinishGuideID);
        gm.StartGuide(3);
        Frames(1);
        gm.FinishGuide(3);
        Assert.Equal(3, PlayerData.Load().FinishGuideID);
    }

    [Fact]
    public void GuideQueriesPassChoiceAndTutorialSteps()
    {
        Boot();
        DLGuideManager guide = DLGuideManager.Instance;
        // On a fresh install only FirstInGame holds; the other answers follow PlayerData flags and
        // PassInfo entries.
        Assert.True(guide.FirstInGame());
        Assert.False(guide.IsAllFinished() || guide.IsFinishJumpMenu() || guide.SectionOneFinish() || guide.IsShowInGameItem());
        DataCenter.Instance.PlayerData.FinishDLGuide = 1;
        DataCenter.Instance.PlayerData.FinishJumpMenu = 1;
        DataCenter.Instance.PassData.PassInfo[0] = 3;
        Assert.True(guide.IsAllFinished() && guide.IsFinishJumpMenu() && guide.SectionOneFinish());
        Assert.False(guide.FirstInGame() || guide.IsShowInGameItem());
        DataCenter.Instance.PassData.PassInfo[1] = 1;
        Assert.True(guide.SectionTwoFinish() && guide.IsShowInGameItem());

        DataCenter.Instance.PassData.curUnlockPass = 3;
        PassItemManager pass = PassItemManager.Instance;
        // With three passes unlocked, choosing 2 returns 2, choosing it again returns -1, and 4,
        // above the unlock, returns -1.
        Assert.Equal(2, pass.SelectPassItem(2));
        Assert.Equal(-1, pass.SelectPassItem(2));
        Assert.Equal(-1, pass.SelectPassItem(4));
        Assert.Equal(3, pass.SelectPassItem(3));

        // The system the game starts is switched off; a tutorial that runs walks its steps one at a time.
        Assert.True(TutorialManager.Instance.pFinish);
        // A new TutorialManager walks steps one at a time: finishing a step other than the current
        // one logs an error and keeps its logic.
        TutorialManager tutorial = new TutorialManager();
        tutorial.StartNextTutorial(ETutorialStep.StartGame);
        Assert.IsType<TL_StartGame>(tutorial.pTutorialLogic);
        tutorial.FinishCurrentStep(ETutorialStep.StartJump);
        Assert.True(Logged("Tutorial Step Error") && tutorial.pTutorialLogic != null);
        tutorial.FinishCurrentStep(ETutorialStep.StartGame);
        Assert.Null(tutorial.pTutorialLogic);
        tutorial.StartNextTutorial(ETutorialStep.StartJump);
        Assert.IsType<TL_StartJump>(tutorial.pTutorialLogic);
        tutorial.StartNextTutorial(ETutorialStep.FinishAll);
        Assert.True(tutorial.pFinish && tutorial.pTutorialLogic == null);
    }
}
