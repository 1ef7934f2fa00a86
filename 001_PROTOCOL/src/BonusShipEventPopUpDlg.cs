/*
 * A popup whose X button and back collider are both bound directly to Close; it has no other
 * behaviour.
 */
using UnityEngine;
using UnityEngine.Events;
using ValtaNix;


public class BonusShipEventPopUpDlg : UIForm
{
    #region Event
    public UnityAction CallbackEvent { get; private set; }
    #endregion

    enum Components
    {
        Back_Collider,
        Button_x,
    }

    public BonusShipEventPopUpDlg() { }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_x, Close);
        BindEvent<UIButton>(Components.Back_Collider, Close);
    }
}
