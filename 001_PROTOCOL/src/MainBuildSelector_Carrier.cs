/*
 * Ring menu for the currently selected carrier, offering the carrier change list, a repair or an
 * upgrade. BindUIEvents reads Territory's carrier flags in a fixed priority (upgrade in progress,
 * upgrade completed, repair needed, not being repaired) and lays out Button_02 and Button_03 for
 * the first one that matches; GetButtonCount reads the same flags when the dialog is in carrier
 * mode. Nothing is bound unless a carrier controller with object data exists and at least one
 * current work ID is present. The repair and upgrade handlers pass the current carrier's ID to
 * their dialogs.
 */
using UnityEngine;
using ValtaNix;

public class MainBuildSelector_Carrier : MainBuildSelectDlg.MainBuildSelector
{
	protected CarrierOrganizationDlg _carrierOrganzationDlg;

	public MainBuildSelector_Carrier(MainBuildSelectDlg i_dlg) : base(i_dlg) { }

	public override int GetButtonCount()
	{
		// Repairing or a completed upgrade gives two buttons; outside carrier mode, or when no
		// flag holds, three are reported.
		if( GetMainBuildSelectMode() == MainBuildSelectDlg.SelectMode.SelectMode_Carrier )
		{
			if( NrTSingleton<Territory>.Instance.IsCarrierArmyRepairing() || NrTSingleton<Territory>.Instance.IsCarrierUpgradeCompleted() )
				return 2;
			else if( NrTSingleton<Territory>.Instance.IsCarrierUpgradeWork() || NrTSingleton<Territory>.Instance.IsNeedCarrierRepair() )
				return 3;
		}
		return 3;
	}


	public override void BindUIEvents ()
	{
		base.BindUIEvents();
		
		if(TerritoryCarrierController.curCarrierController==null)
			return;
		if(TerritoryCarrierController.curCarrierController.ObjectData == null)
			return;
		Datas.CarrierInfoData InfoData = Datas.CarrierInfo.Find(TerritoryCarrierController.curCarrierController.ObjectData.carrierKind);

		// With no current work the method returns before any of the buttons below are bound.
		if ( _mainBuildSelectDlg.CurWorkID.Count <= 0 )		// Null 체크
			return;

		DEFINE.GameDefine.eCOMMAND_TYPE type = _GetCurWorkType()[0];

		// An upgrade in progress puts the change-list button on Button_03 alone, while the later
		// branches use Button_02 for it.
		if (NrTSingleton<Territory>.Instance.IsCarrierUpgradeWork())
		{
			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_03, OnClick_ChangeCarrier );
			_mainBuildSelectDlg.GetControl<UIButton>( MainBuildSelectDlg.Components.Button_03 ).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>( MainBuildSelectDlg.Components.Sprite_03 ).spriteName = "common_icon_refresh";
			_mainBuildSelectDlg.GetControl<UILabel>( MainBuildSelectDlg.Components.Label_03 ).text = NTextManager.Instance.GetText("UI_CARRIERSSHIPYARD_BUTTON_LIST");
		}
		else if( NrTSingleton<Territory>.Instance.IsCarrierUpgradeCompleted() )
		{
			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_02, OnClick_ChangeCarrier );
			_mainBuildSelectDlg.GetControl<UIButton>( MainBuildSelectDlg.Components.Button_02 ).gameObject.SetActive(true);			
			_mainBuildSelectDlg.GetControl<UISprite>( MainBuildSelectDlg.Components.Sprite_02 ).spriteName = "common_icon_refresh";
			_mainBuildSelectDlg.GetControl<UILabel>( MainBuildSelectDlg.Components.Label_02 ).text = NTextManager.Instance.GetText("UI_CARRIERSSHIPYARD_BUTTON_LIST");
		}
		else if( NrTSingleton<Territory>.Instance.IsNeedCarrierRepair() )
		{
			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_02, OnClick_ChangeCarrier );
			_mainBuildSelectDlg.GetControl<UIButton>( MainBuildSelectDlg.Components.Button_02 ).gameObject.SetActive(true); 
			_mainBuildSelectDlg.GetControl<UISprite>( MainBuildSelectDlg.Components.Sprite_02 ).spriteName = "common_icon_refresh";
			_mainBuildSelectDlg.GetControl<UILabel>( MainBuildSelectDlg.Components.Label_02 ).text = NTextManager.Instance.GetText("UI_CARRIERSSHIPYARD_BUTTON_LIST");

			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_03, Click_Repair );
			_mainBuildSelectDlg.GetControl<UIButton>( MainBuildSelectDlg.Components.Button_03 ).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>( MainBuildSelectDlg.Components.Sprite_03 ).spriteName = "icon_ShipRepair";
			_mainBuildSelectDlg.GetControl<UILabel>( MainBuildSelectDlg.Components.Label_03 ).text = NTextManager.Instance.GetText("UI_CARRIERSSHIPYARD_BUTTON_REPAIR");
		}
		else if( NrTSingleton<Territory>.Instance.IsCarrierArmyRepairing() == false )
		{
			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_02, OnClick_ChangeCarrier );
			_mainBuildSelectDlg.GetControl<UIButton>( MainBuildSelectDlg.Components.Button_02 ).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>( MainBuildSelectDlg.Components.Sprite_02 ).spriteName = "common_icon_refresh";
			_mainBuildSelectDlg.GetControl<UILabel>( MainBuildSelectDlg.Components.Label_02 ).text = NTextManager.Instance.GetText("UI_CARRIERSSHIPYARD_BUTTON_LIST"); 

			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_03, Click_Upgrade );
			_mainBuildSelectDlg.GetControl<UIButton>( MainBuildSelectDlg.Components.Button_03 ).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>( MainBuildSelectDlg.Components.Sprite_03 ).spriteName = "icon_ShipUpgrade";
			_mainBuildSelectDlg.GetControl<UILabel>( MainBuildSelectDlg.Components.Label_03 ).text = NTextManager.Instance.GetText( "UI_BUILDING_MENU_COMMON_UPGRADE" );
		}
		
	}

	private void OnClick_ChangeCarrier(GameObject pSender)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

		// Opens the change dialog for the user's carrier, switches the main UI to the FREE state
		// and closes the selector.
		CarrierChangeDlg dlg = UIFormManager.Instance.OpenUIForm<CarrierChangeDlg>("CarrierChangeDlg");

		if (dlg != null)
		{
			dlg.InitDlg(NrTSingleton<User>.Instance.CARRIERID);
		}

		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		Close();
	}

	public override void Open()
	{
		base.Open();

		AttachQuestEffect();
	}

	private void Click_Repair(GameObject pSender)
	{
		// Unlike the change button, repair and upgrade fetch the form with GetUIForm, set its
		// selected carrier ID from the current controller, and then call Open on it.
		CarrierRepairDlg dlg = UIFormManager.Instance.GetUIForm<CarrierRepairDlg>("CarrierRepairDlg");
		if (dlg != null)
		{
			dlg.selectCarrierID = TerritoryCarrierController.curCarrierController.ObjectData.carrierID;
			dlg.Open();
		}
		Close();
	}

	private void Click_Upgrade(GameObject pSender)
	{
		CarrierUpgradeDlg dlg = UIFormManager.Instance.GetUIForm<CarrierUpgradeDlg>("CarrierUpgradeDlg");
		if (dlg != null)
		{
			dlg.selectCarrierID = TerritoryCarrierController.curCarrierController.ObjectData.carrierID;
			dlg.Open();
		}
		Close();
	}
}
