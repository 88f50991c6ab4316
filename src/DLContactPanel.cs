/*
 * Collects a phone number from a player who won a prize and submits it through ActivityOnlineCtl.
 * Setdata is called before showing: it clears the field, fills the prize text and image from
 * DLPropData by index, and stores the activity id and an optional result callback. On Sure, the
 * number is checked and sent, then the type string picked by the activity id goes to ServerAction.
 * Its callback either reports success and hides the panel, or shows a retry tip. The result
 * callback gets true on success, or false when the panel hides before that.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DLContactPanel : UIBoxBase {
    private const string CommonImagesPath = "Image/DLCommon/{0}";
    //数据
    System.Action<bool> saction = null; 
    //组件
    private InputField inputPhone;
    /// <summary>
    /// True while a submission waits for the server; ButtonClick ignores every click, Close
    /// included, until the server callback resets it.
    /// </summary>
    bool isInAction = false;
    private UIImage propImg ;
    private UIText InfoTxt ;
    private int Activit_IndexID = 0;

    protected override void OnCreate() {
        base.OnCreate();
        this.GetElement<UIButton>("CloseBtn").OnBindEventClick(ButtonClick);
        this.GetElement<UIButton>("Sure").OnBindEventClick (ButtonClick);
        InfoTxt = this.GetElement<UIText>("InfoTxt");
        inputPhone =  transform.Find("PhoneInputField").GetComponent<InputField>();
        propImg = GetElement<UIImage>("PropImg");
    }

    protected override void OnShow() {
        base.OnShow();
        isInAction = false;
    }

    /// <summary>
    /// Also reached after a success, but saction is null by then, so false is reported only when
    /// the panel closes without a successful submit.
    /// </summary>
    protected override void OnHide() {
        base.OnHide();
        isInAction = false;
        if(saction != null){
            saction(false);
            saction = null;
        }
    }

    private void ButtonClick(GameObject go) {
        if (isInAction)
        {
            return;
        }
        if (go.name.Equals("CloseBtn"))
        {
            Hide();
        }
        else if (go.name.Equals("Sure"))
        {
            // An invalid number shows a tip and leaves the panel open with isInAction still false,
            // so the player can edit the number and retry.
            if (!UIManager.Instance.IsPhoneNum(inputPhone.text))
            {
                TipData data = new TipData(EnumDataDef.TipType.Confirm, "请输入有效的手机号!", null);
                DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(data);
                panel.Show();
                return;
            }
            isInAction = true;
            //提交手机号
            MonoSingleton<ActivityOnlineCtl>.Instance.ServerContextInfo(inputPhone.text,"","");
            string activityType =string.Empty;
            // Maps the stored activity id to its type string on ActivityOnlineCtl, checking the
            // four enum values in order.
            if ( Activit_IndexID == (int)EnumDataDef.Activit.GoldenEgg){
               activityType =  MonoSingleton<ActivityOnlineCtl>.Instance.GoldenEgg;
            }else if ( Activit_IndexID == (int)EnumDataDef.Activit.RoundZhuanPan){
               activityType = MonoSingleton<ActivityOnlineCtl>.Instance.RoundZhuanPan;
            }else if ( Activit_IndexID == (int)EnumDataDef.Activit.SummerActivity){
               activityType = MonoSingleton<ActivityOnlineCtl>.Instance.SummerActivity;
            }else if ( Activit_IndexID == (int)EnumDataDef.Activit.ExChange){
               activityType = MonoSingleton<ActivityOnlineCtl>.Instance.ExChange;
            }
            MonoSingleton<ActivityOnlineCtl>.Instance.ServerAction(activityType,
            (flag) =>
            {
                // Cleared before the result is examined, so after a failed submit the player can
                // try again.
                isInAction = false;
                if (flag == true)
                {
                    //提交成功
                    if (MonoSingleton<ActivityOnlineCtl>.Instance.b_Successful)
                    {
                        // saction is set to null before Hide, so OnHide does not send false after
                        // this true.
                        if (saction != null)
                        {
                            saction(true);
                            saction = null;
                        }
                        Hide();
                    }
                    else { 
                        TipData data = new TipData(EnumDataDef.TipType.Confirm, "暂时无法连接服务器,请稍后再试!", null);
                        DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(data);
                        panel.Show();
                    }
                }
                else { 
                        TipData data = new TipData(EnumDataDef.TipType.Confirm, "暂时无法连接服务器,请稍后再试!", null);
                        DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(data);
                        panel.Show();
                }
            });
        }
    }

    public void Setdata(int index,Action<bool> _saction = null,int _activityId = 0)
    {
        // The index picks both the DLPropData row for the prize text and the sprite name, e.g.
        // index 3 loads Image/DLCommon/3; it must be a key of dataMap.
        Activit_IndexID = _activityId;
        inputPhone.text = string.Empty;
        InfoTxt.SetText("恭喜在活动中获得" + ConfigDataT<DLPropData>.dataMap[index].tips + "奖品!");
        saction = _saction;
        this.propImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(CommonImagesPath, index)));
    }
}
