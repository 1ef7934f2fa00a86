/*
 * Shows the result screen after a carrier upgrade. A caller first picks the carrier by ID with
 * SetSelectCarrier. Open then hides the head and back UI and fills the labels, texture and sound
 * from that carrier's static table row. The OK button runs OnClick_Return, which either hides the
 * upgrade icon on the field object or starts the upgrade effect on the territory carrier,
 * depending on the current main stage, and then closes. Close_End restores the UI that Open hid.
 */
using UnityEngine;

public class CarrierLevelUpDlg : UIForm
{
    public enum Components
    {
        Button_OK,
        Label_GetReward,
        Label_UpgradeText,
        Label_Level_Carrier,
        Texture_Carrier,
        Label_Name_Carrier,
        Label_Grade_Carrier,
        Label_Detail_Carrier,
        
    }

    /// <summary>
    /// Player-owned carrier stored by SetSelectCarrier; SetCarrierInfo reads it, and OnClick_Return
    /// reads its ID outside the field stage.
    /// </summary>
    Carrier curCarrierInfo = null;

    /// <summary>
    /// Static table row found by the carrier's kind; it feeds every label, the texture and the
    /// level shown.
    /// </summary>
    Datas.CarrierInfoData NrCarrierInfo = null;

    public CarrierLevelUpDlg()
    {

    }
    public override void Init()
    {
        base.Init();
            
    }
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_OK, () => OnClick_Return());
    }
    public override void Open()
    {
        base.Open();
        PublicUIMethod.CloseAllHeadUI();
        PublicUIMethod.HideBackUI(); 
        // This runs after base.Open, so a carrier must already be selected. With none selected,
        // SetCarrierInfo returns at once and the labels keep their earlier contents.
        SetCarrierInfo();
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Close_End()
    {
        base.Close_End();
        PublicUIMethod.OpenAllHeadUI();
        PublicUIMethod.ShowBackUI();
    }
    /// <summary>
    /// Returns false and leaves curCarrierInfo null when the user has no carrier with that ID; a
    /// later Open then fills nothing carrier-specific.
    /// </summary>
    public bool SetSelectCarrier(long CarrierID)
    {
        curCarrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(CarrierID);

        if( curCarrierInfo == null )
            return false;

        return true;
    }
    public void SetCarrierInfo()
    {
        if(curCarrierInfo == null)
            return;

        // If the kind is missing from the table, the method returns before any label is set and
        // before the level-up sound plays.
        NrCarrierInfo = Datas.CarrierInfo.Find(curCarrierInfo.m_iCarrierKind);
        if( NrCarrierInfo == null )
            return;

        SetText(Components.Label_UpgradeText, ValtaNix.NTextManager.Instance.GetText("PUSH_MESSAGE_CARRIER_UPGRADE_COMPLETE"));
        GetControl<UITexture>(Components.Texture_Carrier).material = PublicUIMethod.GetCarrierMaterialPath(NrCarrierInfo);
        SetText(Components.Label_Level_Carrier, PublicUIMethod.GetLevelString(NrCarrierInfo.Level));
        SetText(Components.Label_Name_Carrier, ValtaNix.NTextManager.Instance.GetText(NrCarrierInfo.Name));
        SetText(Components.Label_Grade_Carrier, PublicUIMethod.GetSquadronGradeStringKey(NrCarrierInfo.Grade));
        SetText(Components.Label_Detail_Carrier, ValtaNix.NTextManager.Instance.GetText(NrCarrierInfo.Instruction));
        SetText(Components.Label_GetReward, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        PublicSoundMethod.Play_CarrierLevelUp(AudioManager.ePlayType.FORCE);
    }
    void OnClick_Return()
    {
        // On the field stage, the carrier is reached through the OVERLORD field map. The
        // forward-deploy X and Y values are truncated to ints and used as the cell, with Y stored
        // in pos.z. On any other stage, the territory controller is asked for the carrier by its
        // ID.
        if (GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            Vector3 pos = Vector3.zero;
            pos.x = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosX();
            pos.z = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosY();

            GameLogic.Field.FieldType fType = GameLogic.Field.FieldType.OVERLORD;

            FieldObject fieldObject = FieldMapManager.Get(fType).fManager.GetFieldObject((int)pos.x, (int)pos.z);
            if(null != fieldObject)
                fieldObject.HideCarrierUpgradeIcon();
        }
        else
        {
            TerritoryCarrierController tcc = TerritoryController.Instance.GetCarrierController(curCarrierInfo.m_iCarrierID);

            if (tcc != null)
                tcc.StartCarrierUpgradeEffect();
        }

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
}
