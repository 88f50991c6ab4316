/*
 * Drives the tutorial overlay. Each StartStepN call from outside shows that step's hint images and
 * usually dims the screen. It lifts the target button above the mask and parks a pointing finger
 * on it. The step is then reported through GuideManager.FinishGuide(N) when the button is pressed,
 * when a timer runs out, or when a matching End or Finished method is called. Lifting gives the
 * button its own override-sorting Canvas and GraphicRaycaster, and lifted buttons are remembered
 * in PopedButtons so they can be lowered together. AtkBtn and JumpBtn persist between calls, so
 * the attack and jump steps rely on earlier steps having set them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 新手指引 
/// </summary>
public class GuidePanel : UIBoxBase
{
    /// <summary>
    /// Read once when the panel object is created; every step reports completion through this
    /// instance.
    /// </summary>
    private GuideManager guideManager = GuideManager.Instance;

    /// <summary>
    /// Buttons lifted by PopUpButton, each held at most once; UnPopButtonNoDestroy lowers a button
    /// without taking it out of this list.
    /// </summary>
    private List<GameObject> PopedButtons;

    /// <summary>
    /// Set by StartStep3, StartStep21 and StartStep22, then reused by the jump steps, which lower
    /// it while the jump button is lifted.
    /// </summary>
    private GameObject AtkBtn;
    /// <summary>
    /// Set only by StartStep4; End5Step lowers this field, not the same-named parameter that
    /// StartStep5 and Step5DoubleJump receive.
    /// </summary>
    private GameObject JumpBtn;
    /// <summary>
    /// Full-screen dimming overlay whose alpha SetMaskVisible switches.
    /// </summary>
    private Image Mask;

    //老师 和 所有布局
    private UIImage TeacherImg;

    //点的手指
    private UIImage PointFinger;
    private UIImage PointFingerRight;

    private UIImage Img01;
    private UIImage Img02;
    private UIImage Img03;
    private UIImage Img04_1;
    private UIImage Img04_2;
    private UIImage Img05;
    private UIImage Img06;
    private UIImage Img07;
    private UIImage Img08;
    private UIImage Img09;

    //动态图片，临时缓存等
    List<UIImage> tipImgs;

    /// <summary>
    /// 界面创建回调
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
        this.NeedBlackBG = false;

        PopedButtons = new List<GameObject>();
        // Collects every fixed hint image below so OnShow can hide them all in one loop.
        tipImgs = new List<UIImage>();
        Mask = transform.Find("Mask").GetComponent<Image>();
        TeacherImg = GetElement<UIImage>("TeacherImg");
        PointFinger = GetElement<UIImage>("PointFinger");
        PointFingerRight = GetElement<UIImage>("PointFingerRight");
        Img01 = GetElement<UIImage>("Img01");
        Img02 = GetElement<UIImage>("Img02");
        Img03 = GetElement<UIImage>("Img03");
        Img04_1 = GetElement<UIImage>("Img04_1");
        Img04_2 = GetElement<UIImage>("Img04_2");
        Img05 = GetElement<UIImage>("Img05");
        Img06 = GetElement<UIImage>("Img06");
        Img07 = GetElement<UIImage>("Img07");
        Img08 = GetElement<UIImage>("Img08");
        Img09 = GetElement<UIImage>("Img09");



        tipImgs.Add(TeacherImg);
        tipImgs.Add(PointFinger);
        tipImgs.Add(PointFingerRight);
        tipImgs.Add(Img01);
        tipImgs.Add(Img02);
        tipImgs.Add(Img03);
        tipImgs.Add(Img04_1);
        tipImgs.Add(Img04_2);
        tipImgs.Add(Img05);
        tipImgs.Add(Img06);
        tipImgs.Add(Img07);
        tipImgs.Add(Img08);
        tipImgs.Add(Img09);
    }

    protected override void OnShow()
    {
        base.OnShow();

        // The panel starts undimmed with all hints hidden; each step turns on only what it needs.
        SetMaskVisible(false);

        for (int i = 0; i < tipImgs.Count; i++)
        {
            tipImgs[i].Hide();
        }
    }

    private void SetMaskVisible(bool visible)
    {
        if (visible)
        {
            // Black at 0.24 alpha dims the scene behind the lifted button; alpha 0 leaves the mask
            // in place but invisible.
            Mask.color = new Color(0.0f, 0.0f, 0.0f, 0.24f);
        }
        else
        {
            Mask.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        }
    }

    private void PopUpButton(GameObject btn)
    {
        // Duplicates are skipped so UnPopAllButton lowers each button once.
        if (!PopedButtons.Contains(btn))
        {
            PopedButtons.Add(btn);
        }

        // An existing Canvas is reused, so lifting again after UnPopButtonNoDestroy just turns
        // override sorting back on.
        var canvas = btn.GetComponent<Canvas>();
        if (canvas==null)
        {
            canvas = btn.AddComponent<Canvas>();
        }
        // Override sorting at order 5 on the Default layer draws the button above the panel's mask
        // rather than in its parent canvas's order.
        canvas.overrideSorting = true;
        canvas.sortingLayerName = "Default";
        canvas.sortingOrder = 5;

        // A nested Canvas needs its own GraphicRaycaster for the button to keep receiving pointer
        // events.
        var graphRaycaster = btn.GetComponent<GraphicRaycaster>();
        if (graphRaycaster == null)
        {
            btn.AddComponent<GraphicRaycaster>();
        }
    }

    private void UnPopButton(GameObject btn)
    {
        var canvas = btn.GetComponent<Canvas>();
        var graphRaycaster = btn.GetComponent<GraphicRaycaster>();
        // GraphicRaycaster requires a Canvas on the same object, so it is removed before the
        // Canvas.
        if (graphRaycaster!=null)
        {
            GameObject.Destroy(graphRaycaster);
        }
        if (canvas!=null)
        {
            GameObject.Destroy(canvas);
        }
        // Deactivating and reactivating runs OnDisable and OnEnable on the button's components
        // after the Canvas change.
        btn.SetActive(false);
        btn.SetActive(true);
      
    }

    private void UnPopButtonNoDestroy(GameObject btn)
    {
        // Keeps the Canvas and raycaster and only turns off override sorting, so the button falls
        // back into its parent's draw order.
        var canvas = btn.GetComponent<Canvas>();
        var graphRaycaster = btn.GetComponent<GraphicRaycaster>();
        if (canvas!=null)
        {
            canvas.overrideSorting = false;
        }
        btn.SetActive(false);
        btn.SetActive(true);
    }

    public void SetPointPosition(Transform trans,bool leftPoint=true)
    {
        // Each call adds another element named tempPoint from the left or right finger template;
        // fingers from earlier calls are not removed here.
        UIImage point = null;
        if (leftPoint)
        {
            point = AddElement<UIImage>(PointFinger.gameObject,"tempPoint");
        }
        else
        {
            point = AddElement<UIImage>(PointFingerRight.gameObject,"tempPoint");
        }
        point.Show();
        // Parented with worldPositionStays false and then zeroed, so the finger sits on the
        // target's pivot and moves with it.
        point.transform.SetParent(trans, false);
        point.transform.localPosition = Vector3.zero;
        point.transform.localRotation = Quaternion.identity;
    }

    protected override void OnHide()
    {
        RemoveDynamicElements(true,0);
    }

    public void UnPopAllButton()
    {
        // Buttons stay in PopedButtons, so lifting the same object again does not add a duplicate.
        for (int i = 0; i < PopedButtons.Count; i++)
        {
            UnPopButton(PopedButtons[i]);
        }
    }

    public void ClearButtonCache()
    {
        // Lowers every cached button before emptying the list, so the next step starts with an
        // empty cache.
        UnPopAllButton();
        for (int i = 0; i < PopedButtons.Count; i++)
        {
            PopedButtons[i] = null;
        }
        PopedButtons.Clear();
    }

    # region 第一步

    public void StartStep2()
    {

        TeacherImg.Show();
        Img01.Show();

        // Started by name so EndStep2 can stop it by the same name.
        StartCoroutine("WaitForSeconds");
    }


    IEnumerator WaitForSeconds()
    {
        // Waits 3 seconds of scaled time, then reports step 2 without any input.
        yield return new WaitForSeconds(3.0f);
        EndStep2();
    }


    private void EndStep2()
    {
        guideManager.FinishGuide(2);
        // EndStep2 runs from inside this coroutine, so the stop ends it once FinishGuide has
        // returned.
        StopCoroutine("WaitForSeconds");

    }

    #endregion

    #region 攻击指引入口
    public void StartStep3(GameObject btn)
    {
        Img02.Show();
        SetMaskVisible(true);
        AtkBtn = btn;
        PopUpButton(AtkBtn);
        SetPointPosition(AtkBtn.transform);
        // Listens for press rather than click; the handler unsubscribes itself so step 3 is
        // reported once.
        EventTriggerListener.Get(AtkBtn.gameObject).onDown += OnClickAtk;
    }

    private void OnClickAtk(GameObject go)
    {
        guideManager.FinishGuide(3);
        EventTriggerListener.Get(AtkBtn.gameObject).onDown -= OnClickAtk;
    }
    #endregion

    #region BS模式第一关点击跳跃指引

    public void StartStep21(GameObject btn)
    {
        Img08.Show();
        SetMaskVisible(true);
        AtkBtn = btn;
        PopUpButton(AtkBtn);
        SetPointPosition(AtkBtn.transform);
        // Same pattern as StartStep3, with a different hint and step 21.
        EventTriggerListener.Get(AtkBtn.gameObject).onDown += OnClickBSAtk;
    }
    private void OnClickBSAtk(GameObject go)
    {
        guideManager.FinishGuide(21);
        EventTriggerListener.Get(AtkBtn.gameObject).onDown -= OnClickBSAtk;
    }
    #endregion

    #region BS模式第一关点击攻击指引
    public void StartStep22(GameObject btn)
    {
        Img09.Show();
        SetMaskVisible(true);
        AtkBtn = btn;
        UnPopButtonNoDestroy(AtkBtn);
        PopUpButton(AtkBtn);
        SetPointPosition(AtkBtn.transform);
        EventTriggerListener.Get(AtkBtn.gameObject).onDown += OnClickBSSPAtk;
    }
    private void OnClickBSSPAtk(GameObject go)
    {
        guideManager.FinishGuide(22);
        // Lowered without destroying its Canvas, and kept in PopedButtons for a later
        // UnPopAllButton.
        UnPopButtonNoDestroy(AtkBtn);
        EventTriggerListener.Get(AtkBtn.gameObject).onDown -= OnClickBSSPAtk;
    }
    #endregion
    #region 第二次攻击指引

    

    //点击跳跃
    public void StartStep4(GameObject btn)
    {
        SetMaskVisible(true);
        Img03.Show();

        JumpBtn = btn;
        // Requires AtkBtn from step 3, 21 or 22; with AtkBtn still null this call throws.
        UnPopButton(AtkBtn);
        PopUpButton(JumpBtn);
        SetPointPosition(JumpBtn.transform);
        // Assignment replaces any other onDown handlers on the jump button, unlike the += used for
        // the attack button.
        EventTriggerListener.Get(JumpBtn.gameObject).onDown = OnClickJump;
    }


    private void OnClickJump(GameObject go)
    {
        guideManager.FinishGuide(4);
        
        // The attack button is lifted again beside the still-lifted jump button once the jump is
        // pressed.
        PopUpButton(AtkBtn);
        EventTriggerListener.Get(JumpBtn.gameObject).onDown -= OnClickJump;
    }
    #endregion

    #region 第三次攻击指引二段跳

    //第3次攻击指引，开始二段跳
    public void StartStep5(GameObject JumpBtn)
    {
        SetMaskVisible(true);
        Img04_1.Show();
        // The parameter shadows the JumpBtn field, so this lifts whatever button the caller
        // passes.
        SetPointPosition(JumpBtn.transform);

        UnPopButton(AtkBtn);
        PopUpButton(JumpBtn);
    }


    /// <summary>
    /// Second half of step 5 swaps the first hint for the double-jump hint and adds another finger;
    /// nothing is reported until End5Step.
    /// </summary>
    public void Step5DoubleJump(GameObject JumpBtn)
    {
        SetMaskVisible(true);
        Img04_1.Hide();
        Img04_2.Show();
        SetPointPosition(JumpBtn.transform);
        UnPopButton(AtkBtn);
        PopUpButton(JumpBtn);
    }

    //结束最后一步指引
    public void End5Step()
    {
        SetMaskVisible(false);
        Img04_2.Hide();
        // Both buttons keep their Canvas components and stay in PopedButtons.
        UnPopButtonNoDestroy(AtkBtn);
        UnPopButtonNoDestroy(JumpBtn);
        guideManager.FinishGuide(5);

        RemoveDynamicElements(true,0);
    }

    #endregion

    
    #region 点击打开通关属性面板

    public void StartStep6(GameObject nextBtn)
    {
        // Lowers everything lifted by earlier steps before lifting the next button, without
        // clearing the cache.
        UnPopAllButton();
        PopUpButton(nextBtn);
        SetPointPosition(nextBtn.transform);

        // OnClickNext unsubscribes from the clicked object, which is this same button.
        EventTriggerListener.Get(nextBtn.gameObject).onClick = OnClickNext;
    }

    private void OnClickNext(GameObject go)
    {
        guideManager.FinishGuide(6);
        EventTriggerListener.Get(go).onClick -= OnClickNext;

        // Lowers and forgets every lifted button, including this one.
        ClearButtonCache();
    }

    #endregion

    #region 通关页面，需要滑动屏幕出体力

    public void StartStep7()
    {
        // Nothing is shown; the step is reported as soon as it starts.
        guideManager.FinishGuide(7);
    }


    #endregion

    #region 通关属性页面点击领取

    public void StartStep8(GameObject startBtn)
    {
        SetMaskVisible(true);
        PopUpButton(startBtn);
        SetPointPosition(startBtn.transform);

        EventTriggerListener.Get(startBtn.gameObject).onClick = OnClickStartPass;
    }



    private void OnClickStartPass(GameObject go)
    {
        guideManager.FinishGuide(8);
        EventTriggerListener.Get(go).onClick -= OnClickStartPass;

        ClearButtonCache();
    }

    #endregion

    #region 关闭

    public void StartStep9(GameObject closeBtn)
    {
        PopUpButton(closeBtn);
        // Uses the right-hand finger, as do the other close-button steps 13, 17 and 20.
        SetPointPosition(closeBtn.transform, false);

        EventTriggerListener.Get(closeBtn).onClick = OnClickSecondPassClose;
    }




    private void OnClickSecondPassClose(GameObject go)
    {
        guideManager.FinishGuide(9);
        EventTriggerListener.Get(go).onClick -= OnClickSecondPassClose;

        ClearButtonCache();
    }

    #endregion

    #region 点击打开签到页面

    public void StartStep10(GameObject SingBtn)
    {
        PopUpButton(SingBtn);
        SetPointPosition(SingBtn.transform);

        EventTriggerListener.Get(SingBtn).onClick = OnClickSign;
    }

    private void OnClickSign(GameObject go)
    {
       
        // Only this button is lowered; PopedButtons still holds it until a ClearButtonCache.
        UnPopButton(go);
        guideManager.FinishGuide(10);
        EventTriggerListener.Get(go).onClick -= OnClickSign;
    }

    #endregion

    #region 进入角色选择

    public void StartStep11(GameObject CharaBtn)
    {
        SetMaskVisible(true);
        PopUpButton(CharaBtn);
        SetPointPosition(CharaBtn.transform);

        EventTriggerListener.Get(CharaBtn).onClick = OnClickChara;
    }
   
    private void OnClickChara(GameObject go)
    {
        UnPopButton(go);
        guideManager.FinishGuide(11);
        EventTriggerListener.Get(go).onClick -= OnClickChara;
    }

    #endregion

    #region 进入成长系统

    public void StartStep12(GameObject GrowBtn)
    {
        SetMaskVisible(true);
        Img05.Show();

        // No input handler is attached; the caller ends this step with EndStep12.
        PopUpButton(GrowBtn);
        SetPointPosition(GrowBtn.transform);
        
    }

    public void EndStep12(GameObject GrowBtn)
    {
        UnPopButtonNoDestroy(GrowBtn);
        Img05.Hide();
        RemoveDynamicElements(true, 0);
        guideManager.FinishGuide(12);
    }

    #endregion

    #region 第三次通关点击关闭

    public void StartStep13(GameObject closeBtn)
    {
        PopUpButton(closeBtn);
        SetPointPosition(closeBtn.transform, false);

        EventTriggerListener.Get(closeBtn).onClick = OnClickThirdPassClose;
    }

    private void OnClickThirdPassClose(GameObject go)
    {
        guideManager.FinishGuide(13);
        EventTriggerListener.Get(go).onClick -= OnClickThirdPassClose;
        ClearButtonCache();
    }
    #endregion

    #region 选择角色

    /// <summary>
    /// Opens the role-selection sequence, which the caller continues through Step14Switched and
    /// Step14UseRoleFinished.
    /// </summary>
    public void StartStep14(GameObject Switch)
    {
        SetMaskVisible(true);
        PopUpButton(Switch);
        SetPointPosition(Switch.transform);
    }
    /// <summary>
    /// Moves the lift and finger from the switch to the use button; step 14 is reported by Step14Finished.
    /// </summary>
    public void Step14Switched(GameObject go,GameObject useRoleBtn)
    {
        UnPopButton(go);
        PopUpButton(useRoleBtn);
        Img06.Show();

        SetPointPosition(useRoleBtn.transform);
    }

    public void Step14UseRoleFinished(GameObject useRoleBtn, GameObject startGameBtn)
    {
        // Each hand-off fully lowers the previous button before lifting the next one.
        UnPopButton(useRoleBtn);
        Img06.Hide();
        PopUpButton(startGameBtn);
        SetPointPosition(startGameBtn.transform);
    }

    public void Step14Finished(GameObject startGameBtn)
    {
        UnPopButton(startGameBtn);
        guideManager.FinishGuide(14);
    }

    #endregion

    #region 四

    public void StartStep15()
    {
        // Reports step 15 immediately, with no visuals.
        guideManager.FinishGuide(15);
    }
    #endregion

    #region 第四次通关开始界面
    public void StartStep16(GameObject startBtn)
    {
        SetMaskVisible(true);

        PopUpButton(startBtn);
        SetPointPosition(startBtn.transform);

        EventTriggerListener.Get(startBtn.gameObject).onClick = OnClickStartPass4;
    }



    private void OnClickStartPass4(GameObject go)
    {
        guideManager.FinishGuide(16);
        EventTriggerListener.Get(go).onClick -= OnClickStartPass4;

        ClearButtonCache();
    }

    public void StartStep17(GameObject closeBtn)
    {
        PopUpButton(closeBtn);
        SetPointPosition(closeBtn.transform, false);

        EventTriggerListener.Get(closeBtn).onClick = OnClick4thPassClose;
    }

    private void OnClick4thPassClose(GameObject go)
    {
        guideManager.FinishGuide(17);
        EventTriggerListener.Get(go).onClick -= OnClick4thPassClose;
        ClearButtonCache();
    }

  
    #endregion

    #region 宠物入口
    public void StartStep18(GameObject PetBtn)
    {
        SetMaskVisible(true);
        PopUpButton(PetBtn);
        SetPointPosition(PetBtn.transform);

        EventTriggerListener.Get(PetBtn).onClick = OnClickPet;
    }

    private void OnClickPet(GameObject go)
    {
        UnPopButton(go);
        guideManager.FinishGuide(18);
        EventTriggerListener.Get(go).onClick -= OnClickPet;
    }

    #endregion

    #region 宠物喂养入口

    public void StartStep19(GameObject FoodBtn)
    {
        SetMaskVisible(true);
        PopUpButton(FoodBtn);
        SetPointPosition(FoodBtn.transform);

        // Uses += unlike the other click steps, so other click handlers already on the food button
        // stay attached.
        EventTriggerListener.Get(FoodBtn).onClick += OnClickGrowPet;
    }


    private void OnClickGrowPet(GameObject go)
    {
        // Lowered without removing its Canvas components.
        UnPopButtonNoDestroy(go);
        guideManager.FinishGuide(19);

        EventTriggerListener.Get(go).onClick -= OnClickGrowPet;
    }


    #endregion

    #region 第五次通关点击关闭

    public void StartStep20(GameObject closeBtn)
    {
        PopUpButton(closeBtn);
        SetPointPosition(closeBtn.transform, false);

        EventTriggerListener.Get(closeBtn).onClick = OnClick5thPassClose;
    }

    private void OnClick5thPassClose(GameObject go)
    {
        guideManager.FinishGuide(20);
        EventTriggerListener.Get(go).onClick -= OnClick5thPassClose;
        ClearButtonCache();
    }
    #endregion

}
