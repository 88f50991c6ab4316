/*
 * Activity explanation panel: setparam fills the main text from the activity config entry for an
 * index and, for indexes 2 and 3, adds progress lines built from player prop data, while the Sure
 * button hides the panel. OnShow and OnHide only call the base class, so the texts keep what
 * setparam last set.
 */
using System;
using UnityEngine;

/// <summary>
/// 活动说明界面
/// </summary>
public class DLActiviyExplicationPanel : UIBoxBase
{
    UIButton SureBtn;
    UIText ContextTxt;
    UIText ContextTxtEx1; 
    UIText ContextTxtEx2; 

    protected override void OnCreate()
    {
        base.OnCreate();
        SureBtn = GetElement<UIButton>("SureBtn");
        SureBtn.OnBindEventClick(BtnClick);
        ContextTxt = GetElement<UIText>("ContextTxt");
        ContextTxtEx1 = GetElement<UIText>("ContextTxtEx1");
        ContextTxtEx2 = GetElement<UIText>("ContextTxtEx2");
    }
    protected override void OnShow()
    {
        base.OnShow();        
    }
    protected override void OnHide()
    {
        base.OnHide();
    }
    void BtnClick(GameObject go)
    {
        if (go.name.Equals("SureBtn"))
        {
            Hide();          
        }
    }
    public void setparam(int index) 
    {
        // All three texts are cleared first so lines from an earlier call do not linger: a call
        // with 3 and then 1 leaves only the explanation.
        ContextTxt.SetText(string.Empty);
        ContextTxtEx1.SetText(string.Empty);
        ContextTxtEx2.SetText(string.Empty);
        ContextTxt.SetText(ConfigDataT<DLActivityData>.dataMap[index].explanation);
        if (index == 2)
        {
            string str = "已搜集话费：" + DataCenter.Instance.PlayerData.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.ownPhoneBill] + "/" + SingletonNoMono<DLGameGlobalData>.Instance.maxRMBtoexchange + "元";
            ContextTxtEx1.SetText(str);
        }
        else if (index == 3)
        {
            // Index 3 adds a second line with the owned totem count.
            string str = "已搜集话费：" + DataCenter.Instance.PlayerData.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.ownPhoneBill] + "/" + SingletonNoMono<DLGameGlobalData>.Instance.maxRMBtoexchange + "元";
            string str1 = "已搜集图腾：" + DataCenter.Instance.PlayerData.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.ownTotem] + "/" + SingletonNoMono<DLGameGlobalData>.Instance.maxRMBtoexchange + "个";
            ContextTxtEx1.SetText(str);
            ContextTxtEx2.SetText(str1);
        }
    }
}
