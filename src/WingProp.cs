/*
 * Wing prop whose OnInit override only passes on to the PropsBase initialization.
 */
using UnityEngine;

public class WingProp : PropsBase
{
    protected override void OnInit()
    {
        base.OnInit();
    }
}
