    /*
     * Shows an exchange panel whose only behaviour is closing: OnCreate binds the close button,
     * and a click on an object named CloseBtn hides the panel.
     */
    using System;
    using UnityEngine;
    using UnityEngine.UI;

public class DLExchangePanel : UIBoxBase {

    UIButton CloseBtn ;
    UIButton PhoneInputField;
    
    protected override void OnCreate () {
        base.OnCreate ();
        CloseBtn = this.GetElement<UIButton>("CloseBtn");
        CloseBtn.OnBindEventClick(BtnClick);
    }

    protected override void OnShow (){
        base.OnShow ();
    }

    protected override void OnHide (){
        base.OnHide ();
    }

    void BtnClick(GameObject go){
        if (go.name.Equals("CloseBtn"))
        {
            Hide();
        }
    }
}
