/*
 * Shows the details of one owned ship with a 3D model of it, and offers three buttons: return,
 * open the sail painting dialog, or sell. SetShipData is the entry point. It looks up the ship,
 * fills the title and twelve detail labels through SetDetailShip, and hides the head and main UI.
 * It then takes a pooled model from RecycleManager, places it under the "3DShipRoot" child,
 * applies the sail pattern and hides the unit setting dialog. Closing undoes this: CloseProcess
 * reactivates the unit setting dialog and Close_End reopens the head and main UI. Selling hands
 * this dialog to Ship.SellShipProcess, and the confirm button of SellShipProcess here calls
 * Ship.SellShip and closes the form.
 */
using DEFINE;
using Datas;
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class CarrierDetailShipDlg : UIForm
{
    /// <summary>
    /// Deactivated and destroyed in Close_End when it is set.
    /// </summary>
    private GameObject showModelObject = null;

    /// <summary>
    /// When present, reset through InitSet3DItemInfos in Close_End.
    /// </summary>
    private UI3DItemController ui3DItemController;

    /// <summary>
    /// Bound by name through BindControl&lt;Components&gt;. The twelve Label_Contetns entries are
    /// passed in numeric order to Ship.SetUIDetail.
    /// </summary>
    public enum Components
    {
        Label_Title,
        Label_Contetns1,
        Label_KindInfo1,
        Label_Contetns2,
        Label_KindInfo2,
        Label_Contetns3,
        Label_KindInfo3,
        Label_Contetns4,
        Label_KindInfo4,
        Label_Contetns5,
        Label_KindInfo5,
        Label_Contetns6,
        Label_KindInfo6,
        Label_Contetns7,
        Label_KindInfo7,
        Label_Contetns8,
        Label_KindInfo8,
        Label_Contetns9,
        Label_KindInfo9,
        Label_Contetns10,
        Label_KindInfo10,
        Label_Contetns11,
        Label_KindInfo11,
        Label_Contetns12,
        Label_KindInfo12,

        Label_MoreInfo,
        Button_Return,
        Button_MoreInfo,
        Button_Sell,

        blackbar12,
    }

    /// <summary>
    /// Cached on the first Comfirmation_Work call and reused after that.
    /// </summary>
    MessageBoxDlg _MessageBoxDlg = null;

    private Ship shipData = null;
    /// <summary>
    /// Zeroed by Open and at the start of SetShipData. It is set again only when the ship lookup
    /// succeeds, so it stays 0 if no ship could be found.
    /// </summary>
    public long _SelectShipID = 0;
    public long _SelectShipKind = 0;

    /// <summary>
    /// Pooled instance owned by RecycleManager. It is released under RecyclerKind before a
    /// replacement is made.
    /// </summary>
    GameObject _goShipModel = null;

    /// <summary>
    /// Filled by ref in MakeShipRecycleModel. Only a positive value lets SetShipData release the
    /// old model.
    /// </summary>
    int             RecyclerKind;

    Transform _trShipRoot           = null;

    Transform _trCamRot             = null;
    Transform _trCamera_ShipUpgrade = null;

    /// <summary>
    /// Holds one transform per silhouette objData entry. Entries are appended each time a model is
    /// built.
    /// </summary>
    List<Transform> _trShipCamPoint = new List<Transform>();

    GameObject _goShadow = null;

    private Vector3 vOriPosition = Vector3.zero;

    public override void Init()
    {
        base.Init();
        // Keeps the paint button's starting local position, taken after base initialisation.
        vOriPosition = GetControl<UIButton>(Components.Button_MoreInfo).transform.localPosition;
    }
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(OnClick_Exit));
        BindEvent<UIButton>(Components.Button_Sell, _Click_ShipSell);
        BindEvent<UIButton>(Components.Button_MoreInfo, OnClick_SailPainting);
    }

    private void OnClick_SailPainting(GameObject sender)
    {
        Hide();
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // Reports the click to the tutorial with this dialog's object name and the button's name.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);
        ShipColorDlg shipcolordlg = UIFormManager.Instance.OpenUIForm<ShipColorDlg>("ShipColor_Dlg", "UI Root");
        shipcolordlg.SettingShipInfo(_SelectShipID);
        // Gives the color dialog this form's Show method as _PrevUIFormShow.
        shipcolordlg._PrevUIFormShow = Show;
    }

    public override void Open()
    {
        base.Open();

        // Open only clears the selection, so SetShipData must be called afterwards to fill the
        // dialog.
        _SelectShipID  = 0;
        _SelectShipKind = 0;
    }
    public override void CloseProcess()
    {
        base.CloseProcess();
        UnitSettingDlg dlg = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg", "UI Root");
        // Brings back the unit setting dialog that SetShipData deactivated, but only if it exists
        // and is inactive.
        if( dlg != null && dlg.gameObject.activeInHierarchy == false )
        {
            dlg.gameObject.SetActive(true);
        }
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Close_End()
    {
        base.Close_End();
        PublicUIMethod.OpenAllHeadUI();

        if (showModelObject)
        {
            showModelObject.SetActive(false);
            GameObject.Destroy(showModelObject);
        }
        // Turns the main UI back on, matching the false calls made in SetShipData.
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        if (ui3DItemController)
        {
            ui3DItemController.InitSet3DItemInfos();
        }
    }

    /// <summary>
    /// Reapplies the ship's current sail painting to the model already shown, without rebuilding
    /// it. It does nothing if there is no model, if the ship is no longer found, or if there is no
    /// painting info.
    /// </summary>
    public void UpdateShipSailPainting()
    {
        if( _goShipModel == null )
        {
            return;
        }

        Ship ship = NrTSingleton<User>.Instance.GetShipInfo(_SelectShipID);
        if (ship == null)
        {
            return;
        }

        ShipDyeController sdc = _goShipModel.GetComponent<ShipDyeController>();
        if( sdc != null )
        {
            PROTOCOL.COMMON.SHIP_SAIL_PAINTING sip = ship.GetShipSailPaintingInfo();
            if ( sip != null)
            {
                sdc.SetShipPattern(ref sip);
            }
        }
    }

    public void SetShipData(long shipID)
    {
        // Clearing first means that a failed lookup leaves no selection from a previous ship.
        _SelectShipID = 0;
        _SelectShipKind = 0;

        Ship p_rShip = NrTSingleton<User>.Instance.GetShipInfo(shipID);

        if( p_rShip == null )
        {
            return;
        }

        shipData = p_rShip;
        // The labels are filled before the model is set up, so they still show even if a later
        // step returns early.
        SetDetailShip();

        PublicUIMethod.CloseAllHeadUI();
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        GetControl<UILabel>(Components.Label_MoreInfo).text = NTextManager.Instance.GetText("UI_PAINT");


        // Looks up the same ship again by its UID. Its UID and kind become the selection, and its
        // painting info is used for the model.
        Ship p_rShipUpgradeBase = NrTSingleton<User>.Instance.GetShipInfo(shipData.ShipUID);

        if (p_rShipUpgradeBase == null)
        {
            return;
        }

        _SelectShipID = p_rShipUpgradeBase.ShipUID;
        _SelectShipKind = p_rShipUpgradeBase.ShipKind;

        _trCamRot = transform.FindChildRecursive("LookAt");
        _trCamera_ShipUpgrade = transform.FindChildRecursive("Camera_ShipUpgrade");
        _trShipRoot = transform.FindChildRecursive("3DShipRoot");

        // If RecyclerKind is not positive, an existing model is kept and the build block below is
        // skipped.
        if (_goShipModel != null && RecyclerKind > 0)
        {
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
            _goShipModel = null;
        }

        if (_goShipModel == null)
        {
            _goShipModel = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ._TSHIP_BEG_, p_rShipUpgradeBase.ShipKind, ref RecyclerKind);
            if (_goShipModel == null)
            {
                // If no model can be made, no model is stored and the setup
                // below is skipped. This return also comes before the unit setting dialog is
                // hidden and the main UI call at the end.
                return;
            }
            _goShipModel.SetActive(true);
            PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel);
            PublicMethod.VisibleHeadUpIcon(_goShipModel, false);

            // The model is parented under the 3D root and moved to the NGUI_3D layer so the
            // dialog's 3D view renders it.
            _goShipModel.transform.parent = _trShipRoot.transform;
            _goShipModel.transform.SetLayersRecursively("NGUI_3D");
            _goShipModel.transform.localPosition = Vector3.zero;
            _goShipModel.transform.localRotation = Quaternion.Euler(0, 0, 0);
            // The negative X scale mirrors the model horizontally; all three axes are scaled by
            // 100.
            _goShipModel.transform.localScale = new Vector3(-100f, 100f, 100f);

            ShipDyeController sdc = _goShipModel.GetComponent<ShipDyeController>();
            if( sdc != null )
            {
                PROTOCOL.COMMON.SHIP_SAIL_PAINTING sip = p_rShipUpgradeBase.GetShipSailPaintingInfo();
                if (sip != null)
                {
                    sdc.SetShipPattern( ref sip );
                }
            }

            ShipSilhouetteController sc = _goShipModel.GetComponent<ShipSilhouetteController>();
            if( sc != null )
            {
                // Looks up camera points named "p0", "p1" and so on. For example, three silhouette
                // entries add "p0", "p1" and "p2".
                for (int i = 0; i < sc.objData.Count; i++)
                {
                    _trShipCamPoint.Add(transform.FindChildRecursive("p" + i));
                }
            }

            ShadowController ssc = _goShipModel.GetComponentInChildren<ShadowController>();
            if( ssc != null )
            {
                _goShadow = ssc.gameObject;
            }

            
            ShipAniController sac = _goShipModel.GetComponent<ShipAniController>();
            if( sac != null )
            {
                // Creates the territory idle wave effect for the model.
                sac.MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE);
            }                
        }
        // Deactivates the unit setting dialog while this one is shown; CloseProcess turns it back
        // on.
        UnitSettingDlg dlg = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg", "UI Root");
        if (dlg != null && dlg.gameObject.activeInHierarchy)
        {
            dlg.gameObject.SetActive(false);
        }

        PublicUIMethod.MainUI(false,true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    /// <summary>
    /// Needs shipData to be set and a ShipInfo entry for its kind. Otherwise the labels keep their
    /// previous text.
    /// </summary>
    public void SetDetailShip()
    {
        if (shipData == null)
        {
            return;
        }

        Datas.ShipInfoData data = Datas.ShipInfo.Find(shipData.ShipKind);
        if (data == null)
        {
            return;
        }

        GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText(data.Name);

        // Ship.SetUIDetail receives the content labels in order, from 1 to 12.
        shipData.SetUIDetail(new UILabel[] {
                       GetControl<UILabel>(Components.Label_Contetns1),
                       GetControl<UILabel>(Components.Label_Contetns2),
                       GetControl<UILabel>(Components.Label_Contetns3),
                       GetControl<UILabel>(Components.Label_Contetns4),
                       GetControl<UILabel>(Components.Label_Contetns5),
                       GetControl<UILabel>(Components.Label_Contetns6),
                       GetControl<UILabel>(Components.Label_Contetns7),
                       GetControl<UILabel>(Components.Label_Contetns8),
                       GetControl<UILabel>(Components.Label_Contetns9),
                       GetControl<UILabel>(Components.Label_Contetns10),
                       GetControl<UILabel>(Components.Label_Contetns11),
                       GetControl<UILabel>(Components.Label_Contetns12) });
    }


    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<CarrierDetailShipDlg>("CaveDetailShipDlg");
    }

    /// <summary>
    /// Opens the shared message box and caches it. Only when the ship's work command type is 10
    /// does it set the cancel prompt with DeleteEventFunc as the confirm action. This dialog closes
    /// in every case.
    /// </summary>
    public void Comfirmation_Work()
    {
        UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        if (_MessageBoxDlg == null)
        {
            _MessageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        }
        _MessageBoxDlg.gameObject.SetActive(true);
        //Message Box 초기화.
        PROTOCOL.COMMON.WORK_INFO rWorkInfo = NrTSingleton<Territory>.Instance.GetWorkInfoByTargetIDX(shipData.ShipUID);
        if (rWorkInfo.COMMANDTYPE == 10)
        {
            _MessageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                NTextManager.Instance.GetText("UI_CANCEL_CONFIRM_CANCEL_MESSAGE"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                DeleteEventFunc, null, null, MessageBoxDlg.DlgTypeFlag.None);
        }
        Close();
    }

    public void DeleteEventFunc()
    {
        // Work info is fetched again when the button is pressed rather than reused from
        // Comfirmation_Work, so the check reflects the state at that moment.
        PROTOCOL.COMMON.WORK_INFO rWorkInfo = NrTSingleton<Territory>.Instance.GetWorkInfoByTargetIDX(shipData.ShipUID);
        if (rWorkInfo.COMMANDTYPE == 10)
        {
            // Sends the cancel request for the ship's UID as a SHIP_CREATE command.
            NrTSingleton<Territory>.Instance.Send_GS_COMMAND_CANCEL_REQ(shipData.ShipUID, GameDefine.eCOMMAND_TYPE.SHIP_CREATE);
        }
    }

    #region MessageCallback

    static private MessageBoxDlg.VoidDelegate btx;
    void _Click_ShipSell(GameObject sender)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        // Nothing happens if the user no longer holds this ship.
        Ship p_rShip = NrTSingleton<User>.Instance.GetShipInfo(shipData.ShipUID);
        if (p_rShip == null)
        {
            return;
        }
        Ship.SellShipProcess(shipData.ShipUID, shipData.ShipKind, this);
    }

    public void SellShipProcess(long shipID, int shipKind)
    {
        // Without a building of kind 7 no confirmation is shown; its posIndex is the position sent
        // with the sale.
        TerritoryBuildingController ShipyardBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(7);

        if (ShipyardBuildingController == null)
        {
            //도크가 없는데 판매 버튼 누름;
            return;
        }

        // On confirm, the first delegate plays a sound, sells the ship with the building position
        // cast to short, and closes this dialog. The cancel delegate is empty.
        MessageBoxDlg baseMessageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        baseMessageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
            NTextManager.Instance.GetText("UI_DOCK_MESSAGE_COMPLETE_SELLING_SHIP_ADVICE"),
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
             delegate ()
             {
                 AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);
                 // The building controller is captured by the closure, so posIndex is read when
                 // the confirm button is pressed.
                 Ship.SellShip(shipID, shipKind, (short)ShipyardBuildingController.BuildingData.posIndex);
                 Close();
             },
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
             delegate ()
             {
             },
            MessageBoxDlg.DlgTypeFlag.None);
    }

    #endregion MessageCallback

}
