/*
 * Checks UI pages and widgets inside the engine test harness. Pages made through the current game
 * state start hidden under the shared canvas, stack by sorting order when shown, react to
 * simulated taps and are reused per type. Data-driven cases check the number formatter, a
 * CanvasGroup toggle and a skill element's spending order.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiPanelTests : EngineTest
{
    /// <summary>
    /// Sends a pointer-click event straight to the object's click handlers, so no raycast or input
    /// module is needed to simulate a tap.
    /// </summary>
    private static void Tap(GameObject go)
    {
        ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
    }

    [Fact]
    public void PagesOpenHiddenUnderTheCanvasShowOnTopAndTheirButtonsAnswer()
    {
        // Boot runs before any singleton below is read.
        Boot();
        GameState state = GameStateManager.Instance.pCurrentGS;
        bool? answer = null;
        // The callback stores the confirm result, so the later tap on SureBtn can be checked as
        // true.
        DLTipPanel tip = state.CreateAndGetUIPage<DLTipPanel>(new TipData(EnumDataDef.TipType.Confirm, "hello", b => answer = b));
        DailySignGiftPanel sign = state.CreateAndGetUIPage<DailySignGiftPanel>(null);
        Assert.False(tip.gameObject.activeSelf);
        Assert.Same(UIManager.Instance.GetCanvasTrans(), tip.transform.parent);
        Assert.Equal("hello", tip.transform.Find("Message").GetComponent<Text>().text);

        // sign is shown first, so tip, shown after it, is expected to get the higher sorting order
        // and sit on top.
        sign.Show();
        tip.Show();
        Assert.True(tip.gameObject.activeSelf);
        Assert.True(tip.pSortingOrder > sign.pSortingOrder);
        Tap(tip.transform.Find("SureBtn").gameObject);
        Assert.False(tip.gameObject.activeSelf);
        Assert.True(answer);
        // Asking again for a page type that already exists must return the same instance, even
        // when new data is passed.
        Assert.Same(tip, state.CreateAndGetUIPage<DLTipPanel>(new TipData(EnumDataDef.TipType.Confirm, "again", null)));

        UIPassItem pass = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/UIPassItem")).GetComponent<UIPassItem>();
        GameObject clicked = null;
        pass.OnPassItemClick = go => clicked = go;
        // The expectations below tie state 2 to lighting Star2 but not Star3.
        pass.passId = 4;
        pass.state = 2;
        pass.SetPassUI();
        Tap(pass.gameObject);
        Assert.Same(pass.gameObject, clicked);
        Assert.True(pass.transform.Find("Star2").gameObject.activeSelf);
        Assert.False(pass.transform.Find("Star3").gameObject.activeSelf);
        Assert.Equal(0, Player.ErrorCount);
    }

    /// <summary>
    /// The cases trace the formatter. 999 stays as it is. 12345 with thousands shortening becomes
    /// 12k. 250000 would give 250k, but two digits cap it at 99k. 250 without shortening is capped
    /// at 99. Digit 0 lifts the cap, so 250 shows in full.
    /// </summary>
    [Theory]
    [InlineData(999, 2, true, "999")]
    [InlineData(12345, 2, true, "12k")]
    [InlineData(250000, 2, true, "99k")]
    [InlineData(250, 2, false, "99")]
    [InlineData(250, 0, false, "250")]
    public void LocalNumShortensThousandsAndCapsAtTheDigits(int num, int digit, bool thousand, string shown)
    {
        UIBoxBase box = new GameObject("box", typeof(RectTransform)).AddComponent<UIBoxBase>();
        Assert.Equal(shown, box.LocalNum(num, digit, thousand));
    }

    [Fact]
    public void DisableAndEnableSwitchTheRootsOneCanvasGroup()
    {
        var root = new GameObject("root", typeof(RectTransform));
        UIElement element = new GameObject("e", typeof(RectTransform)).AddComponent<UIElement>();
        element.Root = root.transform;
        // Disable and then Enable must reuse one CanvasGroup on Root rather than add one per call,
        // which the Single check proves.
        element.Disable();
        Assert.False(element.Penetration);
        element.Enable();
        Assert.True(element.Penetration);
        Assert.Single(root.GetComponents<CanvasGroup>());
    }

    /// <summary>
    /// The rows trace the order. One booster is spent before any gold. With no booster, the 100
    /// price comes out of 500, leaving 400. 99 gold is short of that price, so nothing is spent. An
    /// RMB cost is refused even with 500 gold.
    /// </summary>
    [Theory]
    [InlineData(SkillElementConsume.ConsumeGold, 1, 500, true, 0, 500)]
    [InlineData(SkillElementConsume.ConsumeGold, 0, 500, true, 0, 400)]
    [InlineData(SkillElementConsume.ConsumeGold, 0, 99, false, 0, 99)]
    [InlineData(SkillElementConsume.ConsumeRMB, 0, 500, false, 0, 500)]
    public void SkillSpendsABoosterElseItsPriceElseRefuses(SkillElementConsume consume, int boosters, int gold, bool used, int boostersLeft, int goldLeft)
    {
        PlayerData data = DataCenter.Instance.PlayerData;
        // The expected leftovers hold only if both counters start at zero for each case, since the
        // amounts are added on top.
        data.AllAdd((int)EnumDataDef.DLPropDataName.ownsprint, boosters);
        data.AllAdd((int)EnumDataDef.DLPropDataName.owngold, gold);
        DLSkillElement skill = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/DLSkillElement")).GetComponent<DLSkillElement>();
        skill.SkillProp_Init(5, consume, 100);

        Assert.Equal(used, skill.UseThisSkill());
        Assert.Equal(boostersLeft, data.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.ownsprint]);
        Assert.Equal(goldLeft, data.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.owngold]);
    }
}
