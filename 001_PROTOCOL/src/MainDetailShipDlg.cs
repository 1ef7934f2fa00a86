/*
 * Shows the detail panel for one ship: tier, name, class, description, passive, two active skill
 * icons and a scrolling grid of stat rows. Open subscribes to the user's ship-name event, fills
 * the panel through SetDetailShip from the current territory ship, hides the head UI, switches the
 * main UI and creates the 3D model camera object on first use; Close_End undoes these steps.
 * SetDetailShip chooses the ship and stores its id and kind, then SetShipStatus rebuilds
 * _listGridItem and inserts it into the InfinityGrid. Button handlers open other forms (skill
 * popup, paint, rename, disassemble) for the ship held by
 * TerritoryObjectController.CurTerritoryObjectController.
 */
using UnityEngine;

using System.Collections.Generic;

using ValtaNix;

using ScrollGrid;

using DEFINE;
using Datas;
using Vector3 = UnityEngine.Vector3;

public class MainDetailShipDlg : UIForm
{ 
	/// <summary>
	/// Form name of this dialog; OnClick_Exit closes the form with the same text written as a
	/// literal.
	/// </summary>
	public const string s_strDlgFileName = "MainDetailShipDlg";
	/// <summary>
	/// Control keys that BindControl&lt;Components&gt; binds and that GetControl, SetText,
	/// SetSprite and BindEvent look up.
	/// </summary>
	public enum Components
	{
		Label_Title				= 0,
		Label_MoreInfo			= 1,
		Label_Ship_Tier			= 2,
		Label_Ship_Name         = 3,
		Label_Ship_Type         = 4,
		Label_Ship_Detail       = 5,
		Label_ShipSkill			= 6,
		Sprite_SelectUnitType	= 7,
		Label_Ship_Passive		= 8,
		Button_Sailor			= 9,
		Button_Repair			= 10,
		Button_Upgrade			= 11,
		Button_Return			= 12,
		Button_MoreInfo			= 13,
		Button_Sell				= 14,
		Button_Name				= 15,
		blackbar12              = 16,
		Grid_Info				= 17,
		Label_KindInfo          = 18,
		Label_Contetns          = 19,
		Sprite_SkillBgIcon_01   = 20,
		Sprite_SkillBgIcon_02   = 21,
		Sprite_SkillBgBg_01		= 22,
		Sprite_SkillBgBg_02		= 23,
	}

	/// <summary>
	/// Camera prefab instance for the 3D model view, created the first time Open runs and
	/// deactivated in Close_End.
	/// </summary>
	private GameObject                          showModelObject;
	private UI3DItemController                  ui3DItemController      = null;
	/// <summary>
	/// Local position of Button_MoreInfo taken in Init; Open puts the button back there when the
	/// ship is upgrading.
	/// </summary>
	private Vector3                             vOriPosition            = new Vector3();

	/// <summary>
	/// Row objects for the stat grid, rebuilt on each SetShipStatus call and emptied in
	/// CloseProcess.
	/// </summary>
	protected List<object>                      _listGridItem           = new List<object>();
	/// <summary>
	/// Cached in Init so SetShipStatus can set the passive label's text and colour directly.
	/// </summary>
	private UILabel                             labelPassiveName        = null;

	public MainDetailShipDlg() { }
	
	public override void Init()
	{
		// The base Init runs first so the controls exist before InitGrid and the position capture
		// read them.
		base.Init();

		InitGrid();

		vOriPosition = GetControl<UIButton>(Components.Button_MoreInfo).transform.localPosition;
		labelPassiveName = GetControl<UILabel>(Components.Label_Ship_Passive);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();

		// Binds the enum to controls, fetches the stat grid, attaches the row script to the
		// template item, hides the template and initialises the grid with no rows.
		_InfinityGrid = GetControl<InfinityGrid>(Components.Grid_Info) as InfinityGrid;

		GameObject templateItem = _InfinityGrid._serializeInfo.item;
		templateItem.AddComponent<GridItem_MainDetailShip>();
		templateItem.SetActive(false);
		List<object> emptyRows = new List<object>();

		_InfinityGrid.Init(emptyRows, templateItem);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Sailor, SailorShip);
		BindEvent<UIButton>(Components.Button_Repair, RepairShip);
		BindEvent<UIButton>(Components.Button_Upgrade, UpgradeShip);
		BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		// The Sell button runs the disassemble flow.
		BindEvent<UIButton>(Components.Button_Sell, _Click_ShipDisassmble);
		// Both skill background sprites open the same popup, which shows skills for the stored
		// _shipKind.
		BindEvent<UIButton>(Components.Sprite_SkillBgBg_01, OnClick_SkillDetailInfo);
		BindEvent<UIButton>(Components.Sprite_SkillBgBg_02, OnClick_SkillDetailInfo);
		BindEvent<UIButton>(Components.Button_MoreInfo, OnClick_SailPainting);
		BindEvent<UIButton>(Components.Button_Name, OnClick_Name);
	}

	public void OnClick_SkillDetailInfo()
	{
		var skillWnd = UIFormManager.Instance.OpenUIForm<ShipSkillPopupDlg>("ShipSkillPopupDlg");
		if (skillWnd != null)
		{
			// _shipKind comes from the last successful SetDetailShip; before that it is 0.
			skillWnd.InitPopUp(_shipKind);
			skillWnd.Open();
		}
	}

	private void OnClick_SailPainting(GameObject sender)
	{
		// This dialog hides while the paint dialog is up. Show is stored in the paint dialog's
		// _PrevUIFormShow as the callback that shows it again.
		Hide();
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);
		ShipColorDlg dlg = UIFormManager.Instance.GetUIForm<ShipColorDlg>("ShipColor_Dlg");
		if(null != dlg)
		{
			dlg.SettingShipInfo(0, 1);
			dlg.Open();
			dlg._PrevUIFormShow = Show;
		}
	}

	public override void Open()
	{
		base.Open();

        // Paired with the unsubscribe in Close_End, so the title follows renames only while the
        // dialog is open.
        NrTSingleton<User>.Instance.onChangeShipName += OnChangeShipName;

        // With no argument SetDetailShip reads the ship from the current territory object
        // controller.
        SetDetailShip();
		PublicUIMethod.CloseAllHeadUI();

		TerritoryShip ship = TerritoryObjectController.CurTerritoryObjectController.ObjectData;

		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		// The prefab is loaded only once; later opens reuse the instance, which stays parented
		// under the territory controller.
		if (showModelObject == null)
		{
			showModelObject = GameObject.Instantiate(Assets.Bundles.Load<GameObject>("Assets/Bundles/UI/Prefabs/UI3DModelCamera.prefab")) as GameObject;
			showModelObject.SetActive(false);
			showModelObject.transform.parent = TerritoryController.Instance.transform;
		}

        if (ship.status == TerritoryObject.Status.UPGRADING)
        {
			Transform RepairButton = GetControl<UIButton>(Components.Button_MoreInfo).gameObject.transform;
			RepairButton.localPosition = new Vector3(vOriPosition.x, vOriPosition.y , vOriPosition.z);

        }
		GetControl<UILabel>(Components.Label_MoreInfo).text = NTextManager.Instance.GetText("UI_PAINT");
	}
	public override void Show()
	{
		base.Show();
		// Scrolls the stat grid back to its first row each time the dialog is shown again.
		_InfinityGrid.CenterOnTarget(0);

	}

	public override void CloseProcess()
	{
		base.CloseProcess();

		// If the grid was never fetched there is nothing to clear, and _listGridItem is left as it
		// is.
		if (_InfinityGrid == null)
			return;

		_InfinityGrid.Clear();
		_listGridItem.Clear();
	}
	public override void Close()
	{
		base.Close();

        
	}

	public override void Close_End()
	{
		base.Close_End();

        NrTSingleton<User>.Instance.onChangeShipName -= OnChangeShipName;

        // Resetting the id means the next Open selects the ship again instead of keeping the old
        // one.
        _selectedShipID = 0;

		PublicUIMethod.OpenAllHeadUI();
        
		if (showModelObject)
			showModelObject.SetActive(false);

		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		// 3D뷰 조모드 선택 해제.
		if (ui3DItemController)
			ui3DItemController.InitSet3DItemInfos();

		PublicMethod.EnableTerritoryShipCamera(true);
	}

	public override InfinityGrid GetInfinityGrid ()
	{
		return _InfinityGrid;
	}

	private long _selectedShipID = 0;
	private int _shipKind = 0;

	private InfinityGrid _InfinityGrid;



	/// <summary>
	/// Fetches the grid and prepares its template. If the template already has
	/// GridItem_MainDetailShip, the grid was set up earlier and nothing else is done.
	/// </summary>
	private void InitGrid()
	{
		_InfinityGrid = GetControl<InfinityGrid>(Components.Grid_Info);

		GameObject item = _InfinityGrid._serializeInfo.item;
		if (item.GetComponent<GridItem_MainDetailShip>() != null)
			return;
		item.AddComponent<GridItem_MainDetailShip>();
		item.SetActive(false);

		_InfinityGrid.Init(new List<object>(), item);
	}

	/// <summary>
	/// shipID 0 means the current territory ship. Any other id looks up that ship's controller,
	/// makes it current and moves its camera. Any missing controller, camera or user ship info
	/// returns early, and _selectedShipID keeps its old value when the return comes before the
	/// assignment.
	/// </summary>
	public void SetDetailShip(long shipID = 0)
	{
		// shipID == 0 배 위치에서 들어옴.3D뷰	
		if( shipID == 0)
		{
			if (TerritoryObjectController.CurTerritoryObjectController == null)
				return;

			var ship = TerritoryObjectController.CurTerritoryObjectController.ObjectData;
			if (ship == null)
				return;
			_selectedShipID = ship.shipID;
		} else {
			TerritoryObjectController shipCtrl = TerritoryController.Instance.GetShipController (shipID);
			if (shipCtrl == null)
				return;
			
			// The controller must be made current here, because later handlers such as disassemble
			// and rename read CurTerritoryObjectController instead of _selectedShipID.
			Territory.SetCurTerritoryController (shipCtrl);
			
			CamController_Object cam = shipCtrl.gameObject.GetComponent<CamController_Object> ();
			if (cam == null)
				return;
			
			cam.Set_Pos ();
			
			_selectedShipID = shipID;
		}

		var userShip = NrTSingleton<User>.Instance.GetShipInfo (_selectedShipID);
		if (userShip == null)
			return;

		// Stats are recomputed before SetShipStatus reads them through GetShipStatusDetail.
		userShip.InitCurStat ();

        // 이름이 없는 배인 경우 노네임으로 표시해줌.
        if (userShip.HasNoName())
            GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_TITLE_NONAME");
        else
            GetControl<UILabel>(Components.Label_Title).text = userShip.GetShipName(false);

        // Stored for OnClick_SkillDetailInfo, which needs the kind and not the id.
        _shipKind = userShip.ShipKind;
        SetShipStatus( userShip );      
	}

	public void SetShipStatus(Ship ship)
	{
		// The grid and the list are emptied before the lookup, so a ship kind with no ShipInfo
		// entry leaves an empty grid.
		_InfinityGrid.Clear();
		_listGridItem.Clear();

        if (null == Datas.ShipInfo.Find(ship.ShipKind))
            return;

        Datas.ShipInfoData shipData = Datas.ShipInfo.Find(ship.ShipKind);

        SetText(Components.Label_Ship_Tier, PublicUIMethod.ConvertRomanNum(ship.ShipKind));
        SetText(Components.Label_Ship_Name, NTextManager.Instance.GetText(shipData.Name));

        SetSprite(Components.Sprite_SelectUnitType, PublicUIMethod.GetShipUnitClassString(shipData.UnitClass));
        SetText(Components.Label_Ship_Type, PublicUIMethod.GetShipTypeString_Common(shipData.UnitClass));
		SetTooltip(Components.Label_Ship_Type, PublicUIMethod.GetHelpString_ShipTitle(shipData.UnitClass).ToString(),
			PublicUIMethod.GetHelpString_ShipDesc(shipData.UnitClass).ToString(), eHelpPivot.BOTTOM_RIGHT, true);

        SetText(Components.Label_Ship_Detail, NTextManager.Instance.GetText(shipData.Instruction));
        
        SetText(Components.Label_ShipSkill, NTextManager.Instance.GetText("UI_SHIP_DETAIL_COMBAT_SKILL"));

		// 전용 스킬
		ShipUpgradePassiveInfoData upgradePassiveInfoData = PublicMethod.GetShipUpgradePassiveInfoData(ship.ShipUID);
        if (upgradePassiveInfoData != null)
        {
            labelPassiveName.text = NTextManager.Instance.GetText(upgradePassiveInfoData.Name);
            labelPassiveName.color = PublicUIMethod.GetShipUpgradePassiveColor(upgradePassiveInfoData);

            SetTooltip(Components.Label_Ship_Passive, "UI_HELP_SHIP_SKILL_PASSIVE", string.Format(NTextManager.Instance.GetText("UI_HELP_SHIP_SKILL_PASSIVE_DESC"), NTextManager.Instance.GetText(upgradePassiveInfoData.Name), upgradePassiveInfoData.GetUpgradePassiveStr()),
                                   eHelpPivot.BOTTOM_RIGHT, false);
        }
        else
        {
            // With no upgrade passive the label text is emptied, and no tooltip is set for it.
            SetText(Components.Label_Ship_Passive, string.Empty);
        }


        // Two fixed skill slots, spec indexes 0 and 1. A slot whose skill is not found keeps its
        // current sprite.
        var skillInfo_1 = ShipSkillInfo.Find(shipData.GetSpecActiveSkillIndex(0));
        if (skillInfo_1 != null)
        {
            SetSprite(Components.Sprite_SkillBgIcon_01, "Atlas_Icon_Skill_new", skillInfo_1.Icon);
        }


        var skillInfo_2 = ShipSkillInfo.Find(shipData.GetSpecActiveSkillIndex(1));
        if (skillInfo_2 != null)
        {
            SetSprite(Components.Sprite_SkillBgIcon_02, "Atlas_Icon_Skill_new", skillInfo_2.Icon);
		}

        var shipStatus = ship.GetShipStatusDetail(false);
        GridItem_MainDetailShipInfo key;

        // The loop starts at 1, so entry 0 of the status detail never becomes a row. For example,
        // 5 entries give 4 rows with indexes 1 to 4, and 0 or 1 entries give an empty grid.
        for (int i = 1; i < shipStatus.Count; i++)
        {
            var value = shipStatus[i];

            key = new GridItem_MainDetailShipInfo(i, ship, shipData, value.Title, value.Value, GameDefine.eBUFF_STAT_KIND.NONE);
			_listGridItem.Add(key);
		}

        // All rows are inserted in one call, at the start of the grid, after the list is built.
        _InfinityGrid.InsertRange(0, _listGridItem);
	}

	public void SailorShip()
	{
	}

	public void RepairShip()
	{
	}

	public void UpgradeShip()
	{
	}

	private void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Closing by form name sends the dialog through the close steps, where CloseProcess and
		// Close_End do the cleanup.
		UIFormManager.Instance.CloseUIForm<MainDetailShipDlg>("MainDetailShipDlg");
	}
	#region Delete_Comfirm
	
	/// <summary>
	/// Fetched the first time Comfirmation_Work runs and reused after that.
	/// </summary>
	MessageBoxDlg _MessageBoxDlg;
	/// <summary>
	/// The message text and callback are set only for an upgrading ship; otherwise the box is
	/// closed again. This dialog closes in every case.
	/// </summary>
	public void Comfirmation_Work()
	{
		UIFormManager.Instance.OpenUIForm<MessageBoxDlg>( "MessageBoxDlg");

		if ( _MessageBoxDlg == null )
		{
			_MessageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>( "MessageBoxDlg");
		}
		_MessageBoxDlg.gameObject.SetActive(true);
		TerritoryShip ship = TerritoryObjectController.CurTerritoryObjectController.ObjectData;
		
		if (ship.status == TerritoryObject.Status.UPGRADING)
		{
			_MessageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), NTextManager.Instance.GetText("UI_CANCEL_CONFIRM_CANCEL_MESSAGE"),
								NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), DeleteEventFunc);
		}
		else
		{
			UIFormManager.Instance.CloseUIForm<MessageBoxDlg>("MessageBoxDlg");
		}
		Close();
	}

	
	
	/// <summary>
	/// Callback from the message box. The status is checked again when the callback runs, and the
	/// cancel request is sent with the BUILD_SHIP command type only if the ship is still upgrading.
	/// </summary>
	public void DeleteEventFunc()
	{
		TerritoryShip ship = TerritoryObjectController.CurTerritoryObjectController.ObjectData;
		if (ship.status == TerritoryObject.Status.UPGRADING)
			NrTSingleton<Territory>.Instance.Send_GS_COMMAND_CANCEL_REQ(ship.shipID, GameDefine.eCOMMAND_TYPE.BUILD_SHIP);
	}
	#endregion

	private void _Click_ShipSell( GameObject sender )
	{
		PublicSoundMethod.Play_SelectIcon (AudioManager.ePlayType.FORCE);

		if( TerritoryObjectController.CurTerritoryObjectController == null ) return;

		TerritoryShip ship = TerritoryObjectController.CurTerritoryObjectController.ObjectData;
		if( ship == null ) return;
		
		Ship pDT = NrTSingleton<User>.Instance.GetShipInfo( ship.shipID );
		if (pDT == null) return;
		
		Ship.SellShipProcess( ship.shipID, ship.shipKind, this);
	}
	
	/// <summary>
	/// Checks in turn for a current controller, its ship data and the user's record of that ship,
	/// and returns quietly if any is missing, before opening the disassemble popup for that ship.
	/// </summary>
	private void _Click_ShipDisassmble( GameObject sender )
	{
		PublicSoundMethod.Play_SelectIcon (AudioManager.ePlayType.FORCE);
		
		if( TerritoryObjectController.CurTerritoryObjectController == null ) return;
		
		TerritoryShip ship = TerritoryObjectController.CurTerritoryObjectController.ObjectData;
		if( ship == null ) return;

		Ship pDT = NrTSingleton<User>.Instance.GetShipInfo(ship.shipID);
		if (pDT == null) 
			return;
		
		DisassemblePopupDlg dlg

			= UIFormManager.Instance.OpenUIForm<DisassemblePopupDlg>("DisassemblePopupDlg");
		
		dlg.SetDisassumbleUnit(ship.shipID, 0);
	}

    private void OnClick_Name()
    {
        // 배 이름변경
        LordReNameDlg pDlg = UIFormManager.Instance.GetUIForm<LordReNameDlg>("LordReNameDlg");

        if (pDlg == null)
			return;

        // The rename dialog is set to ship-name mode and given the current ship id before Open, so
        // it opens on this ship.
        pDlg.NameMode           = LordReNameDlg.eNameMode.SHIPNAME;
        pDlg._selectedShipID    = TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID;
        pDlg.Open();        
    }

    /// <summary>
    /// The ship is taken from the event's id, not _selectedShipID, and its name goes into the title
    /// without the no-name text check used in SetDetailShip.
    /// </summary>
    private void OnChangeShipName(long shipid, string shipname)
    {
        Ship ship = NrTSingleton<User>.Instance.GetShipInfo(shipid);
        GetControl<UILabel>(Components.Label_Title).text = ship.GetShipName(false);
    }
}
