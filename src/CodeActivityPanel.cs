/*
 * A redeem-code panel: OnCreate looks up its child widgets by name and binds the confirm, close
 * and input-area clicks, so it must run before any click arrives. On confirm, the typed text is
 * copied into a label and the stored result state picks what happens next. For the four failure
 * states, the state goes back to None and a confirm-type tip page is opened through the current
 * game state.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

//兑换码界面
public class CodeActivityPanel : UIBoxBase
{
    /// <summary>
    /// States that ButtonExchangeClick switches on; only the members 11 to 14 produce a tip and a
    /// reset.
    /// </summary>
    enum CodeResult
    {
        None                   = 0,                    
        WaitingResult          = 1,
        AlreadyGotSamePrize    = 11,
        CodeUsed               = 12,
        InvalidCode            = 13,
        InvalidGiftSN          = 14,
        CanGetAward            = 21,
        AwardFetched           = 22,
    }

    UIButton AExchangeBtn;
    UIText AExchangeTxt;
    UnityEngine.UI.InputField AExchangeInputField;
    /// <summary>
    /// An enum field starts at its zero value, None, so until something assigns it a click only
    /// copies the text into the label.
    /// </summary>
    CodeResult codeResult;
    UIButton CloseBtn;
    UIButton InputBtn;
    Text AExchangeInputText;

    protected override void OnCreate()
    {
        base.OnCreate();

        // The element name must match the name check in ButtonExchangeClick, or clicks on this
        // button do nothing.
        AExchangeBtn = GetElement<UIButton>("SureBtn");
        AExchangeBtn.OnBindEventClick((o) => { ButtonExchangeClick(o); });

        AExchangeTxt = GetElement<UIText>("ExchangeTxt");

        AExchangeInputField = transform.Find("InputField").GetComponent<UnityEngine.UI.InputField>();
        AExchangeInputField.keyboardType = UnityEngine.TouchScreenKeyboardType.Default;

        CloseBtn = GetElement<UIButton>("CloseBtn");
        CloseBtn.OnBindEventClick((o) => { UIClose(o); });

        // The same child is also fetched as a UIButton, so tapping the input area turns the
        // field's GameObject back on.
        InputBtn = GetElement<UIButton>("InputField");
        InputBtn.OnBindEventClick((o) => { OnInputBtn(o);});

        // Reads the field's child Text component, so the code is taken from the displayed text.
        AExchangeInputText = transform.Find("InputField/Text").GetComponent<Text>();

    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void UIClose(GameObject go)
    {
        Hide();
    }

    void OnInputBtn(GameObject go)
    {
        AExchangeInputField.gameObject.SetActive(true);
    }

    void ButtonExchangeClick(GameObject go)
    {
        if(go.name.Equals("SureBtn")){

            try
            {
                string inputText = (AExchangeInputText.text).ToString();

                AExchangeTxt.SetText((inputText));

                // WaitingResult, CanGetAward and any other value leave the state as it is; the
                // failure cases reset it so the next click does not repeat the same tip.
                switch (codeResult)
                {
                    case CodeResult.WaitingResult:
                        break;
                    case CodeResult.AlreadyGotSamePrize:
                        codeResult = CodeResult.None;
                        TipDataShow("已经领取过该奖励!");
                        break;
                    case CodeResult.CodeUsed:
                        codeResult = CodeResult.None;
                        TipDataShow("兑奖码已使用过!");
                        break;
                    case CodeResult.InvalidCode:
                        codeResult = CodeResult.None;
                        TipDataShow("无效的兑奖码!");
                        break;
                    case CodeResult.InvalidGiftSN:
                        codeResult = CodeResult.None;
                        TipDataShow("无效的奖品编号!");
                        break;
                    case CodeResult.CanGetAward:
                        break;

                    default:
                        break;
                }
            }
            catch
            {
                // Any exception from reading the text, setting the label or opening a tip lands
                // here and opens a tip page instead.
                TipDataShow("验证码有误!");
            }
        }
    }

    void InputValueChange()
    {
    }

    void InputEndEdit()
    {
    }

    void TipDataShow(string message)
    {
        // The tip's text comes from UILanguage.ExchangeError, and the page is created by the
        // current game state before it is shown.
        TipData data = new TipData(EnumDataDef.TipType.Confirm, UILanguage.ExchangeError, null);

        DLTipPanel msgPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(data, null);
        msgPanel.Show();
    }
}
