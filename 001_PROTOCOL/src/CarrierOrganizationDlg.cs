/*
 * Runs the carrier organization dialog. On Open it takes the user's current carrier; if the
 * carrier's durability is zero or less, it shows an alarm popup and closes. Otherwise it fills the
 * infinity grid with one row for each territory unit kind that has units left or cargo already
 * aboard. Each row's data object (GridItem_CarrierOrganiztionInfo) holds that row's crew counts.
 * The dialog sums those counts to show boarding totals in UIUpdate and to work out the remaining
 * capacity and the loadable flag. Close_End and CloseProcess both empty the grid, so a later Open
 * starts from an empty list.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;

public class CarrierOrganizationDlg : UIForm
{
	public enum Components
	{
		Label_fleet = 0,
		Button_Return,
		Label_Notice,
		Grid_Crew,
		Slider_Powder,
		Label_PowderNum,
		Label_Powder,
		Button_Save,
		Button_Reset,
		Label_Total,
		Label_Boarding,
	}

	private ScrollGrid.InfinityGrid _GridCrew;

	/// <summary>
	/// Capacity left after subtracting every row's current freight count. Only
	/// CalcCarrierFreightInfo recomputes it, and it is not clamped, so it can go negative.
	/// </summary>
	private int remainFreight = 0;  //선적가능화물량
	/// <summary>
	/// Assigned by Open before base.Open. UIUpdate and CalcCarrierFreightInfo do nothing while it
	/// is null, but SetInfo reads it unchecked, so SetInfo must run only after Open has set it.
	/// </summary>
	private Carrier curCarrierInfo;

	/// <summary>
	/// Starts true and is set back to true by InitFreightInfoGridItem. CalcCarrierFreightInfo
	/// clears it once no capacity remains.
	/// </summary>
	private bool loadable = true;
    private UILabel _LabelBoading;

    public CarrierOrganizationDlg()
    { }

	public void SetLoadable( bool bValue )
	{ loadable = bValue; }

	public bool IsLodable()
	{ return loadable; }

    public int GetRemainFreightNum()
    { return remainFreight; }

	/// <summary>
	/// Looks up the grid and makes sure the row prefab carries a GridItem_CarrierOrganiztion
	/// component. It then hides the prefab and initialises the grid with an empty data list.
	/// SetInfo calls this again after clearing rows, before inserting new data.
	/// </summary>
	public override void Init()
	{
		base.Init();

		_GridCrew = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Crew);
		GameObject prefabItem = _GridCrew._serializeInfo.item;
		_LabelBoading = GetControl<UILabel>(Components.Label_Boarding);
        if( prefabItem.GetComponent<GridItem_CarrierOrganiztion>() == null )
            prefabItem.AddComponent<GridItem_CarrierOrganiztion>();
		prefabItem.SetActive( false );
		List<object> empty = new List<object>();

		_GridCrew.Init( empty, prefabItem );
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
        // Return and Reset take parameterless callbacks. Save uses the GameObject-taking delegate,
        // which matches FreightProcess's signature.
        BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(OnClick_Return));
		BindEvent<UIButton>(Components.Button_Save, new UIEventListener.VoidDelegate(FreightProcess));
		BindEvent<UIButton>(Components.Button_Reset, new EventDelegate.Callback(InitFreightInfoGridItem));
	}

    public override void Open()
    {
		// If no user exists, or no carrier is found for the user's carrier ID, it returns before
		// base.Open, so the dialog never opens. The carrier is stored before SetInfo because
		// SetInfo reads it.
		if( null == NrTSingleton<User>.Instance )
			return;

		Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
		if( null == carrierInfo )
			return;

		curCarrierInfo = carrierInfo;

        base.Open();

        SetInfo();

        InitFreightInfoGridItem();
    }
	
	public void InitGridItem()
	{
		// Removes entries from index 0 through the grid's total data count, which leaves the grid
		// empty.
		_GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
        Visible = false;
		// Hides the dialog and drops every grid entry once closing has finished.
		_GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		_GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);
	}

	public void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// Walks the grid's pooled rolling objects in list order and skips empty slots. It returns the
	/// first row whose component is active in the hierarchy, or null when none is active.
	/// </summary>
	public GameObject GetFirstItem()
	{
		foreach( ScrollGrid.RollingObject t in _GridCrew._rollingObjManager.RollingObjList )
		{
			if( t == null || t._obj == null )
				continue;

			GridItem_CarrierOrganiztion itemComponent = t._obj.GetComponent<GridItem_CarrierOrganiztion>();
			if( itemComponent != null && itemComponent.gameObject.activeInHierarchy )
				return itemComponent.gameObject;
		}

		return null;
	}

	/// <summary>
	/// Same search as GetFirstItem, but returns that row's slider object instead of the row.
	/// </summary>
	public GameObject GetFirstItemSlider()
	{
		foreach( ScrollGrid.RollingObject t in _GridCrew._rollingObjManager.RollingObjList )
		{
			if( t == null || t._obj == null )
				continue;

			GridItem_CarrierOrganiztion itemComponent = t._obj.GetComponent<GridItem_CarrierOrganiztion>();
			if( itemComponent != null && itemComponent.gameObject.activeInHierarchy )
				return itemComponent.GetSlider();
		}

		return null;
	}

    /// <summary>
    /// Asks only the first active row whether it is at its maximum; later rows are never checked.
    /// It returns false when no row is active.
    /// </summary>
    public bool AlreadyMax()
    {
        foreach( ScrollGrid.RollingObject t in _GridCrew._rollingObjManager.RollingObjList )
        {
            if( t == null || t._obj == null )
                continue;

            GridItem_CarrierOrganiztion itemComponent = t._obj.GetComponent<GridItem_CarrierOrganiztion>();
            if( itemComponent != null && itemComponent.gameObject.activeInHierarchy )
                return itemComponent.AlreadyMax();
        }

        return false;
    }

	/// <summary>
	/// Bound to Reset and also called at the end of Open, so both paths play the click sound.
	/// GetComponentsInChildren without an argument skips inactive objects, so only active rows get
	/// StartInfo.
	/// </summary>
	public void InitFreightInfoGridItem()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		loadable = true;

		GridItem_CarrierOrganiztion[] itemList = _GridCrew.gameObject.GetComponentsInChildren<GridItem_CarrierOrganiztion>();
		for( int i = 0; i < itemList.Length; ++i )
		{
			if( itemList[i] == null )
				continue;

			itemList[i].StartInfo();
		}
	}

    // 함대 화물 정보를 적용 시킬만한 화물만 가져온다.
    private int GetOrderFreightCount()
    {
        // Counts data entries, not visible rows. An entry counts only if it has a carrier with a
        // positive ID, a positive crew kind and a positive current freight count. For example,
        // entries with counts 5, 0 and 2 give 2.
        int slotCount = 0;
        for( int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; ++i )
        {
            GridItem_CarrierOrganiztionInfo item = _GridCrew._dataManager._TotalDataList[i] as GridItem_CarrierOrganiztionInfo;
            if( item == null )
                continue;

            if( item.carrierInfo == null )
                continue;

			if( item.carrierInfo.m_iCarrierID <= 0 )
				continue;

            int crewKind = item.crewKind;
            if( crewKind <= 0 )
				continue;

            int count = item.curFreightCrewCount;
            if( count > 0 )
                ++slotCount;
        }
        return slotCount;
    }

    public void FreightProcess( GameObject sender )
    {
    }

    /// <summary>
    /// Builds one GS_CARRIER_FREIGHT_SET_REQ with the ADD command for each active row. Type and
    /// kind come from the row's info and the count from its current freight, and then the dialog
    /// closes.
    /// </summary>
    public void UpdateFreight()
    {
		GridItem_CarrierOrganiztion[] itemList = _GridCrew.GetComponentsInChildren<GridItem_CarrierOrganiztion>();
        for( int i = 0; i < itemList.Length; ++i )
        {
			PROTOCOL.GAME.GS_CARRIER_FREIGHT_SET_REQ packet = new PROTOCOL.GAME.GS_CARRIER_FREIGHT_SET_REQ();
			packet.eCommnadType = (byte)PROTOCOL.GAME.GS_CARRIER_FREIGHT_SET_REQ.COMMANDTYPE.ADD;
			packet.FreightType = itemList[i].GetInfo().crewType;
			packet.FreightKind = itemList[i].GetInfo().crewKind;
			packet.FreightCount = itemList[i].GetCurFreightCrewCount();
        }

        Close();
    }

    /// <summary>
    /// While the object is active, refreshes the boarding label with the total freight count
    /// against the carrier's current capacity units. This is skipped until Open has set a carrier.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();

        if (curCarrierInfo == null)
            return;

        if (gameObject.activeInHierarchy)
        {
			_LabelBoading.text = string.Format(NTextManager.Instance.GetText("UI_CREW_ORGANIZATION_TROOP_COUNT_FORMAT"), GetTotalCurFrightCrewCount(), curCarrierInfo.GetCurCapUnits());
        }
    }

    /// <summary>
    /// Sums curFreightCrewCount over all grid data entries, including rows scrolled out of view.
    /// Counts of zero or below are ignored, so counts 4, -1 and 6 give 10.
    /// </summary>
    public int GetTotalCurFrightCrewCount()
    {
        int total = 0;
        for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_CarrierOrganiztionInfo item = _GridCrew._dataManager._TotalDataList[i] as GridItem_CarrierOrganiztionInfo;
            if (item == null)
                continue;

            if (item.curFreightCrewCount > 0)
                total += item.curFreightCrewCount;
        }
        return total;
    }

	public void CalcCarrierFreightInfo()
    {
        if (curCarrierInfo == null)
            return;

		// For example, capacity 20 with a total of 20 gives 0 and loadable false; a total of 15
		// gives 5 and loadable true.
		remainFreight = curCarrierInfo.GetCurCapUnits() - GetTotalCurFrightCrewCount();
		if( remainFreight <= 0 )
			loadable = false;
		else
			loadable = true;
    }

    private void SetInfo()
    {
		// A carrier at zero durability or below cannot be organised. The alarm popup shows the
		// matching text, and the dialog closes without touching the grid.
		if( curCarrierInfo.m_iCarrierDuability.Value <= 0 )
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root", true );
			if( popUpAlarmDlg )
			{
				popUpAlarmDlg.Set( NTextManager.Instance.GetText("ERROR_CARRIER_NOT_ORGANIZE_EMPTY_ENDURANCE"),
									"Round_Alarm",
									UICom_AlarmInfo.ALARM_TYPE.NONE,
									"Atlas_Common",
									string.Empty
								 );
			}

			Close();
			return;
		}

		GridItem_CarrierOrganiztionInfo data = null;
		List<object> freightInfoList = new List<object>();
		freightInfoList.Clear();

		// With no territory units it returns before clearing, so rows from an earlier fill remain
		// in the grid.
		if( NrTSingleton<Territory>.Instance.UnitDic.Count <= 0 )
			return;

		int slotIndex = 0;
		// Clears the old rows and re-runs Init before new data is built.
		_GridCrew.RemoveRange( 0, _GridCrew._dataManager._TotalDataCount );
		Init();

		List<PROTOCOL.COMMON.UNIT_INFO> ui = new List<PROTOCOL.COMMON.UNIT_INFO>();
		Dictionary<int, PROTOCOL.COMMON.UNIT_INFO>.Enumerator dictUnit = NrTSingleton<Territory>.Instance.UnitDic.GetEnumerator();
		while( dictUnit.MoveNext() )
		{
			if( dictUnit.Current.Value == null )
				continue;

			ui.Add(dictUnit.Current.Value);
		}
		// Sorts by unit kind in descending order, so kinds 3, 7 and 5 become 7, 5, 3.
		ui.Sort((PROTOCOL.COMMON.UNIT_INFO a, PROTOCOL.COMMON.UNIT_INFO b) =>	{ return b.i32UnitKind.CompareTo(a.i32UnitKind); });

		for (int i = 0; i < ui.Count; i++)
		{
			if (ui[i] == null) continue;

			// A unit whose kind has no army table entry is dropped without using up a slot index.
			Datas.ArmyInfoData armyData = Datas.ArmyInfo.Find(ui[i].i32UnitKind);
			if( armyData == null )
				continue;

			// Reads the carrier's freight for this kind with a first argument of 0. The kind is
			// skipped only when both the territory count and that freight count are zero or below.
			int remainCount = curCarrierInfo.GetFreightCount( 0, ui[i].i32UnitKind);
			if( ui[i].i32Cnt <= 0 && remainCount <= 0 )
				continue;

			data = new GridItem_CarrierOrganiztionInfo( curCarrierInfo, armyData );
			data.crewCount = ui[i].i32Cnt;
			// crewIndex follows the order of listed rows, because skipped units do not advance
			// slotIndex.
			data.crewIndex = slotIndex;
			freightInfoList.Add( data );

			slotIndex++;
		}

		// All rows are inserted at once at index 0, and then the grid jumps to the first row.
		_GridCrew.InsertRange( 0, freightInfoList );
		_GridCrew.JumpOnTarget( 0, true, true );
    }
}
