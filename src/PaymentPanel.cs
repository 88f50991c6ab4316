/*
 * Pauses game time through TimeManager whenever the panel is shown and resumes it when hidden,
 * after base handling.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 充值背包界面 
/// </summary>
public class PaymentPanel : UIBoxBase
{

    /// <summary>
    /// 界面打开回调
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        TimeManager.Instance.GamePause();
    }

    protected override void OnHide()
    {
        base.OnHide();
        TimeManager.Instance.GameResume();
    }

}
