/*
 * Shows the user's ships, squadrons or army for the carrier force in one grid and updates five
 * resource labels. Show(state, uidList) picks the collection by ShowState. It resets the items,
 * hands the matching user data to the base list builder along with the check, selection-check and
 * selection delegates, and then displays the items. Picking an entry opens the acceleration dialog
 * while the unit is repairing and a detail popup otherwise. The Show override centres the grid on
 * its first item, and CloseProcess empties the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using DEFINE;

public class UnitSettingDlg : BaseGridDlg
{
	/// <summary>
	/// Child controls bound by BindControl; these members are the keys for GetGameObject,
	/// GetControl and BindEvent.
	/// </summary>
	private enum Components
	{
		Button_Return,
		Grid_Unit,
		Label_Money_Food,
		Label_Money_Iron,
		Label_Money_Oil,
		Label_Money_Silver,
		Label_Money_Gold
	}
	public UnitSettingDlg()
	{
	}

    public override void Init()
    {
        base.Init();

		// Hands the bound Grid_Unit object to the base grid setup; Show, CloseProcess and the
		// Update*Info methods all work through the resulting Grid.
		InitGrid(GetGameObject(Components.Grid_Unit));
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Show()
    {
        base.Show();

		// Runs on every show, so the list opens on item 0 rather than where it was left.
		Grid.CenterOnTarget(0);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    public override void CloseProcess()
    {
		base.CloseProcess();

		// Skips a grid that was never set up. Otherwise RemoveRange(0, total) drops every row, so
		// the next Show(state, ...) rebuilds from an empty list.
		if (Grid == null)
			return;
		Grid.RemoveRange(0, Grid._dataManager._TotalDataCount);
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

	public void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// True only for a non-null ship with a non-negative UID and ShipGroupID 0. When isCarrier is
	/// set, CarrierID must also be positive. For example, UID 5, group 0, isCarrier true and
	/// CarrierID 0 gives false.
	/// </summary>
	private bool CheckShip(Ship ship, bool isCarrier = false)
	{
		if (ship == null)
			return false;

		if (ship.ShipUID < 0)
			return false;

		if (isCarrier && ship.CarrierID <= 0)
			return false;

		if (ship.ShipGroupID != 0)
			return false;

		return true;
	}

	/// <summary>
	/// Needs a positive ID, a positive level and a positive aircraft kind, plus a positive carrier
	/// ID when isCarrier is set. For example, level 3 with aircraft kind 0 returns false.
	/// </summary>
	private bool CheckSquadron(Squadron squadron, bool isShowCoolTime = false, bool isCarrier = false)
	{
		if (squadron == null)
			return false;

		if (squadron.m_lSquadronID <= 0 || 
			(squadron.m_sSquadronPosition <= 0 && squadron.m_iAircraftKind <= 0))
			return false;

		if (squadron.m_sSquadronLevel <= 0 || squadron.m_iAircraftKind <= 0)
			return false;

		if (isCarrier && squadron.m_lCarrierID <= 0)
			return false;

		return true;
	}

	/// <summary>
	/// Only checks that the uid still resolves to a ship in the user's data.
	/// </summary>
	public bool CheckSelectShip(long uid, bool showAlarm)
	{
		Ship curShip = NrTSingleton<User>.Instance.GetShipInfo(uid);
		if (curShip == null)
			return false;

		return true;
	}

	public bool CheckSelectSquadron(long uid, bool showAlarm)
	{
		Squadron squadron = NrTSingleton<User>.Instance.GetSquadron(uid);
		if (squadron == null)
			return false;

		return true;
	}

	/// <summary>
	/// Passes the ship grid type to the base row refresh; the squadron and army variants differ
	/// only in the type they pass.
	/// </summary>
	public void UpdateShipInfo()
	{
		UpdateGridItemInfo(GridItem_Base.GridType.eGridTypeShip);
	}

	public void UpdateSquadronInfo()
	{
		UpdateGridItemInfo(GridItem_Base.GridType.eGridTypeSquadron);
	}

	public void UpdateArmyInfo()
	{
		UpdateGridItemInfo(GridItem_Base.GridType.eGridTypeArmy);
	}

	public void SelectShip(System.Action func, long uid)
	{
		Ship curShip = NrTSingleton<User>.Instance.GetShipInfo( uid );
		if ( curShip == null )
			return;

		// For a ship under repair, the acceleration dialog is configured with the ship's work
		// index before it opens. The early return keeps the detail popup closed.
		if ( curShip.IsShipRepairing )
		{
            AccelerationDlg accelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
            if (accelerationDlg != null)
            {
                long workIDX = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(uid);
                accelerationDlg.SetUnit_ByWorkID(workIDX);
                UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
            }

            return;
		}
		
		// Clears IsFromBunker before InitPopUp fills the popup from the ship's kind and data.
		ShipyardDetailDlg shipDetailDlg = UIFormManager.Instance.OpenUIForm<ShipyardDetailDlg>( "Popup_Hangar_2", "UI Root" );
		if ( shipDetailDlg != null )
		{
			shipDetailDlg.IsFromBunker = false;
			shipDetailDlg.InitPopUp( curShip.ShipKind, curShip );			
		}
	}

	public void SelectSquadron(System.Action func, long uid)
	{
		Squadron squadron = NrTSingleton<User>.Instance.GetSquadron(uid);
		if (squadron == null)
			return;

		// The aircraft row for this kind and level is required before anything opens, including
		// the repair acceleration path.
		Datas.AircraftInfoData data = Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
		if (data == null)
			return;

		if (squadron.IsSquadronRepairing() == true)
		{
			AccelerationDlg accelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
			if (accelerationDlg != null)
			{
				long workIDX = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(uid);
				accelerationDlg.SetUnit_ByWorkID(workIDX);
				UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
			}

			return;
		}
		
		// Opens the same Popup_Hangar_2 form as ships, typed as Popup_Hangar and set to the
		// owned-squadron detail mode.
		Popup_Hangar squadronDetailDlg = UIFormManager.Instance.OpenUIForm<Popup_Hangar>("Popup_Hangar_2", "UI Root");
		if (squadronDetailDlg != null)
			squadronDetailDlg.InitPopUp(Popup_Hangar.eCurrentType.eTypeMoreInfoHaveSquadron, squadron, data);
	}

	public void SelectArmy(System.Action func, long uid)
	{
		CorpsStatusDlg dlg = CorpsStatusDlg.OpenCorpsStatusDlg();
	}
	
	/// <summary>
	/// Stores the state, and each handled case follows InitItemList, then Set*List, then
	/// ShowItemList. The ship and squadron lists receive uidList, while the army list gets null. A
	/// state no case handles leaves the items as they were.
	/// </summary>
	public void Show(ShowState state, List<long> uidList = null)
	{
		m_State = state;

		switch (state)
		{
		case ShowState.ON_CARRIER_SHIP:
			{
				InitItemList();
				SetShipList(ExtWindowItem_Base.StateType.Info, ForceType.eForceTypeCarrier, NrTSingleton<User>.Instance._dicShipInfo, uidList, CheckShip, CheckSelectShip, SelectShip);
				ShowItemList();
			}
			break;
		case ShowState.ON_CARRIER_SQUADRON:
			{
				InitItemList();
                SetSquadronList(ExtWindowItem_Base.StateType.Info, ForceType.eForceTypeCarrier, NrTSingleton<User>.Instance.m_DicSquadron, uidList, CheckSquadron, CheckSelectSquadron, SelectSquadron);
				ShowItemList();
			}
			break;
		case ShowState.ON_CARRIER_ARMY:
			{
				InitItemList();	
				SetArmyList(ExtWindowItem_Base.StateType.Info, ForceType.eForceTypeCarrier, null, SelectArmy);
				ShowItemList();	
			}
			break;
		}

		// Runs for every state, including ones no case matches.
		PublicUIMethod.UpdateResources(new UILabel[]
        {
            GetControl<UILabel>(Components.Label_Money_Food),
            GetControl<UILabel>(Components.Label_Money_Iron),
            GetControl<UILabel>(Components.Label_Money_Oil),
            GetControl<UILabel>(Components.Label_Money_Silver),
            GetControl<UILabel>(Components.Label_Money_Gold)
        });
	}

	/// <summary>
	/// Wraps one uid in a single-item list so it goes through the list overload.
	/// </summary>
	public void Show(ShowState state, long uid)
	{
		List<long> uidList = new List<long>();
		uidList.Add(uid);

		Show(state, uidList);
	}
}
