using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 获得道具提示: tells the player, in the tip page, which props (with their counts) were received; onClosed hears
/// when it is closed.
/// </summary>
public class ShowDLGetPropPanel
{
    public void Init(Dictionary<int, int> propDict, string imagePath, string titleName, bool needBlackBG, UIBoxBase prePanel, Action<bool> onClosed)
    {
        StringBuilder message = new StringBuilder();
        foreach (KeyValuePair<int, int> prop in propDict)
        {
            DLPropData data;
            message.Append(ConfigDataT<DLPropData>.dataMap.TryGetValue(prop.Key, out data) ? data.tips : prop.Key.ToString());
            message.Append(" x").Append(prop.Value).Append('\n');
        }
        DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(
            new TipData(EnumDataDef.TipType.Confirm, message.ToString().TrimEnd('\n'), onClosed), prePanel);
        panel.NeedBlackBG = needBlackBG;
        panel.Show();
    }
}
