/*
 * A confirmation popup that holds one optional callback, stored by Set. The join button runs the
 * callback if one is set and then closes the popup. The close button and the background collider
 * close it without running the callback.
 */
using UnityEngine;
using ValtaNix;
using DEFINE;

public class GuildJoinPopupDlg : UIForm
{
    public UnityEngine.Events.UnityAction CallbackEvent { get; private set; }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_GuildJoin, OnClick_Excute);
        BindEvent<UIButton>(Components.Button_x, Close);
        BindEvent<UIButton>(Components.Back_Collider, Close);
    }

    private void OnClick_Excute()
    {
        if(null != CallbackEvent)
        {
            CallbackEvent();
        }
        Close();
    }

    public void Set(UnityEngine.Events.UnityAction CallbackEvent)
    {
        this.CallbackEvent = CallbackEvent;
    }

    private enum Components
    {
        Back_Collider,
        Button_GuildJoin,
        Button_x,
    }
}
