/*
 * Caches the Text on the same object in OnCreate and reads or writes its string through SetText
 * and GetText.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIText : UIElement
{
    public Text board;

    protected override void OnCreate()
    {
        base.OnCreate();
        board = GetComponent(typeof(Text)) as Text;
    }

    public void SetText(string words)
    {
        board.text = words;

    }

    public string GetText()
    {
        return board.text;
    }
}
