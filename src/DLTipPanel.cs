using UnityEngine;

/// <summary>
/// 提示框: shows the message of its TipData; the Sure button closes it and answers true.
/// </summary>
public class DLTipPanel : UIBoxBase
{
    private UIText mMessage;
    private TipData mTipData;

    protected override void OnCreate()
    {
        base.OnCreate();
        mMessage = GetElement<UIText>("Message");
        GetElement<UIButton>("SureBtn").OnBindEventClick(OnSureClick);
    }

    public override void SetStateData(object data, UIBoxBase prePanel = null)
    {
        base.SetStateData(data, prePanel);
        mTipData = data as TipData;
        mMessage.SetText(mTipData.mMessage);
    }

    private void OnSureClick(GameObject go)
    {
        Hide();
        if (mTipData.mOnResult != null)
            mTipData.mOnResult(true);
    }
}
