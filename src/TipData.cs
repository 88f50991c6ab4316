using System;

/// <summary>
/// 提示框数据: what DLTipPanel shows, and who hears the answer (true when confirmed).
/// </summary>
public class TipData
{
    public EnumDataDef.TipType mType;
    public string mMessage;
    public Action<bool> mOnResult;

    public TipData(EnumDataDef.TipType type, string message, Action<bool> onResult)
    {
        mType = type;
        mMessage = message;
        mOnResult = onResult;
    }
}
