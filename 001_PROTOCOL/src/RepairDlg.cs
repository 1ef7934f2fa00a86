/*
 * Runs the repair window for damaged ships and squadrons, with island, carrier, departure and
 * carrier-departure views chosen through ShowState and the tab handlers. OpenRepairList or Show
 * picks a state, rebuilds the candidate unit lists and fills the grid through the base class
 * filters. It then marks items through AutoSelect and recomputes the summed repair cost, the tab
 * notices and the batch-acceleration buttons. The cost totals in NeedRepairResourceList and
 * NeedRepairTime are rebuilt by CalculateResource, including whenever the user's resources change.
 * UpdateButton turns those totals into label colours and the flags that SendToServer checks before
 * SendRepair builds the FlatBuffers request. Army tabs open the hospital dialogs instead of
 * filling this grid.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using DEFINE;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;
using static DEFINE.GameDefine;

public class RepairDlg : BaseGridDlg
{
	/// <summary>
	/// BindControl looks up these member names, and SelectTabActive compares these values as ints
	/// with the numbers stored in RepairTabControl, so reordering members changes which controls
	/// the tabs toggle.
	/// </summary>
	public enum Components
	{
		Label_Title,
		Button_Return,
		InfinityGrid,
		Label_Food_1,
		Label_Iron_1,
		Label_Oil_1,
		Label_Silver_1,
		Btn_Immediately,
		Label_Cost,
		Btn_Repair,

		Btn_ShipBatchAcc,
		Btn_SquadronBatchAcc,

		Info,
		Tab,
		Btn_Ship,
		Ship_On,
		Ship_Off,
		Notice_Ship,
		Btn_Squadron,
		Squadron_On,
		Squadron_Off,
		Notice_Squadron,
		Btn_Army,
		Army_On,
		Army_Off,
		Notice_Army,
		Label_Alarm,
	};
	
	/// <summary>
	/// Summed wait time of selected units that are not repaired at once; CalculateResource passes
	/// it with the four resource totals to the gold cost for the immediate-repair button.
	/// </summary>
	private long NeedRepairTime = 0;

	TopResourceBar	_topResourceBar = null;
	GameObject		_NoticeShip		= null;
	GameObject		_NoticeSquadron = null;
	GameObject		_NoticeArmy		= null;

	GameObject		_Tab = null;
	GameObject		_Info = null;
	/// <summary>
	/// Candidate units handed to the grid filters; SetRepairUnitList rebuilds them on every Show,
	/// either from the user's dictionaries or from the departure repair data.
	/// </summary>
	public List<Ship> _allShipList = new List<Ship>();
	public List<Squadron> _allSquadronList = new List<Squadron>();
	/// <summary>
	/// Original colour of the cost label, captured at bind time so UpdateButton can restore it
	/// after painting it red or gray.
	/// </summary>
	Color _goldColor;

	/// <summary>
	/// Per-resource totals for the current selection; the FOOD, IRON, OIL, SILVER and GOLD keys
	/// exist only after CalculateResource has run.
	/// </summary>
	private Dictionary<eRESOURCE_TYPE, long> NeedRepairResourceList = new Dictionary<eRESOURCE_TYPE, long>();
	private RepairTabControl _TabCtrl = new RepairTabControl();
	/// <summary>
	/// Last state passed to OpenRepairList; GetCurRepairSide reads this rather than m_State, so a
	/// Show call alone does not change the side used by Close, Close_End and UIUpdateData.
	/// </summary>
	private ShowState _tabType;
	/// <summary>
	/// Only UpdateButton writes these three flags and only SendToServer reads them; the true start
	/// values are replaced on the first CalculateResource.
	/// </summary>
	private bool m_isActiveRepairButton = true;
	private bool m_isActiveImmediatelyButton = true;
	private bool m_isRepairUnit = true;

	public RepairDlg()
	{
	}

	public void OnEnable()
	{
		// Subscribed here and removed in OnDisable, so the handler runs only while the dialog is
		// enabled.
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
	}	

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
	}

	private void OnChangeUserResource(eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		// Forwards the change to the top bar, then recomputes the totals so affordability colours
		// and button flags follow the user's current stock.
		_topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
		CalculateResource();
	}

	public override void Init()
	{
		base.Init();
		InitGrid(GetGameObject(Components.InfinityGrid));

		// Reuses a TopResourceBar already on this object and adds one only when none exists, so a
		// repeated Init does not stack components.
		_topResourceBar = this.gameObject.GetComponent<TopResourceBar>();
		if (_topResourceBar == null)
			_topResourceBar = this.gameObject.AddComponent<TopResourceBar>();
		_topResourceBar.Init(this.gameObject);

		// Fills _TabCtrl.TabList, which SelectTabActive iterates; until this runs no tab On/Off
		// objects are toggled.
		_TabCtrl.SetTabCtrlList();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		
		this.BindControl<Components>();

		_Tab = GetGameObject(Components.Tab);
		_Info = GetGameObject(Components.Info);

		_NoticeShip		= GetGameObject(Components.Notice_Ship);
		_NoticeSquadron = GetGameObject(Components.Notice_Squadron);
		_NoticeArmy		= GetGameObject(Components.Notice_Army);
		_goldColor		= GetControl<UILabel>(Components.Label_Cost).color;
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
		BindEvent<UIButton>(Components.Btn_Immediately, OnClick_Repair_Immediately);
		BindEvent<UIButton>(Components.Btn_Repair, OnClick_Repair);
		BindEvent<UIButton>(Components.Btn_ShipBatchAcc, OnClick_ShipRepair_Acc);
		BindEvent<UIButton>(Components.Btn_SquadronBatchAcc, OnClick_SquadronRepair_Acc);
		// Tapping a resource amount opens the purchase dialog for that type, preloaded with all
		// four needed amounts.
		BindEvent<UIButton>(Components.Label_Food_1, OnClick_Lack1);
		BindEvent<UIButton>(Components.Label_Iron_1, OnClick_Lack2);
		BindEvent<UIButton>(Components.Label_Oil_1, OnClick_Lack3);
		BindEvent<UIButton>(Components.Label_Silver_1, OnClick_Lack4);
	}
	
	public override void Open()
	{
		base.Open();
	}

	public override void Show()
	{
		base.Show();
		// Each Show of the dialog scrolls the grid back to the first entry.
		Grid.CenterOnTarget(0);	
	}

	public override void Close()
	{
		// Read before base.Close so the check below uses the state the dialog had when Close was
		// requested.
		bool isAvtive = this.isActiveAndEnabled;		
		base.Close();	
		
		// The shop popup is offered only when the dialog was active, the UI is at default depth
		// and the current repair side still has units needing or under repair.
		if(isAvtive && UIFormManager.Instance.IsDefaultDepth())
		{
			if(NrTSingleton<User>.Instance.IsNeedRepairOrRepairing(GetCurRepairSide()))
			{								
				NrTSingleton<User>.Instance.PopupShop.ShowPopupShop(PopupShop.POPUP_SHOP_TYPE.REVENGE_POPUP);
			}			
		}
	}

	public override void Close_End()
	{
		base.Close_End();

		// Departure views work from DepartureRepairData, so closing one of those views also closes
		// it.
		switch(GetCurRepairSide())
		{
			case RepairSide.DEPARTURE_REPAIR:
			case RepairSide.CARRIER_DEPARTURE_REPAIR:
				{
					NrTSingleton<DepartureRepairData>.Instance.Close();
				}
				break;
		}		
	}

	public override void CloseProcess()
	{
		base.CloseProcess();

		if(Grid == null)
			return;

		// Removes every row so the next Show starts from an empty grid.
		Grid.RemoveRange(0, Grid._dataManager._TotalDataCount);
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}

	public void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon();	
		CloseUI();
	}
	
	public void CloseUI()
	{
		Close();
	}

	public void OnClick_Repair_Immediately()
	{
		PublicSoundMethod.PlayClickCommon();	
		// true asks for a gold-paid immediate repair; OnClick_Repair passes false for a repair
		// paid in resources.
		SendToServer(true);
	}

	public void OnClick_Repair()
	{
		PublicSoundMethod.PlayClickCommon();	
		SendToServer(false);
	}
		
	public void OnClick_ShipRepair_Acc()
	{
		PublicSoundMethod.PlayClickCommon();	

		// Batch acceleration for repairing ships; if the first CollectItems fails the user gets
		// the not-enough-gold warning and the batch dialog is not opened.
		BatchAccelerationDlg dlg = UIFormManager.Instance.GetUIForm<BatchAccelerationDlg>("BatchAccelerationDlg", "UI Root");
		if(dlg != null)
		{
			// The same command type keys both the territory work lookup and the item collection to
			// ship repair waits.
			byte comType = (byte)eCOMMAND_TYPE.COM_REPAIRING_WAIT_TIME;
			
			List<ExtWindowItem_BaseInfo_Ship> itemList = GetRepairingList<ExtWindowItem_BaseInfo_Ship>();
			List<ExtWindowItem_BaseInfo_Ship>.Enumerator it = itemList.GetEnumerator();

			if(false == dlg.CollectItems(comType))
			{
				PublicUIMethod.WarningEnoughGold();
				return;
			}				
			
			for(; it.MoveNext() ; )
			{
				// Each repairing ship's UID maps to its work ID for this command type; IDs of zero
				// or less mean no work was found and are skipped.
				long workUID = NrTSingleton<Territory>.Instance.GetWorkIDFromObjectIDNCommandType(it.Current.shipUID, comType);
				if(workUID > 0)
					dlg.SetUnit_ByWorkID(workUID);
			}

			dlg.SetUnit_CompleteTime();

			// Items are collected again after the units and completion time are set, then the
			// confirm button is put in ship-repair mode and the dialog opened.
			dlg.CollectItems(comType);
			dlg.SetButtonConfirm(BatchAccelerationDlg.AccRepair.Acc_Repair_Ship);
			dlg.Open();			
		}
	}

	public void OnClick_SquadronRepair_Acc()
	{
		PublicSoundMethod.PlayClickCommon();	

		BatchAccelerationDlg dlg = UIFormManager.Instance.GetUIForm<BatchAccelerationDlg>("BatchAccelerationDlg", "UI Root");
		if(dlg != null)
		{
			// Same flow as the ship version, keyed by squadron ID and the squadron repair wait
			// command type.
			byte comType = (byte)eCOMMAND_TYPE.COM_SQUADRON_REPAIRING_WAIT_TIME;
			
			List<ExtWindowItem_BaseInfo_Squadron> itemList = GetRepairingList<ExtWindowItem_BaseInfo_Squadron>();
			List<ExtWindowItem_BaseInfo_Squadron>.Enumerator it = itemList.GetEnumerator();

			if(false == dlg.CollectItems(comType))
			{
				PublicUIMethod.WarningEnoughGold();
				return;
			}				
			
			for(; it.MoveNext() ; )
			{
				long workUID = NrTSingleton<Territory>.Instance.GetWorkIDFromObjectIDNCommandType(it.Current.m_Squadron.m_lSquadronID, comType);
				if(workUID > 0)
					dlg.SetUnit_ByWorkID(workUID);
			}
			
			dlg.SetUnit_CompleteTime();

			dlg.CollectItems(comType);
			dlg.SetButtonConfirm(BatchAccelerationDlg.AccRepair.Acc_Repair_Squadron);
			dlg.Open();			
		}

	}

	void SendToServer(bool isImmediately)
	{	
		// Guard order matters: with nothing selected this message wins over the resource and gold
		// messages below.
		if(!m_isRepairUnit)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CARRIER_NO_MORE_REPAIR"));
			return;
		}	
		
		// The flags come from UpdateButton; grayed buttons stay enabled, so a tap lands here and
		// shows why the repair cannot start.
		if(isImmediately)
		{
			if(!m_isActiveImmediatelyButton)
			{
				PublicUIMethod.WarningEnoughGold();
				return;
			}
		}
		else
		{		
			if(!m_isActiveRepairButton)
			{
				PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_REFAIR_RESOURCE_SHORTAGE"));
				return;
			}
		}			

		SendRepair(isImmediately);
	}

	public void SendRepair(bool isImmediately)
	{
		// The two flags only choose which confirmation sounds play after the request is handed to
		// SendBytes.
		bool isRepairShip	= false;
		bool isRepairSqadron = false;

		// IDs are gathered into plain lists outside the lambda, so the request body is built from
		// these lists rather than from the grid.
		List<long> selectShipIDList = new List<long>();
		List<ExtWindowItem_BaseInfo_Ship> selectShipList = GetSelectList<ExtWindowItem_BaseInfo_Ship> ();
		List<ExtWindowItem_BaseInfo_Ship>.Enumerator shipIt = selectShipList.GetEnumerator ();
		while(shipIt.MoveNext())
		{		
			selectShipIDList.Add(shipIt.Current.shipUID);	
			isRepairShip = true;
		}
	
		List<long> selectSquadronIDList = new List<long>();
		List<ExtWindowItem_BaseInfo_Squadron> selectSquadronList = GetSelectList<ExtWindowItem_BaseInfo_Squadron> ();
		List<ExtWindowItem_BaseInfo_Squadron>.Enumerator squadronIt = selectSquadronList.GetEnumerator ();
		while(squadronIt.MoveNext())
		{	
			selectSquadronIDList.Add(squadronIt.Current.m_Squadron.m_lSquadronID);		
			isRepairSqadron = true;
		}
	
		NFlatBufferBuilder.SendBytes<GS_UNIT_REPAIR_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_UNIT_REPAIR_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_UNIT_REPAIR_ACK, () =>
		{
			var repairShipInfoList = new List<Offset<UNIT_REPAIR_INFO>>();
			NrTSingleton<User>.Instance.GetShipRepairList(repairShipInfoList, selectShipIDList, isImmediately);
			
			var repairSquadronInfoList = new List<Offset<UNIT_REPAIR_INFO>>();
			NrTSingleton<User>.Instance.GetSquadronRepairList(repairSquadronInfoList, selectSquadronIDList, isImmediately);		

			// Both vectors are created before the root table because FlatBuffers requires child
			// objects to be finished before the table that refers to them.
			var repairShipInfoListOffset = GS_UNIT_REPAIR_REQ.CreateShipRepairListVector(NFlatBufferBuilder.FBB, repairShipInfoList.ToArray());
			var repairSquadronInfoListOffset = GS_UNIT_REPAIR_REQ.CreateSquadronRepairListVector(NFlatBufferBuilder.FBB, repairSquadronInfoList.ToArray());
			
			// Only the three ON_CARRIER states mark the request as a carrier repair; every other
			// state, the carrier-departure ones included, sends false.
			bool isCarrier = false;
			switch(m_State)
			{
			case ShowState.ON_CARRIER_ARMY:
			case ShowState.ON_CARRIER_SHIP:
			case ShowState.ON_CARRIER_SQUADRON:
				isCarrier = true;
				break;
			}

			return GS_UNIT_REPAIR_REQ.CreateGS_UNIT_REPAIR_REQ(NFlatBufferBuilder.FBB, repairShipInfoListOffset, repairSquadronInfoListOffset, isImmediately, isCarrier);
		});	
		
		if(isRepairShip)
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_build_7", AudioManager.ePlayType.FORCE);

		if(isRepairSqadron)
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_build_22", AudioManager.ePlayType.FORCE);		
	}
	
	public void OnClick_Lack1()
	{
		OnClick_Lack(eRESOURCE_TYPE.FOOD);
	}
	
	public void OnClick_Lack2()
	{
		OnClick_Lack(eRESOURCE_TYPE.IRON);
	}
	
	public void OnClick_Lack3()
	{
		OnClick_Lack(eRESOURCE_TYPE.OIL);
	}
	
	public void OnClick_Lack4()
	{
		OnClick_Lack(eRESOURCE_TYPE.SILVER);
	}

	public void OnClick_Lack(eRESOURCE_TYPE resourceType)
	{
		// Needs CalculateResource to have run first, because these dictionary indexers throw when
		// a key is missing.
		PurchaseResourceDlg.OpenPurchaseResourceDlg(resourceType, 
		                                            NeedRepairResourceList[eRESOURCE_TYPE.FOOD],
		                                            NeedRepairResourceList[eRESOURCE_TYPE.IRON],
		                                            NeedRepairResourceList[eRESOURCE_TYPE.OIL],
		                                            NeedRepairResourceList[eRESOURCE_TYPE.SILVER], 
		                                            true);
	}

	// 수리 가능한 조건
	bool CheckRepairShip(Ship ship, bool isCarrier = false)
	{
		// Grid filter for ships: accepts a ship whose UID is not negative, whose carrier link
		// matches the view (positive CarrierID for carrier views, zero or less otherwise), and
		// that either needs repair or is already repairing, so ships under repair stay listed.
		if(ship == null)
			return false;

		if(ship.ShipUID < 0)
			return false;

		if(isCarrier)
		{
			if(ship.CarrierID <= 0)
				return false;
		}
		else
		{
			if(ship.CarrierID > 0)
				return false;
		}

		if(ship.GetRepairType() == Ship.eShipRepairType.eNoNeedRepair && !ship.IsShipRepairing)
			return false;

		return true;
	}

	/// <summary>
	/// Grid filter for squadrons: requires a positive ID, aircraft kind, position and level, a
	/// carrier link matching the view, and either a repair need of any type or a repair already in
	/// progress.
	/// </summary>
	bool CheckRepairSquadron(Squadron squadron, bool isShowCoolTime = false, bool isCarrier = false)
	{
		if(squadron == null)
			return false;

		if(squadron.m_lSquadronID <= 0)
			return false;

		if(squadron.m_iAircraftKind <= 0 || squadron.m_sSquadronPosition <= 0)
			return false;

		if(squadron.m_sSquadronLevel <= 0 || squadron.m_iAircraftKind <= 0)
			return false;

		if(isCarrier)
		{
			if(squadron.m_lCarrierID <= 0)
				return false;
		}
		else
		{
			if(squadron.m_lCarrierID > 0)
				return false;
		}

		if(!squadron.IsNeedRepair(Squadron.eSquadronRepairType.eTypeAll) && !squadron.IsSquadronRepairing())
			return false;

		return true;
	}

	/// <summary>
	/// Used by AutoSelect: true only when the ship exists, is not repairing, and the ship yard
	/// controller, its building level data and the ship's kind data are all found.
	/// </summary>
	public bool CheckSelectShip(long uid, bool showAlarm)
	{
		Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(uid);
		if(ship == null)
			return false;
		
		if(ship.IsShipRepairing)
			return false;
		
		TerritoryBuildingController tc = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDING_KIND.SHIP_YARD);
		if(tc == null)
			return false;
		
		Datas.BuildingInfoData bData = Datas.BuildingInfo.Find( tc.BuildingData.kind, tc.BuildingData.Level );
		if(bData == null)
			return false;
		
		Datas.ShipInfoData shipDatum = Datas.ShipInfo.Find(ship.ShipKind);
		if(shipDatum == null)
			return false;
			
		return true;
	}

	/// <summary>
	/// Used by AutoSelect: true whenever the squadron exists and is not already repairing.
	/// </summary>
	public bool CheckSelectSquadron(long uid, bool showAlarm)
	{
		Squadron squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(uid);
		if(squadron == null)
			return false;

		if(squadron.IsSquadronRepairing())
			return false;
		
		return true;
	}

	public void CalculateResource()
	{
		// The totals are rebuilt from zero on every call, so units dropped from the selection stop
		// counting.
		NeedRepairResourceList.Clear();
		NeedRepairResourceList.Add(eRESOURCE_TYPE.FOOD, 0);
		NeedRepairResourceList.Add(eRESOURCE_TYPE.IRON, 0);
		NeedRepairResourceList.Add(eRESOURCE_TYPE.OIL, 0);
		NeedRepairResourceList.Add(eRESOURCE_TYPE.SILVER, 0);
		NeedRepairResourceList.Add(eRESOURCE_TYPE.GOLD, 0);	
		
		NeedRepairTime = 0;

		// Only the unit kinds of the current state are summed; states outside these lists, such as
		// the army ones, leave every total at zero.
		switch(m_State)
		{
			case ShowState.SHIP:
			case ShowState.ONE_SHIP:
			case ShowState.ON_CARRIER_SHIP:
			case ShowState.DEPARTURE_SHIP:
			case ShowState.CARRIER_DEPARTURE_SHIP:
			{
				CalculateResource_Ships();
			}
			break;
			case ShowState.SQUADRON:
			case ShowState.ON_CARRIER_SQUADRON:
			case ShowState.DEPARTURE_SQUADRON:
			case ShowState.CARRIER_DEPARTURE_SQUADRON:
			{
				CalculateResource_Squadrons();
			}
			break;
			case ShowState.SHIP_N_SQUADRON:
			{
				CalculateResource_Ships();
				CalculateResource_Squadrons();
			}
			break;
		}

		// Gold is derived last from the four resource totals and the wait time, then UpdateButton
		// repaints the labels and sets the flags.
		NeedRepairResourceList[eRESOURCE_TYPE.GOLD] =
			NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(NeedRepairResourceList[eRESOURCE_TYPE.FOOD],
			                                                     NeedRepairResourceList[eRESOURCE_TYPE.IRON],
			                                                     NeedRepairResourceList[eRESOURCE_TYPE.OIL],
			                                                     NeedRepairResourceList[eRESOURCE_TYPE.SILVER],
			                                                     NeedRepairTime);		
		UpdateButton();
	}

	/// <summary>
	/// Adds each selected ship's cost per resource; ships that are missing, already repairing or
	/// without kind data are skipped.
	/// </summary>
	private void CalculateResource_Ships()
	{
		List<ExtWindowItem_BaseInfo_Ship> selectShipList = GetSelectList<ExtWindowItem_BaseInfo_Ship>();
		List<ExtWindowItem_BaseInfo_Ship>.Enumerator shipIt = selectShipList.GetEnumerator();
		while(shipIt.MoveNext())
		{
			Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(shipIt.Current.shipUID);
			if(ship == null)
				continue;

			if(ship.IsShipRepairing)
				continue;

			Datas.ShipInfoData shipDatum = Datas.ShipInfo.Find(ship.ShipKind);
			if(shipDatum == null)
				continue;

			NeedRepairResourceList[eRESOURCE_TYPE.FOOD] += CalculateResource_Ship(shipDatum.BuildFood, ship, shipDatum.BuildRepairingFeesRate);
			NeedRepairResourceList[eRESOURCE_TYPE.IRON] += CalculateResource_Ship(shipDatum.BuildIron, ship, shipDatum.BuildRepairingFeesRate);
			NeedRepairResourceList[eRESOURCE_TYPE.OIL] += CalculateResource_Ship(shipDatum.BuildOil, ship, shipDatum.BuildRepairingFeesRate);
			NeedRepairResourceList[eRESOURCE_TYPE.SILVER] += CalculateResource_Ship(shipDatum.BuildSilver, ship, shipDatum.BuildRepairingFeesRate);


			long tempNeedRepairTime = 0;
			// Time is added only when IsImmediateRepair returns false, using its out value.
			if(!ship.IsImmediateRepair(out tempNeedRepairTime))
			{
				NeedRepairTime += tempNeedRepairTime;
			}
		}
	}

	/// <summary>
	/// Squadron costs come whole from CalcRepairResource, with the same skips as for ships.
	/// </summary>
	private void CalculateResource_Squadrons()
	{	
		List<ExtWindowItem_BaseInfo_Squadron> selectSquadronList = GetSelectList<ExtWindowItem_BaseInfo_Squadron>();
		List<ExtWindowItem_BaseInfo_Squadron>.Enumerator squadronIt = selectSquadronList.GetEnumerator();
		while(squadronIt.MoveNext())
		{
			if(squadronIt.Current.m_Squadron == null)
				continue;

			Squadron squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(squadronIt.Current.m_Squadron.m_lSquadronID);		   
			if(squadron == null)
				continue;
		
			if(squadron.IsSquadronRepairing())
				continue;		 	
			
			MainResource mr = squadron.CalcRepairResource();
			NeedRepairResourceList[eRESOURCE_TYPE.FOOD]		+= mr.food;
			NeedRepairResourceList[eRESOURCE_TYPE.IRON]		+= mr.iron;
			NeedRepairResourceList[eRESOURCE_TYPE.OIL]		+= mr.oil;
			NeedRepairResourceList[eRESOURCE_TYPE.SILVER]	+= mr.silver;	

			double tempNeedRepairTime = 0.0f;
			if(!squadron.IsImmediateRepair(out tempNeedRepairTime))
			{
				// The double wait time is truncated when added, e.g. 12.9 adds 12.
				NeedRepairTime += (long)tempNeedRepairTime;
			}
		}
	}

	Datas.BuildingInfoData GetBuildingInfoData(int buildingKind)
	{
		TerritoryBuildingController tc = TerritoryController.Instance.GetBuildingController_ByKind(buildingKind);
		if(tc == null)
			return null;

		Datas.BuildingInfoData bData = Datas.BuildingInfo.Find( tc.BuildingData.kind, tc.BuildingData.Level );
		if(bData == null)
			return null;

		return bData;
	}

	/// <summary>
	/// Cost of one resource for one ship: the missing durability fraction times the fee rate in
	/// units of 0.0001, rounded up, then reduced through the buff manager, raised to at least 1,
	/// doubled at zero durability and cut by any city war discount. Example: count 1000, durability
	/// 30 of 100, fee 2500 gives (1 - 0.3) * 0.25 = 0.175, so 175 before the buff step.
	/// </summary>
	public long CalculateResource_Ship(long count, Ship ship, int fee)
	{
		///////////////////////////////////////////////////////////////////////////
		//도시점령전 할인
		float CityWarRepairDiscountRate = 0.0f;
		// The discount applies only while the occupation is in progress and the configured value
		// is at most 10000; scaling by 0.01 turns 2000 into 20 and 10000 into 100, which makes the
		// repair cost 0.
		if(NrTSingleton<User>.Instance.IsProgressTradeCityOccupation)
		{
			if(Datas.ConstInfo.CitywarRepairFeeDiscountRate <= 10000)
				CityWarRepairDiscountRate = Datas.ConstInfo.CitywarRepairFeeDiscountRate * 0.01f;
		}

		if(CityWarRepairDiscountRate >= 100)
			return 0;
	//도시점령전 할인	
		///////////////////////////////////////////////////////////////////////////

		long needResource = count;

		// Fraction of durability left; it is flipped to the fraction missing a few steps below.
		double percent = ship.ShipDuability / (double)(ship.m_maxDurability);

		long constRate = Datas.ConstInfo.RepairingFeesRate;
		// A positive per-ship fee rate overrides the global RepairingFeesRate.
		if(fee > 0)
			constRate = fee;

		percent = 1.0 - percent;
		double rate = constRate * 0.0001;
		percent *= rate;
		// Rounded up through float, so a partial unit of cost becomes a whole unit.
		needResource = Mathf.CeilToInt((float)(needResource * percent));

		// 수리 비용 감소.
		needResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(2030, needResource);

		// A ship with a nonzero base cost never repairs for free, even after the buff reduction.
		if(count > 0 && needResource < 1)
			needResource = 1;
		
		// At zero durability the cost is doubled after the minimum is applied, so the floor
		// becomes 2.
		if(ship.ShipDuability == 0)
			needResource *= 2;

		if(CityWarRepairDiscountRate <= 0)
			return needResource;

		// Subtracts the discount percent: with 175 and a rate of 20, 175 - 35 = 140.
		return (needResource - (long)(needResource * CityWarRepairDiscountRate * 0.01f));
	}

	public long GetResource(eRESOURCE_TYPE type)
	{
		// Returns 0 for types not in the dictionary, e.g. before the first CalculateResource.
		if(false == NeedRepairResourceList.ContainsKey(type))
			return 0;

		return NeedRepairResourceList[type];
	}

	void SetRepairShipList()
	{
		// Candidates are every ship from both dictionaries; CheckRepairShip does the damage test
		// when the grid is filled.
		_allShipList.Clear();
		// 출격부대
		if(NrTSingleton<User>.Instance._dicShipInfo.Count > 0)
		{
			var it = NrTSingleton<User>.Instance._dicShipInfo.GetEnumerator();
			while(it.MoveNext())
			{
				_allShipList.Add(it.Current.Value);
			}
		}

		// 주둔부대
		if(NrTSingleton<User>.Instance._dicShipBunkerInfo.Count > 0)
		{
			var it = NrTSingleton<User>.Instance._dicShipBunkerInfo.GetEnumerator();
			while(it.MoveNext())
			{
				_allShipList.Add(it.Current.Value);
			}
		}	
	}
	void SetRepairSquadronList()
	{
		_allSquadronList.Clear();
		// 출격
		if ( NrTSingleton<User>.Instance.m_DicSquadron.Count > 0 )
		{
			var it = NrTSingleton<User>.Instance.m_DicSquadron.GetEnumerator();
			while(it.MoveNext())
			{
				Squadron squad = it.Current.Value;
				if( squad == null )
					continue;

				// Entries whose aircraft kind, aircraft count and level are all zero are left out
				// of the candidates.
				if(squad.m_iAircraftKind == 0 && squad.m_sAircraftCount == 0 && squad.m_sSquadronLevel == 0)
					continue;

				_allSquadronList.Add(squad);
			}
		}
		
		// 주둔
		if ( NrTSingleton<User>.Instance.m_DicSquadronBunkerInfo.Count > 0 )
		{
			var it = NrTSingleton<User>.Instance.m_DicSquadronBunkerInfo.GetEnumerator();
			while(it.MoveNext())
			{
				Squadron squad = it.Current.Value;
				if( squad == null )
					continue;
				
				if(squad.m_iAircraftKind == 0 && squad.m_sAircraftCount == 0 && squad.m_sSquadronLevel == 0)
					continue;
				
				_allSquadronList.Add(squad);
			}
		}
	}

	void SetDepartureList()
	{
		_allShipList.Clear();
		_allSquadronList.Clear();

		// Without departure data both lists stay empty and the departure views show no rows.
		if(null != NrTSingleton<DepartureRepairData>.Instance.GetDepartureData())
		{			
			// The fields now hold the lists these getters return, so later Clear calls in this
			// class empty those same list objects.
			_allShipList = NrTSingleton<DepartureRepairData>.Instance.GetShipDepartureRepairList();
			_allSquadronList = NrTSingleton<DepartureRepairData>.Instance.GetSquadronDepartureRepairList();
		}
	}

	/// <summary>
	/// Remembers the tab type for GetCurRepairSide, runs the matching tab setter, then rebinds the
	/// tab buttons. ONE_SHIP and SHIP_N_SQUADRON match no case here, so they change neither tab nor
	/// grid but still get the island handlers.
	/// </summary>
	public void OpenRepairList(ShowState TabType)
	{
		_tabType = TabType;
		switch(TabType)
		{
			case ShowState.SHIP:	SetIsleShip();			break;
			case ShowState.SQUADRON:SetIsleSquadron();		break;
			case ShowState.ARMY:	SetIsleArmy();			break;	
	
			case ShowState.ON_CARRIER_SQUADRON:	SetCarrierSquadron();	break;
			case ShowState.ON_CARRIER_SHIP:		SetCarrierShip();		break;
			case ShowState.ON_CARRIER_ARMY:		SetCarrierArmy();		break;

			case ShowState.DEPARTURE_SHIP:		SetDepartureShip();		break;
			case ShowState.DEPARTURE_SQUADRON:  SetDepartureSquadron(); break;
			case ShowState.DEPARTURE_ARMY:      SetDepartureArmy();  break;

			case ShowState.CARRIER_DEPARTURE_SHIP:		SetCarrierDepartureShip();		break;
			case ShowState.CARRIER_DEPARTURE_SQUADRON:  SetCarrierDepartureSquadron(); break;
			case ShowState.CARRIER_DEPARTURE_ARMY:      SetCarrierDepartureArmy();  break;


			default: break;
		}

		SetTabEventBind(TabType);
	}

	void SetTabEventBind(ShowState TabType)
	{
		// Points the three tab buttons at handlers of the same view family, so switching tabs
		// keeps the island, carrier, departure or carrier-departure context; a non-army tab also
		// closes a visible hospital dialog.
		switch(TabType)
		{
			case ShowState.ON_CARRIER_SHIP:
			case ShowState.ON_CARRIER_SQUADRON:
			case ShowState.ON_CARRIER_ARMY:
			{
				BindEvent<UIButton>(Components.Btn_Ship,		OnClick_CarrierShip);
				BindEvent<UIButton>(Components.Btn_Squadron,	OnClick_CarrierSquadron);
				BindEvent<UIButton>(Components.Btn_Army,		OnClick_CarrierArmy);

				if(TabType != ShowState.ON_CARRIER_ARMY)
				{
					CarrierHospitalDlg carrier = UIFormManager.Instance.GetUIForm<CarrierHospitalDlg>("HospitalDlg", "UI Root");
					if(null != carrier)
					{
						if(carrier.Visible == true)
						{
							carrier.CloseUI();
						}
					}
				}
			}
			break;

			case ShowState.DEPARTURE_SHIP:
			case ShowState.DEPARTURE_SQUADRON:
			case ShowState.DEPARTURE_ARMY:
			{
				BindEvent<UIButton>(Components.Btn_Ship,		OnClick_DepartureShip);
				BindEvent<UIButton>(Components.Btn_Squadron,	OnClick_DepartureSquadron);
				BindEvent<UIButton>(Components.Btn_Army,		OnClick_DepartureArmy);

				if(TabType != ShowState.DEPARTURE_ARMY)
				{
					HospitalDlg hospital = UIFormManager.Instance.GetUIForm<HospitalDlg>("HospitalDlg", "UI Root");
					if(null != hospital)
					{
						if(hospital.Visible == true)
						{
							hospital.CloseUI();
						}
					}
				}
			}
			break;
			case ShowState.CARRIER_DEPARTURE_SHIP:
			case ShowState.CARRIER_DEPARTURE_SQUADRON:
			case ShowState.CARRIER_DEPARTURE_ARMY:
			{
				BindEvent<UIButton>(Components.Btn_Ship,		OnClick_CarrierDepartureShip);
				BindEvent<UIButton>(Components.Btn_Squadron,	OnClick_CarrierDepartureSquadron);
				BindEvent<UIButton>(Components.Btn_Army,		OnClick_CarrierDepartureArmy);
			
				if(TabType != ShowState.CARRIER_DEPARTURE_ARMY)
				{
					CarrierHospitalDlg carrier = UIFormManager.Instance.GetUIForm<CarrierHospitalDlg>("HospitalDlg", "UI Root");
					if(null != carrier)
					{
						if(carrier.Visible == true)
						{
							carrier.CloseUI();
						}
					}
				}
			}
			break;
			default:
			{
				BindEvent<UIButton>(Components.Btn_Ship,		OnClick_IsleShip);
				BindEvent<UIButton>(Components.Btn_Squadron,	OnClick_IsleSquadron);
				BindEvent<UIButton>(Components.Btn_Army,		OnClick_IsleArmy);

				if(TabType != ShowState.ARMY)
				{
					HospitalDlg hospital = UIFormManager.Instance.FindUIForm<HospitalDlg>(string.Empty);
					if(null != hospital)
					{
						if(hospital.Visible == true)
						{
							hospital.CloseUI();
						}
					}
				}
			}
			break;
		}
	}

	void SelectTabActive(Components comp)
	{
		// Shows the On object and hides the Off object of the tab matching comp, and the reverse
		// for every other tab; e.g. Squadron_On turns the squadron tab on and the ship and army
		// tabs off.
		for(int i = 0; i < _TabCtrl.TabList.Count ; i++)
		{
			RepairTabControl.Tab tab = _TabCtrl.TabList[i];
			if((int)comp == tab.TabOnNum)
			{
				SetActive((Components)tab.TabOnNum, true);
				SetActive((Components)tab.TabOffNum, false);
			}
			else
			{
				SetActive((Components)tab.TabOffNum, true);
				SetActive((Components)tab.TabOnNum, false);				
			}
		}
	}

	void SetIsleShip()
	{
		SelectTabActive(Components.Ship_On);		

		Show(ShowState.SHIP);
	}
	public void OnClick_IsleShip()
	{
		PublicSoundMethod.PlayClickCommon();
		SetIsleShip();
	}

	void SetOneIsleShip()
	{
		SelectTabActive(Components.Ship_On);		

		Show(ShowState.ONE_SHIP);
	}
	public void OnClick_OneIsleShip()
	{
		PublicSoundMethod.PlayClickCommon();
		SetOneIsleShip();
	}

	void SetIsleSquadron()
	{
		SelectTabActive(Components.Squadron_On);
		Show(ShowState.SQUADRON);

		// These run after Show, so they override the batch button visibility that
		// SetBatchRepairAcceleration chose for the squadron view.
		SetActive(Components.Btn_ShipBatchAcc, false);	
		SetActive(Components.Btn_SquadronBatchAcc, true);
	}

	public void OnClick_IsleSquadron()
	{
		SetIsleSquadron();
	}

	void SetIsleArmy()
	{
		// The army tab opens the hospital dialog instead of filling this grid and hides both batch
		// buttons.
		SelectTabActive(Components.Army_On);
		
		UIFormManager.Instance.OpenUIForm<HospitalDlg>("HospitalDlg", "UI Root", true);

		SetActive(Components.Btn_ShipBatchAcc, false);	
		SetActive(Components.Btn_SquadronBatchAcc, false);
	}

	public void OnClick_IsleArmy()
	{
		PublicSoundMethod.PlayClickCommon();
		SetIsleArmy();
	}

	void SetCarrierShip()
	{
		SelectTabActive(Components.Ship_On);
		Show(ShowState.ON_CARRIER_SHIP);			
	}

	public void OnClick_CarrierShip()
	{
		PublicSoundMethod.PlayClickCommon();
		SetCarrierShip();
	}

	void SetCarrierSquadron()
	{
		SelectTabActive(Components.Squadron_On);
		Show(ShowState.ON_CARRIER_SQUADRON);

		SetActive(Components.Btn_ShipBatchAcc, false);	
		SetActive(Components.Btn_SquadronBatchAcc, true);
	}

	public void OnClick_CarrierSquadron()
	{
		PublicSoundMethod.PlayClickCommon();
		SetCarrierSquadron();
	}

	public void SetCarrierArmy()
	{
		SelectTabActive(Components.Army_On);
		
		UIFormManager.Instance.OpenUIForm<CarrierHospitalDlg>("HospitalDlg", "UI Root", true);

		SetActive(Components.Btn_ShipBatchAcc, false);	
		SetActive(Components.Btn_SquadronBatchAcc, false);
	}
	
	public void OnClick_CarrierArmy()
	{
		PublicSoundMethod.PlayClickCommon();
		SetCarrierArmy();
	}

	void SetDepartureShip()
	{
		SelectTabActive(Components.Ship_On);
		Show(ShowState.DEPARTURE_SHIP);
	}

	public void OnClick_DepartureShip()
	{
		PublicSoundMethod.PlayClickCommon();
		SetDepartureShip();
	}

	void SetDepartureSquadron()
	{
		SelectTabActive(Components.Squadron_On);
		Show(ShowState.DEPARTURE_SQUADRON);

		// For DEPARTURE_SQUADRON, SetBatchRepairAcceleration hides both buttons, so this line is
		// what makes the squadron batch button visible.
		SetActive(Components.Btn_ShipBatchAcc, false);	
		SetActive(Components.Btn_SquadronBatchAcc, true);
	}

	public void OnClick_DepartureSquadron()
	{
		PublicSoundMethod.PlayClickCommon();
		SetDepartureSquadron();
	}

	void SetDepartureArmy()
	{
		SelectTabActive(Components.Army_On);

		HospitalDlg hospital = UIFormManager.Instance.GetUIForm<HospitalDlg>("HospitalDlg", "UI Root");
		if(null != hospital)
		{
			// The repair side is set before Open, so the hospital dialog opens as a departure
			// repair.
			hospital._curRepairSide = RepairSide.DEPARTURE_REPAIR;
			hospital.Open();

		}

		SetActive(Components.Btn_ShipBatchAcc, false);	
		SetActive(Components.Btn_SquadronBatchAcc, false);
	}

	public void OnClick_DepartureArmy()
	{
		PublicSoundMethod.PlayClickCommon();
		SetDepartureArmy();
	}


	void SetCarrierDepartureShip()
	{
		SelectTabActive(Components.Ship_On);
		Show(ShowState.CARRIER_DEPARTURE_SHIP);			
	}

	public void OnClick_CarrierDepartureShip()
	{
		PublicSoundMethod.PlayClickCommon();
		SetCarrierDepartureShip();
	}

	void SetCarrierDepartureSquadron()
	{
		SelectTabActive(Components.Squadron_On);
		Show(ShowState.CARRIER_DEPARTURE_SQUADRON);

		SetActive(Components.Btn_ShipBatchAcc, false);	
		SetActive(Components.Btn_SquadronBatchAcc, true);
	}
	
	public void OnClick_CarrierDepartureSquadron()
	{
		PublicSoundMethod.PlayClickCommon();
		SetCarrierDepartureSquadron();
	}

	void SetCarrierDepartureArmy()
	{
		SelectTabActive(Components.Army_On);

		CarrierHospitalDlg carrierHospital = UIFormManager.Instance.GetUIForm<CarrierHospitalDlg>("HospitalDlg", "UI Root");
		if(null != carrierHospital)
		{
			// The repair side is set before Open, so the carrier hospital opens as a
			// carrier-departure repair.
			carrierHospital._curRepairSide = RepairSide.CARRIER_DEPARTURE_REPAIR;
			carrierHospital.Open();
		}

		SetActive(Components.Btn_ShipBatchAcc, false);	
		SetActive(Components.Btn_SquadronBatchAcc, false);
	}

	public void OnClick_CarrierDepartureArmy()
	{
		PublicSoundMethod.PlayClickCommon();
		SetCarrierDepartureArmy();
	}

	void SetRepairTab(ShowState state)
	{
		// Ship and squadron views show the tab strip; every other state, ONE_SHIP and
		// SHIP_N_SQUADRON included, shows the info panel and hides all three notices.
		switch(state)
		{
			case ShowState.SHIP:
			case ShowState.SQUADRON:
			case ShowState.ON_CARRIER_SHIP:
			case ShowState.ON_CARRIER_SQUADRON:
			case ShowState.DEPARTURE_SHIP:
			case ShowState.DEPARTURE_SQUADRON:
			case ShowState.CARRIER_DEPARTURE_SHIP:
			case ShowState.CARRIER_DEPARTURE_SQUADRON:
			{
				_Tab.SetActive(true);
				_Info.SetActive(false);
			}
			break;
			default:
			{
				_Tab.SetActive(false);
				_Info.SetActive(true);
				_NoticeShip.SetActive(false);
				_NoticeSquadron.SetActive(false);
				_NoticeArmy.SetActive(false);
			}
			break;			
		}
	}

	void SetRepairUnitList(ShowState state)
	{
		// Departure states, army ones included, load from the departure data; all other states
		// rebuild both lists from the user's dictionaries.
		switch(state)
		{
			case ShowState.DEPARTURE_SHIP:
			case ShowState.DEPARTURE_SQUADRON:
			case ShowState.DEPARTURE_ARMY:	
			case ShowState.CARRIER_DEPARTURE_SHIP:
			case ShowState.CARRIER_DEPARTURE_SQUADRON:
			case ShowState.CARRIER_DEPARTURE_ARMY:
			{
				SetDepartureList();
			}
			break;
			default:
			{
				SetRepairShipList();
				SetRepairSquadronList();
			}
			break;
		}
	}

	void SetRepairNotice(ShowState state)
	{
		// All notices and the alarm start hidden; each branch then lights a tab's notice when that
		// tab has units to repair. The alarm shows only when GridItemList is empty, so this must
		// run after the grid is filled.
		_NoticeShip.SetActive(false);
		_NoticeSquadron.SetActive(false);
		_NoticeArmy.SetActive(false);

		SetActive(Components.Label_Alarm, false);
		string alarmMsg = string.Empty;
		switch(state)
		{
			case ShowState.ON_CARRIER_SHIP:
			case ShowState.ON_CARRIER_SQUADRON:
			{
				// Carrier views count ships and squadrons with the carrier repair type.
				_NoticeShip.SetActive(NrTSingleton<User>.Instance.GetCarrierShipRepairCount() > 0);
				_NoticeSquadron.SetActive(NrTSingleton<User>.Instance.GetSquadronRepairCount(Squadron.eSquadronRepairType.eTypeCarrier) > 0);


				Carrier carData = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
				if(null != carData)
				{
					// A CARRIER_REPAIR work entry for the current carrier leaves the army notice
					// off.
					WORK_INFO wi = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(NrTSingleton<User>.Instance.CARRIERID, (byte)eWORK_TYPE.CARRIER_REPAIR);
					if(null == wi)
					{
						Hospital hospital = carData.carrierHospital;
						_NoticeArmy.SetActive(hospital.GetUnitTotalCount() > 0);
					}
				}				

				alarmMsg = "UI_HOSPITAL_MESSAGE_NO_INJURED_AIRCRAFT";
				if(state == ShowState.ON_CARRIER_SHIP)
					alarmMsg = "UI_HOSPITAL_MESSAGE_NO_INJURED_SHIP";

				SetActive(Components.Label_Alarm, GridItemList.Count <= 0);
				SetText(Components.Label_Alarm, NTextManager.Instance.GetText(alarmMsg));
			}
			break;

			case ShowState.CARRIER_DEPARTURE_SHIP:
			case ShowState.CARRIER_DEPARTURE_SQUADRON:
			{
				// Carrier-departure and departure views light the ship and squadron notices from
				// the candidate list counts rather than from repair counts.
				_NoticeShip.SetActive(_allShipList.Count > 0);
				_NoticeSquadron.SetActive(_allSquadronList.Count > 0);
	
				Carrier carData = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
				if(null != carData)
				{
					WORK_INFO wi = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(NrTSingleton<User>.Instance.CARRIERID, (byte)eWORK_TYPE.CARRIER_REPAIR);
					if(null == wi)
					{
						Hospital hospital = carData.carrierHospital;
						_NoticeArmy.SetActive(hospital.GetUnitTotalCount() > 0);
					}
				}				

				alarmMsg = "UI_HOSPITAL_MESSAGE_NO_INJURED_AIRCRAFT";
				if(state == ShowState.CARRIER_DEPARTURE_SHIP)
					alarmMsg = "UI_HOSPITAL_MESSAGE_NO_INJURED_SHIP";

				SetActive(Components.Label_Alarm, GridItemList.Count <= 0);
				SetText(Components.Label_Alarm, NTextManager.Instance.GetText(alarmMsg));
			}
			break;

			case ShowState.DEPARTURE_SHIP:
			case ShowState.DEPARTURE_SQUADRON:
			{
				_NoticeShip.SetActive(_allShipList.Count > 0);
				_NoticeSquadron.SetActive(_allSquadronList.Count > 0);
				
				// The army notice is set only when the hospital exists and no hospital work is
				// running.
				if(NrTSingleton<User>.Instance._Hospital != null && NrTSingleton<Territory>.Instance.GetHospitalWorkCount() <= 0)
				{
					_NoticeArmy.SetActive(NrTSingleton<User>.Instance._Hospital.HasPatient());	
				}

				alarmMsg = "UI_HOSPITAL_MESSAGE_NO_INJURED_AIRCRAFT";
				if(state == ShowState.DEPARTURE_SHIP)
					alarmMsg = "UI_HOSPITAL_MESSAGE_NO_INJURED_SHIP";

				SetActive(Components.Label_Alarm, GridItemList.Count <= 0);
				SetText(Components.Label_Alarm, NTextManager.Instance.GetText(alarmMsg));
			}
			break;
			default:
			{
				_NoticeShip.SetActive(NrTSingleton<User>.Instance.GetShipRepairCount() > 0);
				_NoticeSquadron.SetActive(NrTSingleton<User>.Instance.GetSquadronRepairCount(Squadron.eSquadronRepairType.eTypeTerritory) > 0);
				
				if(NrTSingleton<User>.Instance._Hospital != null && NrTSingleton<Territory>.Instance.GetHospitalWorkCount() <= 0)
				{
					_NoticeArmy.SetActive(NrTSingleton<User>.Instance._Hospital.HasPatient());	
				}
				
				alarmMsg = "UI_HOSPITAL_MESSAGE_NO_INJURED_AIRCRAFT";
				// ONE_SHIP also uses the ship message; every other state in this branch uses the
				// aircraft message.
				if(state == ShowState.SHIP || state == ShowState.ONE_SHIP)
					alarmMsg = "UI_HOSPITAL_MESSAGE_NO_INJURED_SHIP";

				SetActive(Components.Label_Alarm, GridItemList.Count <= 0);
				SetText(Components.Label_Alarm, NTextManager.Instance.GetText(alarmMsg));
			}
			break;
		}
	}

	public void Show(ShowState state, List<long> uidList = null)
	{
		// Order matters: m_State must be set before the lists and CalculateResource read it, and
		// the grid must be filled and auto-selected before the cost, notices and batch buttons
		// read it.
		_topResourceBar.UpdateResource();
		ExtWindowItem_Base.StateType stateType = ExtWindowItem_Base.StateType.Repair;

		m_State = state;

		// 탭 효과
		SetRepairTab(state);
		// 전체 리스트 설정
		SetRepairUnitList(state);

		switch(state)
		{
			case ShowState.SHIP:
			case ShowState.ONE_SHIP:
			case ShowState.DEPARTURE_SHIP:
			{
				SetText(Components.Label_Title,NTextManager.Instance.GetText("UI_SHIPYARD_BROKEN_SHIP_TITLE"));
				
				InitItemList();
				// CheckRepairShip decides which candidates become rows, and CalculateResource is
				// passed as the callback argument; uidList may be null.
				SetShipList(stateType, ForceType.eForceTypeCity, _allShipList, uidList, CheckRepairShip, null, null, CalculateResource);
				AutoSelect();
				ShowItemList();
			}
			break;

			case ShowState.SQUADRON:
			case ShowState.DEPARTURE_SQUADRON:
			{
				SetText(Components.Label_Title,NTextManager.Instance.GetText("UI_HANGAR_BROKEN_SQUADRON_TITLE"));
		
				InitItemList();				
				SetSquadronList(stateType, ForceType.eForceTypeCity, _allSquadronList, uidList, CheckRepairSquadron, null, null, CalculateResource);
				AutoSelect();
				ShowItemList();
			}
			break;

			case ShowState.SHIP_N_SQUADRON:
			{
				InitItemList();						
				// This combined view reads the user's ship list and squadron dictionary directly
				// instead of the candidate lists.
				SetShipList(stateType, ForceType.eForceTypeCity, 
				            NrTSingleton<User>.Instance._ListShipInfo, uidList, 
				            CheckRepairShip, null, null, CalculateResource);
				SetSquadronList(stateType, ForceType.eForceTypeCity,
				                NrTSingleton<User>.Instance.m_DicSquadron, uidList,
				                CheckRepairSquadron, null, null, CalculateResource);
				AutoSelect();
				ShowItemList();
			}
			break;

			case ShowState.ON_CARRIER_SHIP:
			case ShowState.CARRIER_DEPARTURE_SHIP:
			{
				InitItemList();
				SetShipList(stateType, ForceType.eForceTypeCarrier, _allShipList, uidList, CheckRepairShip, null, null, CalculateResource);
				AutoSelect();
				ShowItemList();
			}
			break;

			case ShowState.ON_CARRIER_SQUADRON:
			case ShowState.CARRIER_DEPARTURE_SQUADRON:
			{
				InitItemList();
				SetSquadronList(stateType, ForceType.eForceTypeCarrier, _allSquadronList, uidList, CheckRepairSquadron, null, null, CalculateResource);
				AutoSelect();
				ShowItemList();
			}
			break;
			case ShowState.ON_CARRIER_ARMY:
			case ShowState.CARRIER_DEPARTURE_ARMY:
			{
				InitItemList();
				SetArmyList(stateType, ForceType.eForceTypeCarrier, null, null, null);
				AutoSelect();
				ShowItemList();
			}
			break;


		}	

		// Runs for every state, including ones the switch skips, so totals and button flags always
		// match the new state.
		CalculateResource();
		
		// 수리할 유닛이 있는지 확인
		SetRepairNotice(state);

		// 일괄 단축
		SetBatchRepairAcceleration(state);
	}

	public void Show(ShowState state, long uid)
	{
		// Wraps one uid in a list for the main Show overload.
		List<long> uidList = new List<long>();
		uidList.Add(uid);

		if(state == ShowState.ONE_SHIP) {			
			// For ONE_SHIP the ship tab is rebound, so tapping it reopens the one-ship view rather
			// than the full island list.
			BindEvent<UIButton>(Components.Btn_Ship,		OnClick_OneIsleShip);
		}

		Show(state, uidList);
	}

	void UpdateButton()
	{
		// Returns whether the user owns at least the needed amount; e.g. need 500 with 400 owned
		// gives false and a red label. Gold labels use the captured gold colour instead of white
		// and show the free text when the need is zero.
		Func<Components, long, long, bool, bool> SetResourceData = (comp, selectCount, ownCount, gold) =>
		{
			bool isEnough = ownCount >= selectCount;

			GetControl<UILabel>(comp).text = PublicUIMethod.GetUnitizedString(selectCount);

			if(gold)
			{
				GetControl<UILabel>(comp).color = isEnough ? _goldColor : Color.red;
				if(selectCount == 0)
				{
					GetControl<UILabel>(comp).text = NTextManager.Instance.GetText("UI_COMMON_FREE");
				}
			}
			else
			{
				GetControl<UILabel>(comp).color = isEnough ? Color.white : Color.red;
			}
			
			return isEnough;
		};

		List<ExtWindowItem_BaseInfo_Ship> selectShipList = GetSelectList<ExtWindowItem_BaseInfo_Ship>();
		List<ExtWindowItem_BaseInfo_Squadron> selectSquadronList = GetSelectList<ExtWindowItem_BaseInfo_Squadron>();
		// With nothing selected all three flags start false, so no amount can make them true.
		if(selectShipList.Count > 0 || selectSquadronList.Count > 0)
		{
			m_isActiveRepairButton = true;
			m_isActiveImmediatelyButton = true;		
			m_isRepairUnit = true;
		}
		else
		{
			m_isActiveRepairButton = false;
			m_isActiveImmediatelyButton = false;
			m_isRepairUnit = false;
		}
		
		// &= keeps the repair flag true only if all four resources are covered.
		m_isActiveRepairButton &= SetResourceData(Components.Label_Food_1, NeedRepairResourceList[eRESOURCE_TYPE.FOOD], NrTSingleton<User>.Instance.Food, false);
		m_isActiveRepairButton &= SetResourceData(Components.Label_Iron_1, NeedRepairResourceList[eRESOURCE_TYPE.IRON], NrTSingleton<User>.Instance.Iron, false);
		m_isActiveRepairButton &= SetResourceData(Components.Label_Oil_1, NeedRepairResourceList[eRESOURCE_TYPE.OIL], NrTSingleton<User>.Instance.Oil, false);
		m_isActiveRepairButton &= SetResourceData(Components.Label_Silver_1, NeedRepairResourceList[eRESOURCE_TYPE.SILVER], NrTSingleton<User>.Instance.Silver, false);
		
		if(m_isActiveRepairButton)
			SetNormal(GetGameObject(Components.Btn_Repair), true);
		else
		{
			SetGray(GetGameObject(Components.Btn_Repair), true);			
			// Grayed but left enabled, so a tap still reaches SendToServer and shows the shortage
			// message.
			GetControl<UIButton>(Components.Btn_Repair).enabled = true;
		}
		
		// The immediate flag depends only on gold, not on the four resources.
		m_isActiveImmediatelyButton &= SetResourceData(Components.Label_Cost, NeedRepairResourceList[eRESOURCE_TYPE.GOLD], NrTSingleton<User>.Instance.Gold, true);
		
		if(m_isActiveImmediatelyButton)
		{
			SetNormal(GetGameObject(Components.Btn_Immediately), true);
			GetControl<UILabel>(Components.Label_Cost).color = _goldColor;
		}
		else 
		{
			SetGray(GetGameObject(Components.Btn_Immediately), true);
			// When gold is short this gray overrides the red that SetResourceData just applied.
			GetControl<UILabel>(Components.Label_Cost).color = Color.gray;
			GetControl<UIButton>(Components.Btn_Immediately).enabled = true;
		}
	}

	void AutoSelect()
	{
		// Visits every row of every grid item and sets each ship or squadron item's
		// waitFieldCommand to CheckSelectShip or CheckSelectSquadron, so it is false for units
		// already repairing.
		for(int i=0; i<GridItemList.Count; ++i)
		{
			GridItem_BaseInfo griedItem = GridItemList[i] as GridItem_BaseInfo;
			if(griedItem == null)
				continue;

			for(int j=0; j<griedItem.objectList.Count; ++j)
			{
				ExtWindowItem_BaseInfo item = griedItem.objectList[j] as ExtWindowItem_BaseInfo;
				if(item == null)
					continue;

				ExtWindowItem_BaseInfo_Ship shipItem = item as ExtWindowItem_BaseInfo_Ship;
				if(shipItem != null)
					shipItem.waitFieldCommand = CheckSelectShip(shipItem.shipUID, false);

				ExtWindowItem_BaseInfo_Squadron squadronItem = item as ExtWindowItem_BaseInfo_Squadron;
				if(squadronItem != null)
					squadronItem.waitFieldCommand = CheckSelectSquadron(squadronItem.m_Squadron.m_lSquadronID, false);
			}
		}
	}


	void SetBatchRepairAcceleration(ShowState state)
	{
		// Counts repairing ships and squadrons while refreshing each row's IsRepairing from the
		// live unit.
		int shipCount	= 0;
		int squadronCount  = 0;

		for(int i=0; i<GridItemList.Count; ++i)
		{
			GridItem_BaseInfo griedItem = GridItemList[i] as GridItem_BaseInfo;
			if(griedItem == null)
				continue;
			
			for(int j=0; j<griedItem.objectList.Count; ++j)
			{
				ExtWindowItem_BaseInfo item = griedItem.objectList[j] as ExtWindowItem_BaseInfo;
				if(item == null)
					continue;
				
				ExtWindowItem_BaseInfo_Ship shipItem = item as ExtWindowItem_BaseInfo_Ship;
				if(shipItem != null)
				{
					Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(shipItem.shipUID);
					// Rows whose unit no longer exists keep their previous IsRepairing value and
					// are not counted.
					if(ship == null)
						continue;

					shipItem.IsRepairing = false;
					
					if(ship.IsShipRepairing)
					{
						shipItem.IsRepairing = true;
						shipCount++;
					}
				}
				
				ExtWindowItem_BaseInfo_Squadron squadronItem = item as ExtWindowItem_BaseInfo_Squadron;
				if(squadronItem != null)
				{
					Squadron squadron = NrTSingleton<User>.Instance.GetSearchSquadronInfo(squadronItem.m_Squadron.m_lSquadronID);
					if(squadron == null)
						continue;

					squadronItem.IsRepairing = false;

					if(squadron.IsSquadronRepairing())
					{
						squadronItem.IsRepairing = true;
						squadronCount++;
					}
				}
			}
		}
		
		// Both buttons are hidden first and only the current view's button is shown again;
		// DEPARTURE_SHIP and DEPARTURE_SQUADRON reach the default case, so both stay hidden here.
		SetActive(Components.Btn_ShipBatchAcc, false);
		SetActive(Components.Btn_SquadronBatchAcc, false);
		
		switch(state)
		{
			case ShowState.SHIP:
			case ShowState.ONE_SHIP:
			case ShowState.ON_CARRIER_SHIP:
			case ShowState.CARRIER_DEPARTURE_SHIP:
			{
				SetGray(GetGameObject(Components.Btn_ShipBatchAcc), false);
				SetActive(Components.Btn_ShipBatchAcc, true);
				
				// The button is set normal only with at least two units under repair; with one
				// repairing ship it stays as SetGray left it.
				if(2 <= shipCount)
				{
					SetNormal(GetGameObject(Components.Btn_ShipBatchAcc), true);
				}
			}
			break;
			
			case ShowState.SQUADRON:
			case ShowState.ON_CARRIER_SQUADRON:
			case ShowState.CARRIER_DEPARTURE_SQUADRON:
			{
				SetGray(GetGameObject(Components.Btn_SquadronBatchAcc), false);	
				SetActive(Components.Btn_SquadronBatchAcc, true);
				
				if(2 <= squadronCount)
				{
					SetNormal(GetGameObject(Components.Btn_SquadronBatchAcc), true);			
				}
			}
			break;
			

			default:			
				break;
		}
	}

	public BaseGridDlg.RepairSide GetCurRepairSide()
	{
		// ONE_SHIP counts as island repair; any state not listed, such as SHIP_N_SQUADRON, gives
		// NONE.
		BaseGridDlg.RepairSide res = BaseGridDlg.RepairSide.NONE;
		switch(_tabType)
		{
		case BaseGridDlg.ShowState.SHIP:
		case BaseGridDlg.ShowState.SQUADRON:
		case BaseGridDlg.ShowState.ARMY:
		case BaseGridDlg.ShowState.ONE_SHIP:
		{
			res = BaseGridDlg.RepairSide.ISLE_REPAIR;
		}
			break;

		case BaseGridDlg.ShowState.ON_CARRIER_SHIP:
		case BaseGridDlg.ShowState.ON_CARRIER_SQUADRON:
		case BaseGridDlg.ShowState.ON_CARRIER_ARMY:
		{
			res = BaseGridDlg.RepairSide.CARRIER_REPAIR;
		}
			break;
			
		case BaseGridDlg.ShowState.DEPARTURE_SHIP:
		case BaseGridDlg.ShowState.DEPARTURE_SQUADRON:
		case BaseGridDlg.ShowState.DEPARTURE_ARMY:
		{
			res = BaseGridDlg.RepairSide.DEPARTURE_REPAIR;
		}
			break;

		case BaseGridDlg.ShowState.CARRIER_DEPARTURE_SHIP:
		case BaseGridDlg.ShowState.CARRIER_DEPARTURE_SQUADRON:
		case BaseGridDlg.ShowState.CARRIER_DEPARTURE_ARMY:
		{
			res = BaseGridDlg.RepairSide.CARRIER_DEPARTURE_REPAIR;
		}
			break;
		default:
			res = BaseGridDlg.RepairSide.NONE;
			break;
		}

		return res;
	}

	public void UIUpdateData(eCOMMAND_TYPE commandType)
	{
		// Runs after a repair command; hidden dialogs ignore the update.
		if(!Visible)
		{
			return;
		}

		ShowState state = ShowState.NONE;

		BaseGridDlg.RepairSide repairSide = GetCurRepairSide();

		if(repairSide == BaseGridDlg.RepairSide.ISLE_REPAIR)
		{
			// COM_SHIP_RESTORE selects the ship tab of the current view family, and any other
			// command selects the squadron tab.
			state = commandType == eCOMMAND_TYPE.COM_SHIP_RESTORE ? ShowState.SHIP : ShowState.SQUADRON;				
		}
		else if(repairSide == BaseGridDlg.RepairSide.DEPARTURE_REPAIR)
		{
			state = commandType == eCOMMAND_TYPE.COM_SHIP_RESTORE ? ShowState.DEPARTURE_SHIP : ShowState.DEPARTURE_SQUADRON;				
		}
		else if(repairSide == BaseGridDlg.RepairSide.CARRIER_REPAIR)
		{
			state = commandType == eCOMMAND_TYPE.COM_SHIP_RESTORE ? ShowState.ON_CARRIER_SHIP : ShowState.ON_CARRIER_SQUADRON;		
		}
		else if(repairSide == BaseGridDlg.RepairSide.CARRIER_DEPARTURE_REPAIR)
		{
			state = commandType == eCOMMAND_TYPE.COM_SHIP_RESTORE ? ShowState.CARRIER_DEPARTURE_SHIP : ShowState.CARRIER_DEPARTURE_SQUADRON;		
		}		

		// NONE closes the dialog; otherwise Show rebuilds that view, and the dialog then closes if
		// the grid is empty and no tab notice is lit.
		if(state == ShowState.NONE)
			Close();
		else
			Show(state);
		
		// 수리할 유닛이 없을 경우 창 닫기.
		if(Grid._dataManager._TotalDataCount <= 0 
		   && !_NoticeShip.activeSelf
		   && !_NoticeSquadron.activeSelf
		   && !_NoticeArmy.activeSelf)
		{
		   Close();
		}
	}
}
