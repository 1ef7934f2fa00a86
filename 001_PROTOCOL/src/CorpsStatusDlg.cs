/*
 * Builds a scrollable summary of the player's forces: carriers, ships, squadrons, ground army and
 * missiles, each with a used/capacity count in the header and a section of slot rows in the list.
 * SetUI gathers and filters the unit lists from the User and Territory singletons, sorts them, and
 * then hands the same lists to SetUI_Title and SetUI_ScrollView, so the header counts and the rows
 * come from one snapshot. Each rebuild destroys every grid item made by the last one and creates a
 * new set. Rebuilds happen on open, when a section header is toggled, and while the dialog is
 * open, on Territory unit and missile update events.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dialog form whose controls are looked up through the Components enum, so each enum name has to
/// match a control bound by BindControl.
/// </summary>
public class CorpsStatusDlg : UIForm
{
	public enum Components
	{
		Label_Title,
		Label_Detail_Power,
		Label_Detail_Consume,
		Label_Detail_Aircraft,
		Label_Detail_Missile,
		Label_Detail_Ship,
		Label_Detail_Army,
		Label_Detail_Power_Num,
		Label_Detail_Consume_Num,
		Label_Detail_Aircraft_Num,
		Label_Detail_Missile_Num,
		Label_Detail_Ship_Num,
		Label_Detail_Army_Num,
		Btn_Back,
		RootGrid,
		UIGrid,
		ScrollView
	}

	/// <summary>
	/// Passed as the bound parameter of each section's move button, telling OnClick_MoveBtn which
	/// section was clicked.
	/// </summary>
	public enum eUICorpsType
	{
		CARRIER,
		SHIP,
		SQUADRON,
		ARMY,
		MISSILE
	}

	/// <summary>
	/// Fetched from the same ScrollView control as scrollView; used to refresh anchors after a
	/// rebuild.
	/// </summary>
	private UIPanel firstPanel;

	private UIScrollViewJC scrollView;

	private JCUIGrid uiGrid;

	private SAssetAttackOrgan sasset;

	/// <summary>
	/// Every grid item created by the current build; SetUI_ScrollView destroys and clears these
	/// before it creates new ones.
	/// </summary>
	private List<JCGridItem> list = new List<JCGridItem>();

	/// <summary>
	/// Expanded flags for the collapsible sections; when one is false its slot rows are skipped but
	/// the header and move button are still built. They are kept across rebuilds of this instance.
	/// </summary>
	private bool shipOpen = true;

	private bool airOpen = true;

	private bool armyOpen = true;

	private bool missileOpen = true;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		firstPanel = GetControl<UIPanel>(Components.ScrollView);
		scrollView = GetControl<UIScrollViewJC>(Components.ScrollView);
		uiGrid = GetControl<JCUIGrid>(Components.UIGrid);
		// The asset bundle holding the subtitle, slot and move-button prefabs that CreateItem
		// instantiates.
		sasset = SAssetAttackOrgan.Load();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Btn_Back, Close);
	}

	public override void Open()
	{
		base.Open();
		// Builds the list before subscribing to the update events; passing false resets the scroll
		// view to its start.
		SetUI(false);
		Territory.onUpdateUnitInfo += Territory_onUpdateUnitInfo;
		Territory.onUpdateMissileInfo += Territory_onUpdateMissileInfo;
	}

	public override void Close()
	{
		base.Close();
		// Unsubscribes the handlers added in Open so that a closed dialog is no longer rebuilt by
		// Territory updates.
		Territory.onUpdateUnitInfo -= Territory_onUpdateUnitInfo;
		Territory.onUpdateMissileInfo -= Territory_onUpdateMissileInfo;
	}

	/// <summary>
	/// scrollLock defaults to true, so the header toggles rebuild without resetting the scroll
	/// position; Open and the update handlers pass false.
	/// </summary>
	private void SetUI(bool scrollLock = true)
	{
		List<Carrier> carriers = new List<Carrier>();
		Dictionary<long, Carrier> carrierList = NrTSingleton<User>.Instance.GetCarrierList();
		foreach (KeyValuePair<long, Carrier> carrierPair in carrierList)
		{
			Carrier carrier = carrierPair.Value;
			// Carriers whose m_iCarrierStatus has its lowest bit set are left out; all others are
			// listed.
			if ((carrier.m_iCarrierStatus & 1) != 1)
			{
				carriers.Add(carrier);
			}
		}
		List<Ship> ships = new List<Ship>();
		foreach (Ship ship in NrTSingleton<User>.Instance._ListShipInfo)
		{
			if (ship.IsOnTerritoryShip())
			{
				ships.Add(ship);
			}
		}
		// Bunker ships count only when they are neither deployed nor sailing. They are added
		// before the sort, so they are ordered together with the territory ships.
		foreach (KeyValuePair<long, Ship> bunkerShipPair in NrTSingleton<User>.Instance._dicShipBunkerInfo)
		{
			Ship bunkerShip = bunkerShipPair.Value;
			if (bunkerShip.IsBunkerUnit && !bunkerShip.IsDeploy && !bunkerShip.IsSailing)
			{
				ships.Add(bunkerShip);
			}
		}
		ships.Sort(new Ship.ShipComparer(Datas.eATTACK_MODE.NORMAL, Datas.eQUICK_SORT_TYPE.ATTACK_DIVISION));
		List<Squadron> squadrons = new List<Squadron>();
		Dictionary<long, Squadron> m_DicSquadron = NrTSingleton<User>.Instance.m_DicSquadron;
		foreach (KeyValuePair<long, Squadron> squadronPair in m_DicSquadron)
		{
			if (squadronPair.Value.IsOnTerritory())
			{
				squadrons.Add(squadronPair.Value);
			}
		}
		// This sort runs before bunker squadrons are appended, so those squadrons stay at the end
		// in dictionary order rather than being sorted in.
		squadrons.Sort(new Squadron.SquadronComparer(Datas.eATTACK_MODE.NORMAL, Datas.eQUICK_SORT_TYPE.ALL));
		Dictionary<long, Squadron> m_DicSquadronBunkerInfo = NrTSingleton<User>.Instance.m_DicSquadronBunkerInfo;
		foreach (KeyValuePair<long, Squadron> bunkerSquadronPair in m_DicSquadronBunkerInfo)
		{
			Squadron bunkerSquadron = bunkerSquadronPair.Value;
			// A bunker squadron needs a positive aircraft kind and must be neither deployed nor
			// sailing to be listed.
			if (bunkerSquadron.m_iAircraftKind > 0 && bunkerSquadron.IsBunkerUnit && !bunkerSquadron.IsDeploy && !bunkerSquadron.IsSailing)
			{
				squadrons.Add(bunkerSquadronPair.Value);
			}
		}
		// Each pair is (unit key, count). Units with a count of zero are dropped, so the army
		// section shows only kinds actually held.
		List<KeyValuePair<int, int>> armyPairs = new List<KeyValuePair<int, int>>();
		Dictionary<int, PROTOCOL.COMMON.UNIT_INFO> unitDic = NrTSingleton<Territory>.Instance.UnitDic;
		foreach (KeyValuePair<int, PROTOCOL.COMMON.UNIT_INFO> unitPair in unitDic)
		{
			int key = unitPair.Key;
			PROTOCOL.COMMON.UNIT_INFO unitInfo = unitPair.Value;
			if (unitPair.Value.i32Cnt > 0)
			{
				armyPairs.Add(new KeyValuePair<int, int>(key, unitInfo.i32Cnt));
			}
		}
		// The missile list from GetMissileList is sorted in place, and unlike the army entries its
		// zero-count entries are not filtered.
		armyPairs.Sort(new ArmyComparer());
		List<PROTOCOL.COMMON.MISSILE_INFO> missileList = NrTSingleton<Territory>.Instance.GetMissileList();
		missileList.Sort(new MissileComparer());
		SetUI_Title(ships, squadrons, armyPairs, missileList);
		SetUI_ScrollView(carriers, ships, squadrons, armyPairs, missileList, scrollLock);
	}

	/// <summary>
	/// Fills the header: static labels from the text table, then "count / capacity" strings
	/// computed from the lists SetUI passes in.
	/// </summary>
	private void SetUI_Title(List<Ship> shipList, List<Squadron> squadronList, List<KeyValuePair<int, int>> army, List<PROTOCOL.COMMON.MISSILE_INFO> missileList)
	{
		SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_CURRENT_TITLE"));
		SetText(Components.Label_Detail_Ship, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_SHIP"));
		SetText(Components.Label_Detail_Aircraft, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_AIRCRAFT"));
		SetText(Components.Label_Detail_Army, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_ARMY"));
		SetText(Components.Label_Detail_Missile, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_MISSILE"));
		SetText(Components.Label_Detail_Power, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_POWER"));
		SetText(Components.Label_Detail_Consume, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_CARRIER"));
		// Stays 0 when the building controller or its level data is missing. Ships then show
		// against the bunker slots alone. Example: 12 ships, Value3 of 10 and 3 open bunker slots
		// gives "12 / 13".
		int shipCapacity = 0;
		TerritoryBuildingController buildingController_ByKind = TerritoryController.Instance.GetBuildingController_ByKind(7);
		if (null != buildingController_ByKind)
		{
			Datas.BuildingInfoData buildingInfoData = Datas.BuildingInfo.Find(buildingController_ByKind.BuildingData.kind, buildingController_ByKind.BuildingData.Level);
			if (buildingInfoData != null)
			{
				shipCapacity = (int)buildingInfoData.Value3;
			}
		}
		int aircraftCapacity = NrTSingleton<User>.Instance.MaxSquadronSlotCountByHangarLv();
		int underBunkerOpenSlotCount = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount();
		// The under-bunker open slot count is added to both the ship and the aircraft capacity.
		SetText(Components.Label_Detail_Ship_Num, $"{shipList.Count} / {shipCapacity + underBunkerOpenSlotCount}");
		SetText(Components.Label_Detail_Aircraft_Num, $"{squadronList.Count} / {aircraftCapacity + underBunkerOpenSlotCount}");
		int armyCount = 0;
		foreach (KeyValuePair<int, int> armyPair in army)
		{
			armyCount += armyPair.Value;
		}
		// Units in the hospital are added on top of the listed army, so the shown count covers
		// healthy and injured units.
		armyCount += NrTSingleton<User>.Instance._Hospital.GetUnitTotalCount();
		int armyCapacity = (int)PublicMethod.GetCurrentBuildingMaxAmount(25, 0);
		// The base capacity is passed through the buff stat manager, so the shown maximum includes
		// active buffs for that stat id; the missile capacity below is computed the same way.
		armyCapacity = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(8003, armyCapacity, default(GameLogic.BuffEx.BuffCondition));
		SetText(Components.Label_Detail_Army_Num, $"{armyCount} / {armyCapacity}");
		int missileCount = 0;
		foreach (PROTOCOL.COMMON.MISSILE_INFO missile in missileList)
		{
			missileCount += missile.i32Cnt;
		}
		int missileCapacity = NrTSingleton<Territory>.Instance.TotalMissileGetMax();
		missileCapacity = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(4208, missileCapacity, default(GameLogic.BuffEx.BuffCondition));
		SetText(Components.Label_Detail_Missile_Num, $"{missileCount} / {missileCapacity}");
		SetText(Components.Label_Detail_Power_Num, $"{NrTSingleton<User>.Instance.LORD.GetBattlePower()}");
		long foodPerHour = NrTSingleton<Territory>.Instance.BuffedConsumeFoodPerHour();
		PublicUIMethod.ThousandSeparateString(foodPerHour);
		SetText(Components.Label_Detail_Consume_Num, $"{NrTSingleton<User>.Instance.GetCarrierList().Count}");
	}

	/// <summary>
	/// Rebuilds the whole list in a fixed order: carrier section (only when unlocked), then ship,
	/// aircraft, army and missile sections. Each section has a subtitle, optional slot rows and a
	/// move button.
	/// </summary>
	private void SetUI_ScrollView(List<Carrier> carrierList, List<Ship> shipList, List<Squadron> squadronList, List<KeyValuePair<int, int>> armyList, List<PROTOCOL.COMMON.MISSILE_INFO> missileList, bool _lock)
	{
		Vector2 clipOffset = firstPanel.clipOffset;
		foreach (JCGridItem item in list)
		{
			// Destroy is deferred until the end of the frame, so the item is detached first and is
			// no longer a child of the grid when the grid repositions the new items in this same
			// call.
			item.transform.SetParent(null);
			UnityEngine.Object.Destroy(item.gameObject);
		}
		list.Clear();
		if (NrTSingleton<Territory>.Instance.IsCarrierUnlock())
		{
			// The carrier subtitle is title-only and has no toggle delegate, so the carrier rows
			// are always shown when the section exists.
			CreateItem(list, sasset.Corps_Subtitle_Btn, new GridItem_SubTitle.Data(GridItem_SubTitle.eSubTitleType.OnlyTitle, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_CARRIER"), false, null));
			// NGUI resolves the target by method name through reflection, so renaming
			// OnClick_MoveBtn breaks every move button without a compile error. parameters[0]
			// supplies the eUICorpsType argument.
			EventDelegate carrierMoveDelegate = new EventDelegate(this, "OnClick_MoveBtn");
			EventDelegate.Parameter carrierMoveParam = new EventDelegate.Parameter();
			carrierMoveParam.value = eUICorpsType.CARRIER;
			carrierMoveDelegate.parameters[0] = carrierMoveParam;
			SAssetUnitTexture sAssetUnitTexture = SAssetUnitTexture.Load();
			// Each slot row holds five units, so the last row index is (count - 1) / 5. Example:
			// 12 units give 11 / 5 = 2, that is rows 0 to 2. With no carriers the division gives 0
			// by C# truncation, so the loop still creates one row, because this section has no
			// Count > 0 guard.
			int lastCarrierRow = (carrierList.Count - 1) / 5;
			for (int i = 0; i <= lastCarrierRow; i++)
			{
				JCGridItem carrierRow = CreateItem(list, sasset.Corps_Slot_CorpsStatus, new GridItem_SlotCarrierData(i, 0, carrierList));
				GridItem_Slot carrierSlot = carrierRow as GridItem_Slot;
				carrierSlot.OnClickCarrierEvent += OnClick_SlotEventCarrier;
			}
			// Units present selects the normal move-button prefab; an empty list selects the
			// NoUnit prefab. Both open the same place, and every section below repeats this
			// choice.
			if (carrierList.Count > 0)
			{
				CreateItem(list, sasset.Corps_MoveBtn, new GridItem_MoveBtn.Data(carrierMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_CARRIERSSHIPYARD_BUTTON")));
			}
			else
			{
				CreateItem(list, sasset.Corps_MoveBtn_NoUnit, new GridItem_MoveBtn.Data(carrierMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_CARRIERSSHIPYARD_BUTTON")));
			}
		}
		CreateItem(list, sasset.Corps_Subtitle_Btn, new GridItem_SubTitle.Data(GridItem_SubTitle.eSubTitleType.OneValue, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_SHIP"), shipOpen, new EventDelegate(this, "OnClick_ShipOpen"), ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_AVAILABLE"), $"{shipList.Count}"));
		// Rows are built only when the section is expanded and has units; the other sections check
		// the same two conditions.
		if (shipOpen && shipList.Count > 0)
		{
			int lastShipRow = (shipList.Count - 1) / 5;
			for (int j = 0; j <= lastShipRow; j++)
			{
				JCGridItem shipRow = CreateItem(list, sasset.Corps_Slot_CorpsStatus, new GridItem_SlotShipData(j, shipList.Count, 0, shipList));
				GridItem_Slot shipSlot = shipRow as GridItem_Slot;
				shipSlot.OnClickShipEvent += OnClick_SlotEventShip;
			}
		}
		EventDelegate shipMoveDelegate = new EventDelegate(this, "OnClick_MoveBtn");
		EventDelegate.Parameter shipMoveParam = new EventDelegate.Parameter();
		shipMoveParam.value = eUICorpsType.SHIP;
		shipMoveDelegate.parameters[0] = shipMoveParam;
		if (shipList.Count > 0)
		{
			CreateItem(list, sasset.Corps_MoveBtn, new GridItem_MoveBtn.Data(shipMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_SHIPYARD_BUTTON")));
		}
		else
		{
			CreateItem(list, sasset.Corps_MoveBtn_NoUnit, new GridItem_MoveBtn.Data(shipMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_SHIPYARD_BUTTON")));
		}
		CreateItem(list, sasset.Corps_Subtitle_Btn, new GridItem_SubTitle.Data(GridItem_SubTitle.eSubTitleType.OneValue, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_AIRCRAFT"), airOpen, new EventDelegate(this, "OnClick_AirOpen"), ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_AVAILABLE"), $"{squadronList.Count}"));
		if (airOpen && squadronList.Count > 0)
		{
			int lastAirRow = (squadronList.Count - 1) / 5;
			for (int k = 0; k <= lastAirRow; k++)
			{
				JCGridItem airRow = CreateItem(list, sasset.Corps_Slot_CorpsStatus, new GridItem_SlotAirData(k, 0, squadronList));
				GridItem_Slot airSlot = airRow as GridItem_Slot;
				airSlot.OnClickAirEvent += OnClick_SlotEventSquadron;
			}
		}
		EventDelegate airMoveDelegate = new EventDelegate(this, "OnClick_MoveBtn");
		EventDelegate.Parameter airMoveParam = new EventDelegate.Parameter();
		airMoveParam.value = eUICorpsType.SQUADRON;
		airMoveDelegate.parameters[0] = airMoveParam;
		if (squadronList.Count > 0)
		{
			CreateItem(list, sasset.Corps_MoveBtn, new GridItem_MoveBtn.Data(airMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_STARPORT_TITLE")));
		}
		else
		{
			CreateItem(list, sasset.Corps_MoveBtn_NoUnit, new GridItem_MoveBtn.Data(airMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_STARPORT_TITLE")));
		}
		// The army header shows two values, the territory unit count and the hospital count,
		// rather than the size of armyList.
		int stationedUnitCount = NrTSingleton<Territory>.Instance.TerritoryUnitCount();
		int injuredUnitCount = NrTSingleton<User>.Instance._Hospital.GetUnitTotalCount();
		CreateItem(list, sasset.Corps_Subtitle_Btn, new GridItem_SubTitle.Data(GridItem_SubTitle.eSubTitleType.TwoValue, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_ARMY"), armyOpen, new EventDelegate(this, "OnClick_ArmyOpen"), ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_CURRENT_ARMY"), $"{stationedUnitCount}", ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_ARMY_DAMAGED"), $"{injuredUnitCount}"));
		if (armyOpen && armyList.Count > 0)
		{
			int lastArmyRow = (armyList.Count - 1) / 5;
			for (int l = 0; l <= lastArmyRow; l++)
			{
				JCGridItem armyRow = CreateItem(list, sasset.Corps_Slot_CorpsStatus, new GridItem_SlotArmyData(l, armyList.Count, 0, armyList));
				GridItem_Slot armySlot = armyRow as GridItem_Slot;
				armySlot.OnClickArmyEvent += OnClick_SlotEventArmy;
			}
		}
		EventDelegate armyMoveDelegate = new EventDelegate(this, "OnClick_MoveBtn");
		EventDelegate.Parameter armyMoveParam = new EventDelegate.Parameter();
		armyMoveParam.value = eUICorpsType.ARMY;
		armyMoveDelegate.parameters[0] = armyMoveParam;
		if (armyList.Count > 0)
		{
			CreateItem(list, sasset.Corps_MoveBtn, new GridItem_MoveBtn.Data(armyMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_MOVE_ARMORY_BUTTON")));
		}
		else
		{
			CreateItem(list, sasset.Corps_MoveBtn_NoUnit, new GridItem_MoveBtn.Data(armyMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_MOVE_ARMORY_BUTTON")));
		}
		// The missile header shows the summed i32Cnt of all entries, not the number of missile
		// kinds.
		int missileCount = 0;
		for (int m = 0; m < missileList.Count; m++)
		{
			missileCount += missileList[m].i32Cnt;
		}
		CreateItem(list, sasset.Corps_Subtitle_Btn, new GridItem_SubTitle.Data(GridItem_SubTitle.eSubTitleType.OneValue, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_MISSILE"), missileOpen, new EventDelegate(this, "OnClick_MissileOpen"), ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_AVAILABLE"), $"{missileCount}"));
		if (missileOpen && missileList.Count > 0)
		{
			int lastMissileRow = (missileList.Count - 1) / 5;
			for (int n = 0; n <= lastMissileRow; n++)
			{
				JCGridItem missileRow = CreateItem(list, sasset.Corps_Slot_CorpsStatus, new GridItem_SlotMissileData(n, missileList.Count, 0, missileList));
				GridItem_Slot missileSlot = missileRow as GridItem_Slot;
				missileSlot.OnClickMissileEvent += OnClick_SlotEventMissile;
			}
		}
		EventDelegate missileMoveDelegate = new EventDelegate(this, "OnClick_MoveBtn");
		EventDelegate.Parameter missileMoveParam = new EventDelegate.Parameter();
		missileMoveParam.value = eUICorpsType.MISSILE;
		missileMoveDelegate.parameters[0] = missileMoveParam;
		if (missileList.Count > 0)
		{
			CreateItem(list, sasset.Corps_MoveBtn, new GridItem_MoveBtn.Data(missileMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_MOVE_MISSILE_FACTORY_BUTTON")));
		}
		else
		{
			CreateItem(list, sasset.Corps_MoveBtn_NoUnit, new GridItem_MoveBtn.Data(missileMoveDelegate, ValtaNix.NTextManager.Instance.GetText("UI_REVIEWINGSTAND_MOVE_MISSILE_FACTORY_BUTTON")));
		}
		// Lays the new items out from the list. The scroll position is reset only when the caller
		// did not ask for it to be kept.
		uiGrid.ResetPosition(list);
		if (!_lock)
		{
			scrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Opens the ship detail popup for the clicked ship; the null guard ignores clicks on slots
	/// with no ship.
	/// </summary>
	private void OnClick_SlotEventShip(GridItem_SlotData data, Ship ship, int index, SlotItem item)
	{
		if (ship == null)
		{
			return;
		}
		GridItem_SlotShipData gridItem_SlotShipData = data as GridItem_SlotShipData;
		// The ship handler and the squadron handler both open a form under the name
		// "Popup_Hangar_2", but each requests a different form type.
		ShipyardDetailDlg shipyardDetailDlg = UIFormManager.Instance.OpenUIForm<ShipyardDetailDlg>("Popup_Hangar_2");
		if (shipyardDetailDlg != null)
		{
			shipyardDetailDlg.IsFromBunker = false;
			shipyardDetailDlg.InitPopUp(ship.ShipKind, ship);
		}
	}

	private void OnClick_SlotEventSquadron(GridItem_SlotData data, Squadron air, int index, SlotItem item)
	{
		if (air == null)
		{
			return;
		}
		GridItem_SlotAirData gridItem_SlotAirData = data as GridItem_SlotAirData;
		Popup_Hangar popup_Hangar = UIFormManager.Instance.OpenUIForm<Popup_Hangar>("Popup_Hangar_2");
		if (!(popup_Hangar == null) && air != null)
		{
			// Looks up the aircraft data by kind and squadron level so the popup shows this
			// squadron's stats.
			Datas.AircraftInfoData infoData = Datas.AircraftInfo.Find(air.m_iAircraftKind, air.m_sSquadronLevel);
			popup_Hangar.InitPopUp(Popup_Hangar.eCurrentType.eTypeMoreInfoHaveSquadron, air, infoData);
		}
	}

	private void OnClick_SlotEventArmy(GridItem_SlotData data, KeyValuePair<int, int> armyPair, int index, SlotItem item)
	{
		// An army key of 0 marks a slot with no unit, and the click is ignored.
		if (armyPair.Key == 0)
		{
			return;
		}
		GridItem_SlotArmyData gridItem_SlotArmyData = data as GridItem_SlotArmyData;
		// The barrack dialog is fetched rather than opened, so currentTier and the detail flag are
		// set before Open is called on it.
		BarrackDetailDlg barrackDetailDlg = UIFormManager.Instance.GetUIForm<BarrackDetailDlg>(typeof(BarrackDetailDlg).Name);
		if ((bool)barrackDetailDlg)
		{
			barrackDetailDlg.currentTier = armyPair.Key;
			barrackDetailDlg.SetOnlyDetialInfo(false);
			barrackDetailDlg.Open();
		}
	}

	private void OnClick_SlotEventMissile(GridItem_SlotData data, PROTOCOL.COMMON.MISSILE_INFO missile, int index, SlotItem item)
	{
		if (missile == null)
		{
			return;
		}
		GridItem_SlotMissileData gridItem_SlotMissileData = data as GridItem_SlotMissileData;
		// Only the missile kind is passed on; the count in the entry is not used.
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg(missile.i32MissileKind);
	}

	private void OnClick_SlotEventCarrier(GridItem_SlotData data, Carrier carrier, int index, SlotItem item)
	{
		if (carrier == null)
		{
			return;
		}
		GridItem_SlotCarrierData gridItem_SlotCarrierData = data as GridItem_SlotCarrierData;
		// Opens the carrier detail form and then gives it the clicked carrier; nothing is set if
		// the form could not be opened.
		CarrierPopupDetailDlg carrierPopupDetailDlg = UIFormManager.Instance.OpenUIForm<CarrierPopupDetailDlg>(typeof(CarrierPopupDetailDlg).Name);
		if (carrierPopupDetailDlg != null)
		{
			carrierPopupDetailDlg.SetCarrier(carrier);
		}
	}

	/// <summary>
	/// Instantiates the prefab under the grid, hands it its data and records it in rows so the next
	/// rebuild destroys it.
	/// </summary>
	private JCGridItem CreateItem(List<JCGridItem> rows, GameObject itemPrefab, GridItemData data)
	{
		GameObject itemObject = UnityEngine.Object.Instantiate(itemPrefab, uiGrid.transform);
		JCGridItem gridItem = itemObject.GetComponent<JCGridItem>();
		gridItem.SetData(data);
		rows.Add(gridItem);
		return gridItem;
	}

	/// <summary>
	/// Same as the other overload, but gives the new item no data.
	/// </summary>
	private void CreateItem(List<JCGridItem> rows, GameObject itemPrefab)
	{
		GameObject itemObject = UnityEngine.Object.Instantiate(itemPrefab, uiGrid.transform);
		JCGridItem gridItem = itemObject.GetComponent<JCGridItem>();
		rows.Add(gridItem);
	}

	/// <summary>
	/// Every case closes this dialog first, which also removes the Territory event handlers, then
	/// plays the click sound and moves the camera to the target id for that section.
	/// </summary>
	private void OnClick_MoveBtn(eUICorpsType type)
	{
		switch (type)
		{
		case eUICorpsType.CARRIER:
			Close();
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			PublicMethod.SetTargetCameraPos(64, 0f);
			break;
		case eUICorpsType.SHIP:
			Close();
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			PublicMethod.SetTargetCameraPos(7, 0f);
			break;
		case eUICorpsType.SQUADRON:
			Close();
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			PublicMethod.SetTargetCameraPos(21, 0f);
			break;
		case eUICorpsType.ARMY:
			Close();
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			PublicMethod.SetTargetCameraPos(6, 0f);
			break;
		case eUICorpsType.MISSILE:
			Close();
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			PublicMethod.SetTargetCameraPos(24, 0f);
			break;
		}
	}

	/// <summary>
	/// Flips the section flag and rebuilds with the default scroll lock, so the list keeps its
	/// scroll offset while the rows appear or disappear; the three toggles below work the same way.
	/// </summary>
	private void OnClick_ShipOpen()
	{
		shipOpen = !shipOpen;
		SetUI();
	}

	private void OnClick_AirOpen()
	{
		airOpen = !airOpen;
		SetUI();
	}

	private void OnClick_ArmyOpen()
	{
		armyOpen = !armyOpen;
		SetUI();
	}

	private void OnClick_MissileOpen()
	{
		missileOpen = !missileOpen;
		SetUI();
	}

	/// <summary>
	/// SetUI(false) resets the scroll view, so the transform position is saved beforehand and
	/// restored afterward, and the panel anchors are then refreshed to match. The missile handler
	/// below does the same.
	/// </summary>
	private void Territory_onUpdateUnitInfo(PROTOCOL.COMMON.UNIT_INFO unitInfo)
	{
		Vector3 position = scrollView.transform.position;
		SetUI(false);
		scrollView.transform.position = position;
		firstPanel.UpdateAnchors();
	}

	private void Territory_onUpdateMissileInfo(PROTOCOL.COMMON.MISSILE_INFO missileInfo)
	{
		Vector3 position = scrollView.transform.position;
		SetUI(false);
		scrollView.transform.position = position;
		firstPanel.UpdateAnchors();
	}

	/// <summary>
	/// Opens the dialog through the form manager under the name "CorpsStatusDlg_2" and returns it;
	/// Open then builds the first list.
	/// </summary>
	public static CorpsStatusDlg OpenCorpsStatusDlg()
	{
		return UIFormManager.Instance.OpenUIForm<CorpsStatusDlg>("CorpsStatusDlg_2");
	}
}
