/*
 * A ship information dialog whose return button closes it. Each Open calls SetShipInfo before the
 * dialog is used.
 */
using UnityEngine;

public class BattleShipInfoDlg_Dummy : UIForm
{
    public MailContents_Battle contents;

    public enum Components
    {
        Button_Return,
        Label_ShipInfo,
    }
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
        
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, Click_Return);
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();

        SetShipInfo();
    }

    public override void Close()
    {
        base.Close();
    }

    void SetShipInfo()
    {
    }

    void Click_Return()
    {
        Close();
    }
}
