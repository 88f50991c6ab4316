/*
 * Screen effect whose duration and prefab path come from EffectTime and EffectPath. The prefab is
 * loaded on the first CreateEffect, after the timer starts.
 */
using UnityEngine;

public class SE_GameOpenning : ScreenEffect
{
    protected override void OnInit( ParamTable data )
    {
        base.OnInit(data);
        mEffectTime = data.GetFloat("EffectTime") ;
        mEffectPath = data.GetString("EffectPath") ;
    }

    public override void CreateEffect ()
    {
        base.CreateEffect () ;
        if ( mEffectObject == null )
        {
            mEffectObject = ObjectLoader.LoadGameObject( mEffectPath ) ;
        }
    }
}
