using DEFINE;
using Datas;
using ValtaNix;
using DG.Tweening;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using PROTOCOL.GAME.ID;
/// <summary>
/// Derives from UIForm and overrides its lifecycle hooks; the grids, item lists, dictionaries and
/// selection fields declared below are the state that the builders, the change handlers and the
/// sorters all share.
/// </summary>
public class UnderBunkerDlg : UIForm
{
	/// <summary>
	/// Keys for the dialog's controls; BindUIControls passes this enum to BindControl, and the rest
	/// of the class reaches each control through these values with GetGameObject, GetControl,
	/// BindEvent and SetText.
	/// </summary>
	protected enum Components{
		Main_Title,
		SubTitle01,
		SubTitle02,
		Label_Tab_01,
		Label_Tab_02,
		Btn_Tab_01,
		Btn_Tab_02,
		Button_Return,
		Button_UnitSort,
		ScrollView_Unit_Line_00,
		ScrollView_Unit_Line,
		Label_Territory_HasCount,
		Label_Bunker_HasCount,
	}
	/// <summary>
	/// Direction of a move; req_UnitChange switches on it to decide which of the two selected unit
	/// IDs goes into the packet's bunker field and which into its territory field.
	/// </summary>
	public enum eCHANGE_TYPE
	{
		eCHNAGE_TERRITORY_TO_BUNKER = 0,
		eCHNAGE_BUNKER_TO_TERRITORY = 1,
	}
	protected enum eSHIP_SORT_TYPE
	{
		eSORT_TIER = 0,
		eSORT_DESTROYER = 1,
		eSORT_FRIGATE = 2,
		eSORT_SUBMARINE = 3,
	}
	protected enum eSQUADRON_SORT_TYPE
	{
		eSORT_TIER = 0,
		eSORT_LEVEL = 1,
	}
	/// <summary>
	/// Which unit family both grids currently show; m_CurTab holds it and SetTabButton changes it
	/// together with the tab visuals and both grids.
	/// </summary>
	public enum eTab_TYPE
	{
		eTAB_SHIP = 0,
		eTAB_SQUADRON = 1,
	}    
    protected Color _notenoughtColor;
    /// <summary>
    /// The territory scroll view, cached in BindUIControls; the tab handlers enable it for ships
    /// and disable it for squadrons.
    /// </summary>
    public UIScrollViewEx m_ScrollView;
    /// <summary>
    /// Unit IDs chosen on each side; req_UnitChange and send_EmptySlotChange read them when
    /// building the change packet, so they must be set before either call.
    /// </summary>
    public long m_BunkerSelecteUnitID;
    public long m_TerritorySelecteUnitID;

	/// <summary>
	/// Grid item index of the current selection on each side, -1 when nothing is selected; the
	/// Deselected*GridItem methods compare it with each bound item's m_ItemIndex.
	/// </summary>
	public int m_iBunkerSelectedSlotIndex = -1;
	public int m_iTerritorySelectedSlotIndex = -1;
    
    // 옮겨주는 유닛 타입 ID 정보
    public long m_TerritoryUnitID = -1; // 옮겨주는 TerritoryUnit ID 수신 값
    /// <summary>
    /// Both hold -1 until recvChangeUnitID stores a server result; SetChangeShipGridItem and
    /// SetChangeSquadronGridItem reset them to -1 after use, so a second call without a new result
    /// returns at their guard.
    /// </summary>
    public long m_BunkerUnitID = -1;  // 옮겨주는 BunkerUnit ID 수신 값 
    
    /// <summary>
    /// Starts on the ship tab but keeps its value across Close and Open, so Open builds the grids
    /// for whichever tab was last selected before Show switches back to ships.
    /// </summary>
    private eTab_TYPE m_CurTab = eTab_TYPE.eTAB_SHIP;

    /// <summary>
    /// Territory grid and the data entries it shows; the list is refilled on each rebuild and
    /// passed whole to InsertRange.
    /// </summary>
    protected ScrollGrid.InfinityGrid _TerInfinityGrid = null;
    protected List<System.Object> _Territory_lstGridItem = new List<System.Object>();

    /// <summary>
    /// The bunker list keeps build order; Sorting_Ship and Sorting_Squadron insert a reordered list
    /// into the grid without reordering this one, though they renumber the shared entries.
    /// </summary>
    protected ScrollGrid.InfinityGrid _Bunker_InfinityGrid = null;
    protected List<System.Object> _Bunker_lstGridItem = new List<System.Object>();
// ------

    protected Dictionary<long, GridItem_TerritoryUnitInfo_Ship> _DicTerritoryShipInfos = new Dictionary<long, GridItem_TerritoryUnitInfo_Ship>();
    /// <summary>
    /// Territory entries keyed by ShipUID or m_lSquadronID; the Set*List builders check these
    /// before adding, so a unit appears at most once per rebuild, and the clear methods empty them
    /// so the next rebuild does not skip every unit already seen.
    /// </summary>
    protected Dictionary<long, GridItem_TerritoryUnitInfo_Squadron> _DicTerritorySquadronInfos = new Dictionary<long, GridItem_TerritoryUnitInfo_Squadron>();
    /// <summary>
    /// Getters over the bunker dictionaries, which are also public fields; they return the live
    /// dictionaries, so callers see every later rebuild.
    /// </summary>
    public Dictionary<long, GridItem_BunkerUnitInfo_Ship> GetBunkerShipData
    {
        get { return _DicBunkerShipInfos; }
    }
    public Dictionary<long, GridItem_BunkerUnitInfo_Squadron> GetBunkerSquadronData
    {
        get { return _DicBunkerSquadronInfos; }
    }

    /// <summary>
    /// Bunker entries keyed and guarded against duplicates the same way as the territory ones.
    /// </summary>
    public Dictionary<long, GridItem_BunkerUnitInfo_Ship> _DicBunkerShipInfos = new Dictionary<long, GridItem_BunkerUnitInfo_Ship>();
    public Dictionary<long, GridItem_BunkerUnitInfo_Squadron> _DicBunkerSquadronInfos = new Dictionary<long, GridItem_BunkerUnitInfo_Squadron>();

    /// <summary>
    /// Current ship ordering for the bunker grid; GetSortType overwrites this default from
    /// SavedConfig on Open, and Sorting_Ship switches on it.
    /// </summary>
    UnderbunkerArrayDlg.eButtonType shipsortType = UnderbunkerArrayDlg.eButtonType.eButton_Destroyer_Grade;
    public UnderbunkerArrayDlg.eButtonType ShipSortType
    {
        get { return shipsortType; }
        set { shipsortType = value; }
    }

    /// <summary>
    /// Squadrons reuse the ship button values: Sorting_Squadron sorts by grade for
    /// eButton_Destroyer_Grade, by level for eButton_Frigate_Level, and keeps collection order for
    /// any other value.
    /// </summary>
    UnderbunkerArrayDlg.eButtonType squadronsortType = UnderbunkerArrayDlg.eButtonType.eButton_Destroyer_Grade;
    public UnderbunkerArrayDlg.eButtonType SquadronSortType
    {
        get { return squadronsortType; }
        set { squadronsortType = value; }
    }

    /// <summary>
    /// Setting this only changes the field; SetTabButton is what also restyles the tabs and
    /// rebuilds both grids.
    /// </summary>
    public eTab_TYPE CurTab
    {
        get { return m_CurTab; }
        set { m_CurTab = value; }
    }

    #region [override Method]
    public override void Init()
	{
		base.Init();
        _notenoughtColor = Color.red; 
		InitTitle();

		// The clear calls act only when a grid reference already exists; before
		// SetTerritory_InfinityGrid or SetBunker_InfinityGrid has run, both do nothing.
		Territory_InfinityGridClear();
		Bunker_InfinityGridClear();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();

        // Only the territory scroll view is cached; the bunker grid is reached through its own
        // component when needed.
        m_ScrollView = this.GetControl<UIScrollViewEx>(Components.ScrollView_Unit_Line_00);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Btn_Tab_01, new EventDelegate.Callback(OnClick_TabShip));
		this.BindEvent<UIButton>(Components.Btn_Tab_02, new EventDelegate.Callback(OnClick_TabSquadron));
		this.BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
		this.BindEvent<UIButton>(Components.Button_UnitSort, OnClick_Sort);
	}

	public override void Open()
	{
		base.Open();
        // Must run before SetBunker_InfinityGrid, because that path ends in Sorting_Ship or
        // Sorting_Squadron, which read the sort types loaded here.
        GetSortType();
        // Each Set*_InfinityGrid call fetches its grid, prepares the item template and fills it
        // for m_CurTab.
        SetTerritory_InfinityGrid();
        SetBunker_InfinityGrid();

        // A bunker building left in the input state is returned to normal and its saved headup
        // flag cleared.
        ClearBuildingState();
    }

    public override void Show()
    {
        base.Show();
        // Forces the ship tab each time the form is shown, which rebuilds both grids even if Open
        // has just built them.
        SetTabButton(eTab_TYPE.eTAB_SHIP);
    }


    public void CloseUI()
    {
        Close();
    }
    public override void Close()
	{
		base.Close();
	}

    public override void Close_End()
    {
        base.Close_End();
    }

    /// <summary>
    /// Empties both grid views on close; the backing lists and dictionaries stay filled until the
    /// next rebuild clears them.
    /// </summary>
    public override void CloseProcess()
    {
        base.CloseProcess();
        if (_Bunker_InfinityGrid != null)
            _Bunker_InfinityGrid.Clear();
        if (_TerInfinityGrid != null)
            _TerInfinityGrid.Clear();

    }


    public override void UIUpdate()
    {
	    base.UIUpdate();
    }
	#endregion

    /// <summary>
	/// Init Title Text
	/// </summary>
	private void InitTitle()
    {
		// Each title label is found by child name under its component and skipped when not found.
		UILabel mainTitleLabel = NkUtil.GetChild<UILabel>(GetGameObject(Components.Main_Title), "Label_MainTitle");
        if (mainTitleLabel != null)
			mainTitleLabel.text = NTextManager.Instance.GetText("UI_BUNKER_MAINTITLE");

		UILabel subTitle01Label = NkUtil.GetChild<UILabel>(GetGameObject(Components.SubTitle01), "Label_SubTitle_01");
        if (subTitle01Label != null)
			subTitle01Label.text = NTextManager.Instance.GetText("UI_BUNKER_TEXT_TERRITORY");        
        
		UILabel subTitle02Label = NkUtil.GetChild<UILabel>(GetGameObject(Components.SubTitle02), "Label_SubTitle_02");
        if (subTitle02Label != null)
            subTitle02Label.text = NTextManager.Instance.GetText("UI_BUNKER_MAINTITLE");
    }

    /// <summary>
    /// Clears the grid view, its item list and both territory dictionaries together, but only when
    /// the grid exists; since the dictionaries are the duplicate guard, leaving them filled would
    /// make the next builder skip every unit already entered.
    /// </summary>
    private void Territory_InfinityGridClear()
    {
        if (_TerInfinityGrid != null)
        {
			_TerInfinityGrid.Clear();
			_Territory_lstGridItem.Clear();
			_DicTerritoryShipInfos.Clear();
			_DicTerritorySquadronInfos.Clear();
        }
    }

    /// <summary>
    /// Bunker counterpart of the territory clear, including its duplicate-guard dictionaries.
    /// </summary>
    private void Bunker_InfinityGridClear()
    {
        if (_Bunker_InfinityGrid != null)
        {
			_Bunker_InfinityGrid.Clear();
			_Bunker_lstGridItem.Clear();
			_DicBunkerShipInfos.Clear();
			_DicBunkerSquadronInfos.Clear();
        }
    }

    private void SetTerritory_InfinityGrid()
    {
        // Finds the territory grid by child name under the territory scroll view;
        // SetBunker_InfinityGrid does the same under the bunker scroll view.
        _TerInfinityGrid = NkUtil.GetChild<ScrollGrid.InfinityGrid>(GetGameObject(Components.ScrollView_Unit_Line_00), "Ter_InfinityGrid");

        // The serialized template gets a GridItem_TerritoryUnit component and is deactivated
        // before Init receives it, so the grid starts from an inactive template and an empty data
        // list; the real entries arrive through UpdataTerritoryData.
        GameObject item = _TerInfinityGrid._serializeInfo.item;
        item.AddComponent<GridItem_TerritoryUnit>();
        item.SetActive(false);
        // 무한 스크롤 그리드 초기화 
        _TerInfinityGrid.Init(new List<System.Object>(), item);        

        UpdataTerritoryData(m_CurTab);
    }

    private void SetBunker_InfinityGrid()
    {
        _Bunker_InfinityGrid = NkUtil.GetChild<ScrollGrid.InfinityGrid>(GetGameObject(Components.ScrollView_Unit_Line), "Bun_InfinityGrid");

        GameObject item = _Bunker_InfinityGrid._serializeInfo.item;
        item.AddComponent<GridItem_BunkerUnit>();
        item.SetActive(false);
        // 무한 스크롤 그리드 초기화 
        _Bunker_InfinityGrid.Init(new List<System.Object>(), item);

        // Filling happens in UpdataBunkerData, which also applies the current sort once the
        // entries are built.
        UpdataBunkerData(m_CurTab);
    }

    private void CloseUIForm()
    {
        UIFormManager.Instance.CloseUIForm<UnderBunkerDlg>("UnderBunkerDlg");
    }

    private void OnClick_TabShip()
    {
        PublicSoundMethod.PlayClickCommon();

        SetTabButton(eTab_TYPE.eTAB_SHIP);
        // Enables the territory scroll view for ships; the squadron handler disables it.
        m_ScrollView.enabled = true;
    }
    private void OnClick_TabSquadron()
    {
        PublicSoundMethod.PlayClickCommon();

        SetTabButton(eTab_TYPE.eTAB_SQUADRON);
        m_ScrollView.enabled = false;
    }

    public void OnClick_Return(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon();

        Close();
    }

    /// <summary>
    /// Opens the sort popup set to ships or squadrons by the current tab; nothing happens when
    /// UIFormManager returns no popup form.
    /// </summary>
    public void OnClick_Sort(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon();

        UnderbunkerArrayDlg tempUI = UIFormManager.Instance.GetUIForm<UnderbunkerArrayDlg>();
        if (null != tempUI)
        {
            UnderbunkerArrayDlg.eCurrentType eCurrentType = UnderbunkerArrayDlg.eCurrentType.eKindShip;
            if (m_CurTab == eTab_TYPE.eTAB_SQUADRON)
            {
                eCurrentType = UnderbunkerArrayDlg.eCurrentType.eKindSquadron;
            }
            tempUI.SetPopUpContent(eCurrentType);
            tempUI.Open();
        }
    }

    /// <summary>
    /// Writes the territory count label. For ships the limit is the berth's Value3 at its current
    /// level, for squadrons it comes from the hangar level; with no berth controller or table row
    /// the ship limit stays 0.
    /// </summary>
    private void UpdateTerritoryUnitHasCount()
    {
        int iCount = 0;
        int iMaxCount = 0;

        if (m_CurTab == eTab_TYPE.eTAB_SHIP)
        {
            iCount = NrTSingleton<Territory>.Instance.GetShipHasCount();
			TerritoryBuildingController tbc = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.BUILDING_SHIPYARD_BERTH);
			if (null != tbc)
			{
				TerritoryBuilding data = tbc.BuildingData;
				BuildingInfoData info = BuildingInfo.Find(data.kind, data.Level);
				if (info != null)
					iMaxCount = (int)info.Value3;
			}
        }
        else
        {
            iCount = NrTSingleton<global::User>.Instance.GetValidSquadronCount();
            iMaxCount = NrTSingleton<global::User>.Instance.MaxSquadronSlotCountByHangarLv();
        }

        // Example: 4 units against a limit of 6 gives "(4/6)".
        string kText = string.Format("({0}/{1})", iCount, iMaxCount);
        SetText(Components.Label_Territory_HasCount, kText);
    }

    /// <summary>
    /// Pushes the whole territory list into the grid at index 0, snaps it, then refreshes the count
    /// label; nothing happens while the grid is null.
    /// </summary>
    private void ShowTerritoryItemList()
    {
        if (_TerInfinityGrid != null)
        {
            _TerInfinityGrid.InsertRange(0, _Territory_lstGridItem);

            // UI 오픈되자 마자 UpdateSnap 호출하면 InfinityGrid 초기화 문제로 예외처리 발생
            _TerInfinityGrid.UpdateSnap();

            UpdateTerritoryUnitHasCount();
        }
    }

    ///< 함대 UI 전용
    protected void SetTerritoryShipList(List<Ship> tempShipList)
    {
		// Builds the territory ship entries in three bands: open slots for real ships up to the
		// berth capacity, empty slots up to that capacity, then locked slots until the list holds
		// 10. iMaxCount starts at 1, so a missing berth controller or table row still yields one
		// slot.
		int iMaxCount = 1; 
		TerritoryBuildingController tbc = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.BUILDING_SHIPYARD_BERTH);
		if (null != tbc)
		{
			TerritoryBuilding data = tbc.BuildingData;
			BuildingInfoData info = BuildingInfo.Find((byte)BUILDING_KIND.BUILDING_SHIPYARD_BERTH, data.Level);
			if (info != null)
				iMaxCount = (int)info.Value3;
		}
		
		int iCount = tempShipList.Count;
		int index = 0;

		// i counts every list position, including null or duplicate ships that are skipped, so
		// those still use up capacity, while index advances only for ships actually added and
		// becomes their grid index.
		for (int i = 0; i < iCount; i++)
        {
			if (i >= iMaxCount || i >= tempShipList.Count)
				break;
			
			Ship ship = tempShipList[i];
			if (ship == null)
				continue;

			// A ship already entered under the same ShipUID is skipped, keeping one entry per
			// unit.
			if (false == _DicTerritoryShipInfos.ContainsKey(ship.ShipUID))
			{
			    GridItem_TerritoryUnitInfo_Ship info = new GridItem_TerritoryUnitInfo_Ship();
			    info.SetData(index, ship, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen);
			    info.m_usingSlot = true;

				_DicTerritoryShipInfos.Add(ship.ShipUID, info);
				_Territory_lstGridItem.Add(info);
				index++;
			}
		}

		// Example: capacity 4 with 3 ships gives open entries 0 to 2 and one empty entry at 3; the
		// lock loop then adds entries 4 to 9.
		for (int i = index; i < iMaxCount; i++)
		{
			GridItem_TerritoryUnitInfo_Ship info = new GridItem_TerritoryUnitInfo_Ship();
			info.SetData(i, null, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeEmpty);
			info.m_usingSlot = false;
			_Territory_lstGridItem.Add(info);
			index++;
		}
		
        // Lock entries continue numbering from the list count, and each stores the berth level
        // that opens slot number i + 1.
        int iTempCount = _Territory_lstGridItem.Count;
        
        for (int i = iTempCount; i < 10; i++)
        {
            GridItem_TerritoryUnitInfo_Ship info = new GridItem_TerritoryUnitInfo_Ship();
            info.SetData(i, null, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeLock);
            info.m_usingSlot = false;
            info.m_UnlockLev = BuildingInfo.GetShipyardNextOpenLevel(i + 1);
            _Territory_lstGridItem.Add(info);
        }
       
        ShowTerritoryItemList();
    }

    /// <summary>
    /// Same three-band layout as the ship list, with the hangar-level slot count as capacity and 6
    /// as the total length; each open entry also records whether the squadron has reached its
    /// aircraft's maximum level.
    /// </summary>
    protected void SetTerritorySquadronList(List<Squadron> tempSquadronList)
    {
		int iMaxCount = NrTSingleton<global::User>.Instance.MaxSquadronSlotCountByHangarLv();
        int iCount = tempSquadronList.Count;
		int index = 0;

		for (int i = 0; i < iCount; i++)
		{
			if (i >= iMaxCount || i >= tempSquadronList.Count)
				break;
			
			Squadron sq = tempSquadronList[i];
			if (sq == null)
				continue;
			
			if (false == _DicTerritorySquadronInfos.ContainsKey(sq.m_lSquadronID))
			{
				GridItem_TerritoryUnitInfo_Squadron info = new GridItem_TerritoryUnitInfo_Squadron();
				info.SetData(index, sq, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen);
				info.m_usingSlot = true;

				// m_bMaxLevel is true only on an exact match with the table's maximum level for
				// the aircraft kind.
				int iMaxLevel = AircraftInfo.GetAircraftMaxLevel(sq.m_iAircraftKind);
				if (iMaxLevel == sq.m_sSquadronLevel)
					info.m_bMaxLevel = true;
				else
					info.m_bMaxLevel = false;

				_DicTerritorySquadronInfos.Add(sq.m_lSquadronID, info);
				_Territory_lstGridItem.Add(info);
				index++;
			}
		}

		for (int i = index; i < iMaxCount; i++)
		{
			GridItem_TerritoryUnitInfo_Squadron info = new GridItem_TerritoryUnitInfo_Squadron();
			info.SetData(i, null, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeEmpty);
			info.m_usingSlot = false;
			_Territory_lstGridItem.Add(info);
			index++;
		}
		
        int iTempCount = _Territory_lstGridItem.Count;
		// Locked entries fill the list up to 6, each carrying the hangar level that opens slot i +
		// 1.
		for (int i = iTempCount; i < 6; i++)
        {
            GridItem_TerritoryUnitInfo_Squadron info = new GridItem_TerritoryUnitInfo_Squadron();
            info.SetData(i, null, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeLock);
            info.m_usingSlot = false;
            info.m_UnlockLev = BuildingInfo.GetHangarNextOpenLevel(i + 1);
            _Territory_lstGridItem.Add(info);
        }

        ShowTerritoryItemList();
    }
// end - 위에가 ScrollView_Line_00
// bottom -> 밑에가 ScrollView_Line

    private void ShowBunkerItemList()
    {
        // Inserts the bunker list and snaps the grid, then writes "(count/open slots)" to the
        // bunker label, counting bunker ships or valid bunker squadrons by m_CurTab; the whole
        // step is skipped while the grid is null.
        if (_Bunker_InfinityGrid != null)
        {
            _Bunker_InfinityGrid.InsertRange(0, _Bunker_lstGridItem);

			// UI 오픈되자 마자 UpdateSnap 호출하면 InfinityGrid 초기화 문제로 예외처리 발생
			_Bunker_InfinityGrid.UpdateSnap();

            int iCount = 0;
            if (m_CurTab == eTab_TYPE.eTAB_SHIP)
                iCount = NrTSingleton<Territory>.Instance.GetBunkerShipNum();
            else
                iCount = NrTSingleton<global::User>.Instance.GetValidBunkerSquadronCount();

            int iMaxCount = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount();
            string kText = string.Format("({0}/{1})", iCount, iMaxCount);
            SetText(Components.Label_Bunker_HasCount, kText);
        }
    }

    protected void SetBunkerShipList(List<Ship> tempShipList)
	{
		// Capacity is the count of open bunker slots, the same figure for ships and squadrons;
		// entries beyond it up to ConstInfo.BuildingBunkerSlotMax are added as locked.
		int iMaxCount = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount();
        int iCount = tempShipList.Count;
		int index = 0;

		for (int i = 0; i < iCount; i++)
        {
			if (i >= iMaxCount || i >= tempShipList.Count)
				break;
			
			Ship ship = tempShipList[i];
			if (ship == null)
				continue;

			if (false == _DicBunkerShipInfos.ContainsKey(ship.ShipUID))
			{
			    GridItem_BunkerUnitInfo_Ship info = new GridItem_BunkerUnitInfo_Ship();
			    info.SetData(index, ship, GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen);
			    info.m_usingSlot = true;

				_DicBunkerShipInfos.Add(ship.ShipUID, info);
				_Bunker_lstGridItem.Add(info);
				index++;
			}
		}

		// Empty entries take indices from index to iMaxCount - 1, right after the open ones.
		for (int i = index; i < iMaxCount; i++)
		{
			GridItem_BunkerUnitInfo_Ship info = new GridItem_BunkerUnitInfo_Ship();
			info.SetData(i, null, GridItem_BunkerUnitInfo.GridItem_Type.eTypeEmpty);
			info.m_usingSlot = false;
			_Bunker_lstGridItem.Add(info);
		}

        int iTempCount = _Bunker_lstGridItem.Count;
        for (int i = iTempCount; i < ConstInfo.BuildingBunkerSlotMax; i++)
        {
            GridItem_BunkerUnitInfo_Ship info = new GridItem_BunkerUnitInfo_Ship();
            info.SetData(i, null, GridItem_BunkerUnitInfo.GridItem_Type.eTypeLock);
            info.m_usingSlot = false;
            // Unlock level is i + 2 - BaseBunkerOpenSlot, raised to 1 when lower; if
            // BaseBunkerOpenSlot were 3, slot 1 would give 0 and become 1, and slot 5 would give
            // 4.
            info.m_UnlockLev = (i + 2) - ConstInfo.BaseBunkerOpenSlot; //1레벨 슬롯은 없다.
            if (info.m_UnlockLev < 1)
                info.m_UnlockLev = 1;
            _Bunker_lstGridItem.Add(info);
        }

        ShowBunkerItemList();
    }

    protected void SetBunkerSquadronList(List<Squadron> tempSquadronList)
	{
		// Same capacity and locked-slot rules as SetBunkerShipList, with the max-level flag set as
		// in the territory squadron list.
		int iMaxCount = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount();
        int iCount = tempSquadronList.Count;
		int index = 0;

		for (int i = 0; i < iCount; i++)
        {
			if (i >= iMaxCount || i >= tempSquadronList.Count)
				break;
			
			Squadron sq = tempSquadronList[i];
			if (sq == null)
				continue;

			if (false == _DicBunkerSquadronInfos.ContainsKey(sq.m_lSquadronID))
			{
			    GridItem_BunkerUnitInfo_Squadron info = new GridItem_BunkerUnitInfo_Squadron();
			    info.SetData(index, sq, GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen);
			    info.m_usingSlot = true;

				int iSquadronLevel = sq.m_sSquadronLevel;
				int iMaxLevel = AircraftInfo.GetAircraftMaxLevel(sq.m_iAircraftKind);
				if (iMaxLevel == iSquadronLevel)
					info.m_bMaxLevel = true;
				else
					info.m_bMaxLevel = false;

            	_DicBunkerSquadronInfos.Add(sq.m_lSquadronID, info);
			    _Bunker_lstGridItem.Add(info);
			    index++;
            }
        }

		for (int i = index; i < iMaxCount; i++)
		{
			GridItem_BunkerUnitInfo_Squadron info = new GridItem_BunkerUnitInfo_Squadron();
			info.SetData(i, null, GridItem_BunkerUnitInfo.GridItem_Type.eTypeEmpty);
			info.m_usingSlot = false;
			_Bunker_lstGridItem.Add(info);
			index++;
		}

        int iTempCount = _Bunker_lstGridItem.Count;
		for (int i = iTempCount; i < ConstInfo.BuildingBunkerSlotMax; i++)
        {
			GridItem_BunkerUnitInfo_Squadron info = new GridItem_BunkerUnitInfo_Squadron();
            info.SetData(i, null, GridItem_BunkerUnitInfo.GridItem_Type.eTypeLock);
            info.m_usingSlot = false;
            info.m_UnlockLev = (i + 2) - ConstInfo.BaseBunkerOpenSlot; //1레벨 슬롯은 없다.
            if (info.m_UnlockLev < 1)
                info.m_UnlockLev = 1;
            _Bunker_lstGridItem.Add(info);
        }

        ShowBunkerItemList();
    } 

    /// <summary>
    /// Searches only the grid's rolling objects that are bound (_idx not -1) and have an object,
    /// for the item whose data carries the given m_ItemIndex; returns null when none of them does.
    /// </summary>
    public GridItem_TerritoryUnit GetTerritoryGridItem(int iIndex)
    {
        var enumerator = _TerInfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
                continue;

            GridItem_TerritoryUnit item = enumerator.Current._obj.GetComponent<GridItem_TerritoryUnit>();
            if (item != null && item.GetInfo.m_ItemIndex == iIndex)
                return item;
        }
        return null;
    }

    /// <summary>
    /// Deselects the first bound territory item whose index equals m_iTerritorySelectedSlotIndex
    /// and stops; entries are numbered from 0, so -1 matches none.
    /// </summary>
    public void DeselectedTerritoryGridItem()
    {
        var enumerator = _TerInfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
                continue;

            GridItem_TerritoryUnit item = enumerator.Current._obj.GetComponent<GridItem_TerritoryUnit>();
            if (item != null && item.GetInfo.m_ItemIndex == m_iTerritorySelectedSlotIndex)
            {
                item.DeselectedGridItem();
                break;
            }
        }
    }

    /// <summary>
    /// Bunker counterpart of GetTerritoryGridItem, searching the bunker grid's bound rolling
    /// objects.
    /// </summary>
    public GridItem_BunkerUnit GetBunkerGridItem(int iIndex)
    {
        var enumerator = _Bunker_InfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
                continue;

            GridItem_BunkerUnit item = enumerator.Current._obj.GetComponent<GridItem_BunkerUnit>();
            if (item != null && item.GetInfo.m_ItemIndex == iIndex)
                return item;
        }
        return null;
    }

    /// <summary>
    /// Deselects the first bound bunker item at m_iBunkerSelectedSlotIndex and stops there.
    /// </summary>
    public void DeselectedBunkerGridItem()
    {
        var enumerator = _Bunker_InfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
                continue;

            GridItem_BunkerUnit item = enumerator.Current._obj.GetComponent<GridItem_BunkerUnit>();
            if (item != null && item.GetInfo.m_ItemIndex == m_iBunkerSelectedSlotIndex)
            {
                item.DeselectedGridItem();
                break;
            }
        }
    }

    /// <summary>
    /// Returns the ID of the first squadron in the user's dictionary with a positive ID and
    /// aircraft kind 0, in the dictionary's enumeration order, or 0 when there is none;
    /// IsTerritoryEmptySlot treats 0 as no free squadron.
    /// </summary>
    public long GetSquadronIDFromGridItem()
    {
        var enumerator = global::User.Instance.m_DicSquadron.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Squadron sq = enumerator.Current.Value;
            if (sq == null || sq.m_lSquadronID <= 0)
                continue;

            if (sq.m_iAircraftKind == 0)  // 자유 슬롯
            {
                return sq.m_lSquadronID;
            }
        }
        return 0;
    }

    /// <summary>
    /// m_CurTab is set first because the rebuild path reads it: UpdateTerritoryUnitHasCount and
    /// ShowBunkerItemList consult m_CurTab rather than the TabIndex argument.
    /// </summary>
    public void SetTabButton(eTab_TYPE TabIndex)
    {
        m_CurTab = TabIndex;

        bool isShipType = false;

        if (TabIndex == eTab_TYPE.eTAB_SHIP)
            isShipType = true;

        #region [ Tab_01 ]
        GameObject Tab_01_Obj = GetGameObject(Components.Btn_Tab_01);
        if (Tab_01_Obj != null)
        {
            // Both tab buttons stay active; only their child sprites switch, the ship tab's set
            // following isShipType and the squadron tab's set its opposite.
            Tab_01_Obj.SetActive(true);

            GameObject Tab_01_SpriteObj = NkUtil.GetChild(Tab_01_Obj, "Sprite_Tab_01_Selected");
            if (Tab_01_SpriteObj != null)
            {
                Tab_01_SpriteObj.SetActive(isShipType);
            }

            GameObject Tab_01_BgBottomObj = NkUtil.GetChild(Tab_01_Obj, "Sprite_Tab_01_Bg_Bottom");
            if (Tab_01_BgBottomObj != null)
            {
                Tab_01_BgBottomObj.SetActive(isShipType);
            }

            GameObject Tab_01_NormalObj = NkUtil.GetChild(Tab_01_Obj, "Sprite_Tab_01_normal");
            if (Tab_01_NormalObj != null)
            {
                Tab_01_NormalObj.SetActive(isShipType);
            }
        }
        #endregion

        #region [ Tab_02 ]
        GameObject Tab_02_Obj = GetGameObject(Components.Btn_Tab_02);
        if (Tab_02_Obj != null)
        {
            Tab_02_Obj.SetActive(true);

            GameObject Tab_02_SelectedObj = NkUtil.GetChild(Tab_02_Obj, "Sprite_Tab_02_Selected");
            if (Tab_02_SelectedObj != null)
            {
                Tab_02_SelectedObj.SetActive(!isShipType);
            }

            GameObject Tab_02_BgBottomObj = NkUtil.GetChild(Tab_02_Obj, "Sprite_Tab_02_Bg_Bottom");
            if (Tab_02_BgBottomObj != null)
            {
                Tab_02_BgBottomObj.SetActive(!isShipType);
            }

            GameObject Tab_02_NormalObj = NkUtil.GetChild(Tab_02_Obj, "Sprite_Tab_02_normal");
            if (Tab_02_NormalObj != null)
            {
                Tab_02_NormalObj.SetActive(!isShipType);
            }
        }
        #endregion

        // Both sides are rebuilt on every call, even when the tab has not changed.
        UpdataTerritoryData(TabIndex);
        UpdataBunkerData(TabIndex);
    }

    public void UpdataTerritoryData(eTab_TYPE TabIndex)
    {
        // Ships come from the user's ship list, keeping positive UIDs with m_posIndex from 0 to
        // 10; they are sorted by ShipKind and then the territory grid is cleared and rebuilt.
        if (TabIndex == eTab_TYPE.eTAB_SHIP)
        {
            // 일단 리스틑 다 긁어 오기
            List<Ship> tempShipList = new List<Ship>();
            for (int i = 0; i < global::User.Instance._ListShipInfo.Count; i++)
            {
                Ship Sh = global::User.Instance._ListShipInfo[i];
                if (Sh == null || Sh.ShipUID <= 0)
                {
                    continue;
                }

                // 테리토리 유닛인지 체크한다.
                if (0 > Sh.m_posIndex || 10 < Sh.m_posIndex)
                        continue;

				// Once 11 ships are collected the rest are skipped without leaving the loop;
				// SetTerritoryShipList then trims to the berth capacity.
				if (10 < tempShipList.Count)
					continue;
				
                tempShipList.Add(Sh);
            }

            // 함종별로 소트해주고
            tempShipList.Sort
                (
                    (Ship a, Ship b) =>
                    {
                        // Comparing b to a gives descending ShipKind, so kinds 3, 7, 5 become 7,
                        // 5, 3; since List.Sort is unstable, equal kinds keep no set order.
                        return b.ShipKind.CompareTo(a.ShipKind);
                    }
                );

			// The clear must come before the rebuild so the duplicate-guard dictionaries start
			// empty.
			Territory_InfinityGridClear();
			SetTerritoryShipList( tempShipList );
        }
        else
        {
            // 일단 리스틑 다 긁어 오기
            List<Squadron> tempSquadronList = new List<Squadron>();
            // Squadrons come from the user's dictionary; those without aircraft or with a position
            // outside 1 to 6 are left out, and no sort runs, so grid order follows the
            // dictionary's enumeration.
            var enumerator = global::User.Instance.m_DicSquadron.GetEnumerator();
            while (enumerator.MoveNext())
            {
				// 전대
				Squadron sq = enumerator.Current.Value;
				if (sq == null || sq.m_lSquadronID <= 0)
					continue;

				// 비행기가 없는 전대
				if (0 >= sq.m_iAircraftKind)
                    continue;

                // 테리토리 유닛인지 체크한다.
                if (0 >= sq.m_sSquadronPosition || 6 < sq.m_sSquadronPosition)
                        continue;

                // The list can reach 7 before further squadrons are skipped; the builder caps it
                // at the hangar slot count.
                if (6 < tempSquadronList.Count)
                    continue;

                tempSquadronList.Add(sq);
            }

			Territory_InfinityGridClear();
			SetTerritorySquadronList(tempSquadronList);
        }
    }

    public void UpdataBunkerData(eTab_TYPE TabIndex)
    {
        // Bunker ships come from _dicShipBunkerInfo and squadrons from m_DicSquadronBunkerInfo,
        // keeping only entries with a positive ID flagged IsBunkerUnit, and for squadrons a
        // positive aircraft kind; the rebuilt list is then reordered by the saved sort type.
        if (TabIndex == eTab_TYPE.eTAB_SHIP)
        {
            List<Ship> tempShipList = new List<Ship>();
            var enumerator = NrTSingleton<global::User>.Instance._dicShipBunkerInfo.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Ship Sh = enumerator.Current.Value;

                if (Sh == null)
                    continue;

                // ShipUID <= 0 이건 빈 슬롯인 경우 들어 있게 된다.
                if (Sh.ShipUID <= 0 || Sh.IsBunkerUnit == false)
                    continue;

                tempShipList.Add(Sh);
            }

			Bunker_InfinityGridClear();
			SetBunkerShipList(tempShipList);
            // Sorting runs after SetBunkerShipList, so the grid is filled once in build order and
            // then cleared and refilled in sorted order.
            Sorting_Ship();
        }
        else
        {
            List<Squadron> tempSquadronList = new List<Squadron>();
            var enumerator = global::User.Instance.m_DicSquadronBunkerInfo.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Squadron sq = enumerator.Current.Value;

                if (sq == null)
                    continue;

                if (sq.m_lSquadronID <= 0 || sq.IsBunkerUnit == false)
                    continue;

                // ShipUID <= 0 이건 빈 슬롯인 경우 들어 있게 된다. / 함종이 0보다 작은 경우는 빈 슬롯이다.
                if (sq.m_iAircraftKind <= 0)
                    continue;

                tempSquadronList.Add(sq);
            }

			Bunker_InfinityGridClear();
			SetBunkerSquadronList(tempSquadronList);
            Sorting_Squadron();
        }
    }

    /// <summary>
    /// Calls UpdateItemSlot with IsOn on each bound bunker item of type open; empty and locked
    /// items are left alone.
    /// </summary>
    public void UpdateBunkerSlot(bool IsOn = false)
    {
		var enumerator = _Bunker_InfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
				continue;
            
			GridItem_BunkerUnit item = enumerator.Current._obj.GetComponent<GridItem_BunkerUnit>();
			if (item != null && item.GetInfo.m_Type == GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
			{
				item.UpdateItemSlot(IsOn);
			}
		}
    }
    /// <summary>
    /// Territory counterpart of UpdateBunkerSlot, touching only bound open items.
    /// </summary>
    public void UpdateTerritorySlot(bool IsOn = false)
    {
		var enumerator = _TerInfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
				continue;
            
			GridItem_TerritoryUnit item = enumerator.Current._obj.GetComponent<GridItem_TerritoryUnit>();
			if (item != null && item.GetInfo.m_Type == GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen)
			{
				item.UpdateItemSlot(IsOn);
			}
		}
    }  

    /// <summary>
    /// Counts bound territory items marked m_usingSlot, compares that with the building capacity
    /// for the current tab, and sends a fill request when at least one slot is free. Only bound
    /// rolling objects are counted, not the whole item list.
    /// </summary>
    public bool IsTerritoryEmptySlot()
    {
        int iCount = 0;
        var enumerator = _TerInfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
                continue;

            GridItem_TerritoryUnit item = enumerator.Current._obj.GetComponent<GridItem_TerritoryUnit>();
            if (item != null && item.GetInfo.m_usingSlot)
                iCount++;
        }

        // For ships iUnitID stays 0, which send_EmptySlotChange accepts because it rejects only
        // negative IDs.
        long iUnitID = 0;
        sbyte unitType = -1;
        int iMaxCount = 0;
        if (m_CurTab == eTab_TYPE.eTAB_SHIP)
        {
            unitType = (sbyte)GameDefine.eCOMMON_UNIT_TYPE.eCOMMON_UNIT_TYPE_SHIP;
			TerritoryBuildingController tbc = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.BUILDING_SHIPYARD_BERTH);
			if (null != tbc)
			{
				TerritoryBuilding data = tbc.BuildingData;
				BuildingInfoData info = BuildingInfo.Find((byte)BUILDING_KIND.BUILDING_SHIPYARD_BERTH, data.Level);
				if (info != null)
					iMaxCount = (int)info.Value3;
			}
        }
        else
        {
            unitType = (sbyte)GameDefine.eCOMMON_UNIT_TYPE.eCOMMON_UNIT_TYPE_SQUADRON;
            // Squadrons need a free squadron ID (aircraft kind 0); without one the method returns
            // false before any capacity check.
            iUnitID = GetSquadronIDFromGridItem();
            if (0 >= iUnitID)
                return false;

			//전대는 커패서티 정보가 없으므로 건물데이터에서 가져온다
			TerritoryBuildingController tbc = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.BUILDING_HANGAR);
			if (null != tbc)
			{
				TerritoryBuilding data = tbc.BuildingData;
				BuildingInfoData info = BuildingInfo.Find((byte)BUILDING_KIND.BUILDING_HANGAR, data.Level);
				if (info != null)
					iMaxCount = (int)info.Value0;
			}
        }        

        // Example: capacity 5 with 4 used slots leaves 1, so the request is sent and true
        // returned; with 5 used it returns false without sending.
        if ((iMaxCount - iCount) > 0)
        {
            send_EmptySlotChange(unitType, iUnitID);
            return true;
        }
        else
        {
            return false;            
        }
    }
    // 옮김 요청용 - UI 쪽에서 자신이 옮겨줄 대상을 지정할 때 사용한다.
    //주) 서버에서도 내리는 위치를 자동 지정해 주기 때문에 선택적으로 쓰면 된다.
    public void req_UnitChange(eCHANGE_TYPE changeType, sbyte unitType, long changeUnitID)
    {
        // Non-positive unit types and negative unit IDs are dropped without a packet; an ID of 0
        // still goes through.
        if (unitType <= 0 || changeUnitID < 0)
            return;

        long toBunker = -1;
        long formTerritory = -1;

        // Territory to bunker puts the territory-side selected ID in the bunker field and the
        // argument in the territory field; bunker to territory puts the argument in the bunker
        // field and the bunker-side selected ID in the territory field. Any other enum value
        // leaves both at -1.
        switch (changeType)
        {
        case eCHANGE_TYPE.eCHNAGE_TERRITORY_TO_BUNKER:
            toBunker = m_TerritorySelecteUnitID;
            formTerritory = changeUnitID;
            break;

        case eCHANGE_TYPE.eCHNAGE_BUNKER_TO_TERRITORY:
            toBunker = changeUnitID;
            formTerritory = m_BunkerSelecteUnitID;
            break;
        }

        // 동적 생성
        Func<object>   kCreator = () => {
            FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;   
            return GS_UNIT_BUNKER_CHANGE_REQ.CreateGS_UNIT_BUNKER_CHANGE_REQ(fbb, unitType, toBunker, 0, formTerritory);
        };

        // 전송
        NFlatBufferBuilder.SendBytes<GS_UNIT_BUNKER_CHANGE_REQ>(
            ePACKET_ID.GS_UNIT_BUNKER_CHANGE_REQ,
            ePACKET_ID.GS_UNIT_BUNKER_CHANGE_ACK,
            kCreator,
            true);
    }    
    
    // 빈 슬롯 채우는 메시지 보내기
    public void send_EmptySlotChange(sbyte unitType, long insertUnitD)
    {
        // Same guard as req_UnitChange; the lambda captures this, so m_BunkerSelecteUnitID is read
        // when the delegate runs, not when this method is called.
        if (unitType <= 0 || insertUnitD < 0)
            return;
             
        Func<object>   kCreator = () => {
            return GS_UNIT_BUNKER_CHANGE_REQ.CreateGS_UNIT_BUNKER_CHANGE_REQ(
                NFlatBufferBuilder.FBB,           // 버퍼 
                unitType,                         // 유닛 타입
                insertUnitD,                      // to 벙커
                0,                                // From 벙커
                m_BunkerSelecteUnitID); // From 해전대 
        };

        // 전송
        NFlatBufferBuilder.SendBytes<GS_UNIT_BUNKER_CHANGE_REQ>(
            ePACKET_ID.GS_UNIT_BUNKER_CHANGE_REQ,
            ePACKET_ID.GS_UNIT_BUNKER_CHANGE_ACK,
            kCreator,
            true);        
    } 

    // Change 버튼 보일지 여부 판정
    public bool IsShowChangeButton()
    {
        // Returns true when at least one bound bunker item in use holds a unit whose carrier ID is
        // 0, reading ship or squadron data according to the current tab.
        int iUsingItemCount = 0;

        var enumerator = _TerInfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();

        iUsingItemCount = 0;
        enumerator = _Bunker_InfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
                continue;

            GridItem_BunkerUnit item = enumerator.Current._obj.GetComponent<GridItem_BunkerUnit>();
            if( item != null && item.GetInfo.m_usingSlot == true)
            {
                if (m_CurTab == eTab_TYPE.eTAB_SHIP)
                {
                    // Entry type follows the tab: UpdataBunkerData builds ship entries on the ship
                    // tab and squadron entries on the squadron tab.
                    GridItem_BunkerUnitInfo_Ship info = item.GetInfo as GridItem_BunkerUnitInfo_Ship;
                    if (info.m_Ship.CarrierID == 0) //대기중인 유닛
                        ++iUsingItemCount;
                }
                else if (m_CurTab == eTab_TYPE.eTAB_SQUADRON)
                {
                    GridItem_BunkerUnitInfo_Squadron info = item.GetInfo as GridItem_BunkerUnitInfo_Squadron;
                    if (info.m_Squadron.m_lCarrierID == 0) //대기중인 유닛
                        ++iUsingItemCount;
                }
            }
        }

        return iUsingItemCount > 0;
    }

    // 서버에서 보내는 변경 완료 UnitID 관련 함
    public void recvChangeUnitID(long InsertUnitID, long TakeOutUnitID)
    {        
        // InsertUnitID is read back as a bunker ship or squadron and TakeOutUnitID as a territory
        // one by the SetChange*GridItem methods.
        m_BunkerUnitID = InsertUnitID;  
        m_TerritoryUnitID = TakeOutUnitID;
    }

    //유니트 변경시 GridItem 갱신
    public void SetChangeShipGridItem()
    {
        // The territory ID must be positive while a bunker ID of 0 passes; when GetBunkerShipInfo
        // gives null the change is handled as an addition: the territory ship fills an empty slot,
        // the bunker grid is rebuilt, and the add message is shown.
        if (0 >= m_TerritoryUnitID || 0 > m_BunkerUnitID)
            return;

        Ship TerritoryUnit = User.Instance.GetShipInfo(m_TerritoryUnitID);
        Ship BunkerUnit = User.Instance.GetBunkerShipInfo(m_BunkerUnitID);

        if (null == TerritoryUnit)
            return;

        // Grid items are patched before the message and the territory removal below, and the IDs
        // are reset only afterwards, because RemoveTerritoryShip still reads m_BunkerUnitID.
        UpdateShipGridItem(TerritoryUnit, BunkerUnit);

        //교환 완료 알림 메세지
        string szMessage = string.Empty;
        string szMessage2 = string.Empty;
        string keyText = string.Empty;
        string strValue = string.Empty;
        // The swap message gets the territory ship's name first and the bunker ship's name second;
        // with no bunker ship only the territory ship's name goes into the add message.
        if ( TerritoryUnit != null && BunkerUnit != null)
        {
            ShipInfoData ShipInfoData = ShipInfo.Find(BunkerUnit.ShipKind);
            ShipInfoData ShipInfoData2 = ShipInfo.Find(TerritoryUnit.ShipKind);

            strValue = NTextManager.Instance.GetText(ShipInfoData2.Name);
            szMessage = NTextManager.Instance.GetText( ShipInfoData.Name);
            keyText = NTextManager.Instance.GetText("ALRAM_CAVE_STORAGE_SHIP_CHANGE");
            szMessage2 = string.Format(keyText, strValue, szMessage);
        }
        else if (BunkerUnit == null)
        {
            ShipInfoData ShipInfoData2 = ShipInfo.Find(TerritoryUnit.ShipKind);
            strValue = NTextManager.Instance.GetText(ShipInfoData2.Name);
            keyText = NTextManager.Instance.GetText("UI_BUNKER_UNIT_SHIP_ADD_SUCCESS");
            szMessage2 = string.Format(keyText, strValue);
        }

        // The alarm text is set only when a PopUpAlarmDlg is found under UI Root.
        PopUpAlarmDlg popup = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        if (popup)
        {
            popup.Set(szMessage2, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", "");
        }

        // The bunker ship ID is removed from the territory and upgrade buffs recomputed; the IDs
        // are then reset so a repeated call stops at the guard.
        NrTSingleton<Territory>.Instance.RemoveTerritoryShip(m_BunkerUnitID);
        User.Instance.AllShipUpgradeBuffSet();

        m_TerritoryUnitID = -1;
        m_BunkerUnitID = -1;

        UpdateTerritoryUnitHasCount();
    }

    /// <summary>
    /// Patches bound grid items in place instead of rebuilding. In a swap, the territory slot
    /// holding BunkerUnit's UID takes TerritoryUnit, and the bunker slot holding TerritoryUnit's
    /// UID takes BunkerUnit. Only bound rolling objects are visited.
    /// </summary>
    private void UpdateShipGridItem(Ship TerritoryUnit, Ship BunkerUnit)
    {
        if (TerritoryUnit != null)
        {   
            var territoryEnumerator = _TerInfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();

            #region [ 1) TerritoryUnit을 Bunker로 옮기는 작업 ]
            // Every open ship item visited is deselected and redrawn, not only the one whose data
            // changed.
            if (BunkerUnit != null)     // Bunker 인원이 비어 있지 않는 상태에서 Unit을 옮길 경우에는 슬롯 위치는 그대로이고 Ship 정보만 변경된다.
            {
                while (territoryEnumerator.MoveNext())
                {
                    if (territoryEnumerator.Current == null || territoryEnumerator.Current._idx == -1 || territoryEnumerator.Current._obj == null)
                        continue;
                    
                    GridItem_TerritoryUnit item = territoryEnumerator.Current._obj.GetComponent<GridItem_TerritoryUnit>();
                    if (item == null)
                        continue;

                    if (item.GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen)
                        continue;

                    GridItem_TerritoryUnitInfo_Ship info = item.GetInfo as GridItem_TerritoryUnitInfo_Ship;
                    if (info != null && info.m_Ship != null)
                    {
                        if (info.m_Ship.ShipUID == BunkerUnit.ShipUID)
                        {
                            info.SetData(item.GetInfo.m_ItemIndex, TerritoryUnit, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen);
                            info.m_usingSlot = true;
                        }

                        item.DeselectedGridItem();
                        item.SetGridData();
                    }
                }
            }
            else                        // Bunker 유닛이 비어 있는 상태에서 유닛을 옮길 경우는 비어 있는 슬롯 한 지점에만 배치된다.
            {
                // The target is the first bound empty entry whose ship is null; it becomes open
                // and in use before the loop stops.
                while (territoryEnumerator.MoveNext())
                {
                    if (territoryEnumerator.Current == null || territoryEnumerator.Current._idx == -1 || territoryEnumerator.Current._obj == null)
                        continue;

                    GridItem_TerritoryUnit item = territoryEnumerator.Current._obj.GetComponent<GridItem_TerritoryUnit>();
                    if (item == null)
                        continue;

                    if (item.GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeEmpty)
                        continue;

                    GridItem_TerritoryUnitInfo_Ship info = item.GetInfo as GridItem_TerritoryUnitInfo_Ship;
                    if (info != null && info.m_Ship == null)
                    {
                        info.SetData(item.GetInfo.m_ItemIndex, TerritoryUnit, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen);
                        info.m_usingSlot = true;
                        item.DeselectedGridItem();
                        item.SetGridData();
                        break;
                    }
                }
            }
            #endregion
        }

        #region - 2 BunkerUnit 을 Territory로 옮기는 작업

        // With no bunker ship to swap in, the bunker grid is rebuilt for the current tab instead
        // of patched.
        var bunkerEnumerator = _Bunker_InfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
        if ( BunkerUnit != null )   // 채워진 슬롯은  넣고자 하는 유닛을 찾아서 한 클릭 지점에 넣어준다.
        {
            
            while (bunkerEnumerator.MoveNext())
            {
                if (bunkerEnumerator.Current == null || bunkerEnumerator.Current._idx == -1 || bunkerEnumerator.Current._obj == null)
                    continue;

                GridItem_BunkerUnit item = bunkerEnumerator.Current._obj.GetComponent<GridItem_BunkerUnit>();
                if (item == null)
                    continue;

                if (item.GetInfo.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
                    continue;

                GridItem_BunkerUnitInfo_Ship info = item.GetInfo as GridItem_BunkerUnitInfo_Ship;
                if (info != null && info.m_Ship != null)
                {
                    if (TerritoryUnit != null)
                    {
                        if ( info.m_Ship.ShipUID == TerritoryUnit.ShipUID)
                        {
                            info.SetData(item.GetInfo.m_ItemIndex, BunkerUnit, GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen);
                            info.m_usingSlot = true;
                        }
                    }

                    item.DeselectedGridItem();
                    item.SetGridData();
                }
            }
        }
        else    // 채워진 슬롯이 없을 경우에는 그리드 정보를 통해 UI 상 표출해간다....
        {
            UpdataBunkerData(m_CurTab);
        }

        #endregion
    }

    /// <summary>
    /// Squadron version of SetChangeShipGridItem; a bunker squadron counts as a real unit only with
    /// a positive aircraft kind, otherwise the add message is used.
    /// </summary>
    public void SetChangeSquadronGridItem()
    {
        if (0 >= m_TerritoryUnitID || 0 > m_BunkerUnitID)
            return;

        Squadron TerritoryUnit = User.Instance.GetSquadron(m_TerritoryUnitID);
        Squadron BunkerUnit = User.Instance.GetBunkerSquadronInfo(m_BunkerUnitID);

        UpdateSquadronGridItem(TerritoryUnit, BunkerUnit);

        //GS로부터 알림 메세지 설정
        string szMessage = string.Empty;
        string kkText = string.Empty;
        string PrText = string.Empty;
        string strValue = string.Empty;
        // In the swap message the first name is the territory squadron's aircraft and the second
        // the bunker squadron's, each looked up at that squadron's own level.
        if (TerritoryUnit != null && BunkerUnit != null && BunkerUnit.m_iAircraftKind > 0)
        {
            AircraftInfoData CrtInfoData = AircraftInfo.Find(TerritoryUnit.m_iAircraftKind, TerritoryUnit.m_sSquadronLevel);
            AircraftInfoData NowInfoData = AircraftInfo.Find(BunkerUnit.m_iAircraftKind, BunkerUnit.m_sSquadronLevel);
            PrText = NTextManager.Instance.GetText(CrtInfoData.Name);
            kkText = NTextManager.Instance.GetText(NowInfoData.Name);
            szMessage = NTextManager.Instance.GetText("ALRAM_CAVE_STORAGE_AIRCRAFT_CHAGE");
            strValue = string.Format(szMessage, PrText, kkText);
        }
        else
        {
            AircraftInfoData CrtInfoData = AircraftInfo.Find(TerritoryUnit.m_iAircraftKind, TerritoryUnit.m_sSquadronLevel);
            PrText = NTextManager.Instance.GetText(CrtInfoData.Name);
            szMessage = NTextManager.Instance.GetText("UI_BUNKER_UNIT_AIRCRAFT_ADD_SUCCESS");
            strValue = string.Format(szMessage, PrText);
        }

        PopUpAlarmDlg popup = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        if (popup)
        {
            popup.Set(strValue, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", "");
        }

        // The IDs are reset before the apron update, which works from the BunkerUnit object
        // already fetched.
        m_TerritoryUnitID = -1;
        m_BunkerUnitID = -1;

        // 해제된 유닛이 주둔지에 편성되어있으면 주둔중인 전대 대형 편성 UI 갱신
        if (null != BunkerUnit && 0 < BunkerUnit.m_byTerritoryDefPos)
        {
            // Only a squadron that went into the bunker with a positive m_byTerritoryDefPos is
            // cleared from the apron dialog, and only when that dialog is found.
            AirportApronDlg tempUI = UIFormManager.Instance.GetUIForm<AirportApronDlg>("AirportApronDlg", "UI Root");
            if (null != tempUI)
            {
                tempUI.ClearInBunkerSquadron(BunkerUnit.m_byTerritoryDefPos, BunkerUnit.m_lSquadronID);
            }
        }

        UpdateTerritoryUnitHasCount();
    }

    /// <summary>
    /// Same two-phase patch as UpdateShipGridItem, matched by m_lSquadronID; a bunker squadron
    /// without a positive aircraft kind is handled as an empty bunker side.
    /// </summary>
    private void UpdateSquadronGridItem(Squadron TerritorySquadron, Squadron BunkerSquadron)
    {
        if (TerritorySquadron != null)
        {
            var territoryEnumerator = _TerInfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();

            #region [ 1) TerritoryUnit을 Bunker로 옮기는 작업 ]
            if (BunkerSquadron != null && BunkerSquadron.m_iAircraftKind > 0)     // Bunker 인원이 비어 있지 않는 상태에서 Unit을 옮길 경우에는 슬롯 위치는 그대로이고 Ship 정보만 변경된다.
            {
                while (territoryEnumerator.MoveNext())
                {
                    if (territoryEnumerator.Current == null || territoryEnumerator.Current._idx == -1 || territoryEnumerator.Current._obj == null)
                        continue;

                    GridItem_TerritoryUnit item = territoryEnumerator.Current._obj.GetComponent<GridItem_TerritoryUnit>();
                    if (item == null)
                        continue;

                    if (item.GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen)
                        continue;

                    GridItem_TerritoryUnitInfo_Squadron info = item.GetInfo as GridItem_TerritoryUnitInfo_Squadron;
                    if (info != null && info.m_Squadron != null)
                    {
                        if (info.m_Squadron.m_lSquadronID == BunkerSquadron.m_lSquadronID)
                        {
                            info.SetData(item.GetInfo.m_ItemIndex, TerritorySquadron, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen);
                            info.m_usingSlot = true;
                        }

                        item.DeselectedGridItem();
                        item.SetGridData();
                    }
                }
            }
            else                        // Bunker 유닛이 비어 있는 상태에서 유닛을 옮길 경우는 비어 있는 슬롯 한 지점에만 배치된다.
            {
                while (territoryEnumerator.MoveNext())
                {
                    if (territoryEnumerator.Current == null || territoryEnumerator.Current._idx == -1 || territoryEnumerator.Current._obj == null)
                        continue;

                    GridItem_TerritoryUnit item = territoryEnumerator.Current._obj.GetComponent<GridItem_TerritoryUnit>();
                    if (item == null)
                        continue;

                    if (item.GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeEmpty)
                        continue;

                    GridItem_TerritoryUnitInfo_Squadron info = item.GetInfo as GridItem_TerritoryUnitInfo_Squadron;
                    if (info != null && info.m_Squadron == null)
                    {
                        info.SetData(item.GetInfo.m_ItemIndex, TerritorySquadron, GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen);
                        info.m_usingSlot = true;
                        item.DeselectedGridItem();
                        item.SetGridData();
                        break;
                    }
                }
            }
            #endregion
        }

        #region - 2 BunkerUnit 을 Territory로 옮기는 작업

        var bunkerEnumerator = _Bunker_InfinityGrid._rollingObjManager.RollingObjList.GetEnumerator();
        // A bunker squadron without aircraft falls to the rebuild branch, like a missing one.
        if (BunkerSquadron != null && BunkerSquadron.m_iAircraftKind > 0)   // 채워진 슬롯은  넣고자 하는 유닛을 찾아서 한 클릭 지점에 넣어준다.
        {
            while (bunkerEnumerator.MoveNext())
            {
                if (bunkerEnumerator.Current == null || bunkerEnumerator.Current._idx == -1 || bunkerEnumerator.Current._obj == null)
                    continue;

                GridItem_BunkerUnit item = bunkerEnumerator.Current._obj.GetComponent<GridItem_BunkerUnit>();
                if (item == null)
                    continue;

                if (item.GetInfo.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
                    continue;

                GridItem_BunkerUnitInfo_Squadron info = item.GetInfo as GridItem_BunkerUnitInfo_Squadron;
                if (info != null && info.m_Squadron != null)
                {
                    if (TerritorySquadron != null)
                    {
                        if (info.m_Squadron.m_lSquadronID == TerritorySquadron.m_lSquadronID)
                        {
                            info.m_usingSlot = true;
                            GridItem_BunkerUnitInfo.GridItem_Type infoType = GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen;
                            if (BunkerSquadron.m_iAircraftKind <= 0)
                            {
                                infoType = GridItem_BunkerUnitInfo.GridItem_Type.eTypeEmpty;
                                info.m_usingSlot = false;
                            }
                            info.SetData(item.GetInfo.m_ItemIndex, BunkerSquadron, infoType);
                        }
                    }

                    item.DeselectedGridItem();
                    item.SetGridData();
                }
            }
        }
        else    // 채워진 슬롯이 없을 경우에는 그리드 정보를 통해 UI 상 표출해간다....
        {
            UpdataBunkerData(m_CurTab);
        }

        #endregion
    }

    /// <summary>
    /// Orders bunker ship entries by ShipKind from highest to lowest, then ShipUID from lowest to
    /// highest; (kind 5, UID 9), (kind 7, UID 4), (kind 5, UID 2) sort to (7, 4), (5, 2), (5, 9).
    /// Both arguments must be ship entries holding a ship.
    /// </summary>
    protected int CompareShip(object a, object b)
    {
        GridItem_BunkerUnitInfo_Ship aa = a as GridItem_BunkerUnitInfo_Ship;
        GridItem_BunkerUnitInfo_Ship bb = b as GridItem_BunkerUnitInfo_Ship;

        if (aa.m_Ship.ShipKind < bb.m_Ship.ShipKind)
            return 1;

        if (aa.m_Ship.ShipKind > bb.m_Ship.ShipKind)
            return -1;

        // 함종 동일하면 UID 순으로 정렬
        if (aa.m_Ship.ShipKind == bb.m_Ship.ShipKind)
        {
            if (aa.m_Ship.ShipUID > bb.m_Ship.ShipUID)
                return 1;

            if (aa.m_Ship.ShipUID < bb.m_Ship.ShipUID)
                return -1;
        }

        return 0;
    }

    //--->소팅
    //ShipSortType data 로컬에 저장
    public void GetSortType()
    {
        // Casts the persisted bytes back to button types; SaveShipSortType and
        // SaveSquadronSortType write them.
        SavedConfig.Datas pcData = SavedConfig.Data;

        ShipSortType = (UnderbunkerArrayDlg.eButtonType)pcData.shipSortType;
        SquadronSortType = (UnderbunkerArrayDlg.eButtonType)pcData.squadronSortType;
    }
    /// <summary>
    /// Updates the property and persists it but does not re-sort; Sorting_Ship has to run to apply
    /// it.
    /// </summary>
    public void SaveShipSortType(UnderbunkerArrayDlg.eButtonType type)
    {
        ShipSortType = type;
        SavedConfig.Datas pcData = SavedConfig.Data;
        pcData.shipSortType = (byte)type;
        SavedConfig.Save();
    }

    /// <summary>
    /// Rebuilds the bunker grid in sorted order from _Bunker_lstGridItem without reordering that
    /// list: non-open entries without a ship form a trailing group, the rest are bucketed by ship
    /// class, each bucket sorted with CompareShip, and the buckets joined in an order set by
    /// ShipSortType.
    /// </summary>
    public void Sorting_Ship()
    {
        // 정렬결과
        List<System.Object> sortList = new List<System.Object>();
        sortList.Clear();

        List<System.Object> destroyerList = new List<System.Object>();
        List<System.Object> frigateList = new List<System.Object>();
        List<System.Object> subMarineList = new List<System.Object>();
        //Bunker 슬라이스에 Ship이 존재하지 않을 때
        List<System.Object> EmptyList = new List<System.Object>();

        // 전 슬롯 읽어서 정렬
        var bunkerEnumerator = _Bunker_lstGridItem.GetEnumerator();
        while (bunkerEnumerator.MoveNext())
        {
            if (bunkerEnumerator.Current == null)
                continue;

            GridItem_BunkerUnitInfo_Ship info = bunkerEnumerator.Current as GridItem_BunkerUnitInfo_Ship;
            if (info != null)
            {
                // Entries holding a ship are bucketed by class; a class outside the three cases
                // lands in no bucket and so is not put back into the grid.
                if (info.m_Ship == null && info.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
                    EmptyList.Add(info);
                else
                {
                    switch (info.m_Ship.GetClass())
                    {
                        case GameDefine.eSHIP_CLASS_TYPE.CLASS_TYPE_DESTROYER:
                            destroyerList.Add(info);
                            break;

                        case GameDefine.eSHIP_CLASS_TYPE.CLASS_TYPE_FRIGATE:
                            frigateList.Add(info);
                            break;

                        case GameDefine.eSHIP_CLASS_TYPE.CLASS_TYPE_SUBMARINE:
                            subMarineList.Add(info);
                            break;
                    }
                }
            }
        }

        // Destroyer_Grade orders destroyers, frigates, submarines; Frigate_Level orders frigates,
        // submarines, destroyers; Submarine orders submarines, destroyers, frigates; any other
        // type merges all three and sorts them together with CompareShip. Empty and locked entries
        // come last in every case.
        switch (ShipSortType)
        {
            case UnderbunkerArrayDlg.eButtonType.eButton_Destroyer_Grade:
                {
                    destroyerList.Sort(CompareShip);
                    frigateList.Sort(CompareShip);
                    subMarineList.Sort(CompareShip);
                    sortList.AddRange(destroyerList);
                    sortList.AddRange(frigateList);
                    sortList.AddRange(subMarineList);
                    sortList.AddRange(EmptyList);
                }
                break;
            case UnderbunkerArrayDlg.eButtonType.eButton_Frigate_Level:
                {
                    destroyerList.Sort(CompareShip);
                    frigateList.Sort(CompareShip);
                    subMarineList.Sort(CompareShip);
                    sortList.AddRange(frigateList);
                    sortList.AddRange(subMarineList);
                    sortList.AddRange(destroyerList);
                    sortList.AddRange(EmptyList);
                }
                break;
            case UnderbunkerArrayDlg.eButtonType.eButton_Submarine:
                {
                    destroyerList.Sort(CompareShip);
                    frigateList.Sort(CompareShip);
                    subMarineList.Sort(CompareShip);
                    sortList.AddRange(subMarineList);
                    sortList.AddRange(destroyerList);
                    sortList.AddRange(frigateList);
                    sortList.AddRange(EmptyList);
                }
                break;
            default:
                {
                    sortList.AddRange(destroyerList);
                    sortList.AddRange(frigateList);
                    sortList.AddRange(subMarineList);
                    sortList.Sort(CompareShip);
                    sortList.AddRange(EmptyList);
                }
                break;
        }

        // m_ItemIndex is renumbered to the sorted position, so GetBunkerGridItem, the selection
        // indices and IsPanelBottom follow display order; the shared entry objects in
        // _Bunker_lstGridItem carry the new indices too.
        for (int i = 0; i < sortList.Count; i++)
        {
            GridItem_BunkerUnitInfo_Ship info = sortList[i] as GridItem_BunkerUnitInfo_Ship;
            info.m_ItemIndex = i;
        }

        // The grid is cleared first because SetBunkerShipList already inserted the unsorted list.
        if (_Bunker_InfinityGrid != null)
        {
            _Bunker_InfinityGrid.Clear();
            _Bunker_InfinityGrid.InsertRange(0, sortList);

            // UI 오픈되자 마자 UpdateSnap 호출하면 InfinityGrid 초기화 문제로 예외처리 발생
            _Bunker_InfinityGrid.UpdateSnap();
        }
    }

    //--->소팅
    //SquadronSortType data 로컬에 저장

    protected int CompareSquadronGrade(object a, object b)
    {
        // Orders squadron entries by the aircraft table's Grade for their kind and level, highest
        // first, then by squadron ID, lowest first. Both entries need a squadron and a table row,
        // which is why Sorting_Squadron keeps empty entries out of the sort.
        GridItem_BunkerUnitInfo_Squadron aa = a as GridItem_BunkerUnitInfo_Squadron;
        GridItem_BunkerUnitInfo_Squadron bb = b as GridItem_BunkerUnitInfo_Squadron;

        AircraftInfoData aaa = AircraftInfo.Find(aa.m_Squadron.m_iAircraftKind, aa.m_Squadron.m_sSquadronLevel);
        AircraftInfoData bbb = AircraftInfo.Find(bb.m_Squadron.m_iAircraftKind, bb.m_Squadron.m_sSquadronLevel);

        if (aaa.Grade < bbb.Grade)
            return 1;

        if (aaa.Grade > bbb.Grade)
            return -1;

        // 등급 동일하면 UID 순으로 정렬
        if (aaa.Grade == bbb.Grade)
        {
            if (aa.m_Squadron.m_lSquadronID > bb.m_Squadron.m_lSquadronID)
                return 1;

            if (aa.m_Squadron.m_lSquadronID < bb.m_Squadron.m_lSquadronID)
                return -1;
        }

        return 0;
    }
    /// <summary>
    /// Orders by squadron level, highest first, then by grade, highest first; entries equal on both
    /// compare as 0 and, since List.Sort is unstable, may land in either order.
    /// </summary>
    protected int CompareSquadronLevel(object a, object b)
    {
        GridItem_BunkerUnitInfo_Squadron aa = a as GridItem_BunkerUnitInfo_Squadron;
        GridItem_BunkerUnitInfo_Squadron bb = b as GridItem_BunkerUnitInfo_Squadron;

        if (aa.m_Squadron.m_sSquadronLevel < bb.m_Squadron.m_sSquadronLevel)
            return 1;

        if (aa.m_Squadron.m_sSquadronLevel > bb.m_Squadron.m_sSquadronLevel)
            return -1;

        // 레벨이 동일하면 등급 순으로 정렬
        if (aa.m_Squadron.m_sSquadronLevel == bb.m_Squadron.m_sSquadronLevel)
        {
            AircraftInfoData aaa = AircraftInfo.Find(aa.m_Squadron.m_iAircraftKind, aa.m_Squadron.m_sSquadronLevel);
            AircraftInfoData bbb = AircraftInfo.Find(bb.m_Squadron.m_iAircraftKind, bb.m_Squadron.m_sSquadronLevel);

            if (aaa.Grade < bbb.Grade)
                return 1;

            if (aaa.Grade > bbb.Grade)
                return -1;
        }

        return 0;
    }

    /// <summary>
    /// Like SaveShipSortType, this persists the choice without re-sorting.
    /// </summary>
    public void SaveSquadronSortType(UnderbunkerArrayDlg.eButtonType type)
    {
        SquadronSortType = type;
        SavedConfig.Datas pcData = SavedConfig.Data;
        pcData.squadronSortType = (byte)type;
        SavedConfig.Save();
    }

    /// <summary>
    /// Sorts filled or open bunker squadron entries, appends non-open entries without a squadron
    /// after them, renumbers m_ItemIndex to the final order and refills the grid, as Sorting_Ship
    /// does.
    /// </summary>
    public void Sorting_Squadron()
    {
        // 정렬결과
        List<System.Object> sortList = new List<System.Object>();
        //Bunker 슬라이스에 Ship이 존재하지 않을 때
        List<System.Object> EmptyList = new List<System.Object>();
        
        // 전 슬롯 읽어서 정렬
        var bunkerEnumerator = _Bunker_lstGridItem.GetEnumerator();
        while (bunkerEnumerator.MoveNext())
        {
            if (bunkerEnumerator.Current == null)
                continue;

            GridItem_BunkerUnitInfo_Squadron info = bunkerEnumerator.Current as GridItem_BunkerUnitInfo_Squadron;
            if (info != null)
            {
                if (info.m_Squadron == null && info.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
                    EmptyList.Add(info);
                else
                    sortList.Add(info);
            }
        }

        // Only the grade and level types sort; any other saved type leaves filled entries in the
        // order the bunker dictionary produced.
        switch (SquadronSortType)
        {
            case UnderbunkerArrayDlg.eButtonType.eButton_Destroyer_Grade: sortList.Sort(CompareSquadronGrade); break;
            case UnderbunkerArrayDlg.eButtonType.eButton_Frigate_Level: sortList.Sort(CompareSquadronLevel); break;
        }
        sortList.AddRange(EmptyList);

        for (int i = 0; i < sortList.Count; i++)
        {
            GridItem_BunkerUnitInfo_Squadron info = sortList[i] as GridItem_BunkerUnitInfo_Squadron;
            info.m_ItemIndex = i;
        }

        if (_Bunker_InfinityGrid != null)
        {
            _Bunker_InfinityGrid.Clear();
            _Bunker_InfinityGrid.InsertRange(0, sortList);

            // UI 오픈되자 마자 UpdateSnap 호출하면 InfinityGrid 초기화 문제로 예외처리 발생
            _Bunker_InfinityGrid.UpdateSnap();
        }
    }

    /// <summary>
    /// Moves the territory panel to position 0 when the given item sits in the last row; otherwise
    /// the panel stays where it is.
    /// </summary>
    public void ReleaseTerritoryTargetFocus(int selectItemidx)
    {
        if(IsPanelBottom(selectItemidx, false))
            _TerInfinityGrid.ForcePanelPos(0);

    }

    /// <summary>
    /// Returns true when the item index falls in the grid's last row. Example: 10 entries at 4 per
    /// line give ceil(10 / 4) = 3 rows; index 8 is in row 8 / 4 + 1 = 3, so true, while index 5 is
    /// in row 2, so false.
    /// </summary>
    public bool IsPanelBottom(int selectItemidx, bool IsBunker)
    {
        int iTotalRow = 0;
        int totalData = 0;
        if (IsBunker)
        {
            // Float division keeps the partial last row; integer division would count only 2 rows
            // for 10 entries at 4 per line.
            iTotalRow = (int)Mathf.Ceil(_Bunker_InfinityGrid._dataManager._TotalDataCount / (float)_Bunker_InfinityGrid._serializeInfo.maxPerLine);
            totalData = selectItemidx / _Bunker_InfinityGrid._serializeInfo.maxPerLine + 1;
        }
        else
        {
            iTotalRow = (int)Mathf.Ceil(_TerInfinityGrid._dataManager._TotalDataCount / (float)_TerInfinityGrid._serializeInfo.maxPerLine);
            totalData = selectItemidx / _TerInfinityGrid._serializeInfo.maxPerLine + 1;
        }

        return iTotalRow <= totalData;
    }

    /// <summary>
    /// Each show and release pair passes its own fixed position to ForcePanelPos, and all four act
    /// only for an item in the last row.
    /// </summary>
    public void ShowTerritoyTargetFocus(int selectItemidx)
    {
        if (IsPanelBottom(selectItemidx, false))
            _TerInfinityGrid.ForcePanelPos(70);

    }

    public void ShowBunkerTargetFocus(int selectItemidx)
    {
        if (IsPanelBottom(selectItemidx, true))
           _Bunker_InfinityGrid.ForcePanelPos(322);
    }

    public void ReleaseBunkerTargetFocus(int selectItemidx )
    {
        if (IsPanelBottom(selectItemidx, true))
            _Bunker_InfinityGrid.ForcePanelPos(219);
    }

    /// <summary>
    /// Acts only when the bunker building is in the input state: it returns to normal, its headup
    /// is hidden, and the saved headup flag is cleared and written out.
    /// </summary>
    public void ClearBuildingState()
    {
        TerritoryBuildingController tbc = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.BUILDING_BUNKER);
        
        if (null != tbc && tbc.GetState() == "TerritoryBuildingState_Input")
        {
            tbc.ChangeStateNormal();
            tbc.HideHeadupDlg();
            
            SavedConfig.Datas pcData = SavedConfig.Data;

            //Save! pcData->개별 HeadUp Show bool 변수
            //false로 되돌려 놓기
            pcData.bunkerHeadupCheck = false;

            SavedConfig.Save();
        }
    }

    /// <summary>
    /// Sets the building flag for the unit type and saves the headup flag as true, unless the
    /// bunker has no controller or is upgrading.
    /// </summary>
    public void SetBuildingState(GameDefine.eCOMMON_UNIT_TYPE unitType)
    {
        TerritoryBuildingController tbc = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.BUILDING_BUNKER);
        
        if (null != tbc && (false == tbc.GetState().Equals("TerritoryBuildingState_Upgrade")))
        {            
            tbc.SetBuildingFlag(unitType);

            SavedConfig.Datas pcData = SavedConfig.Data;

            //Save! pcData->개별 HeadUp Show bool 변수
            //HeadUp이 현재 보일 수 있는 상태임을 Save!
            pcData.bunkerHeadupCheck = true;
            
            SavedConfig.Save();   
        }           
    }

    public void UnderBunkerUIHide()
    {
        this.Hide();
    }

    public void UnderBunkerUIShow()
    {
        this.Show();
    }

    /// <summary>
    /// Opens the ship detail popup for the given ship, marks it as coming from the bunker, and
    /// hands it this dialog's Show method as _PrevUIFormShow.
    /// </summary>
    public void ShowDetailInfo(Ship shipInfo)
    {                
        ShipyardDetailDlg popup = UIFormManager.Instance.OpenUIForm<ShipyardDetailDlg>("Popup_Hangar_2", "UI Root", true);
        if (popup)
        {
            popup.IsFromBunker = true;
            popup.InitPopUp(shipInfo.ShipKind, shipInfo);     
            popup._PrevUIFormShow = this.Show;
        }
    }
}
