/*
 * Status dialog with a work tab and a war tab, each backed by a ScrollGrid.InfinityGrid and its
 * own data list. The work grid is rebuilt from seven fixed localized category names. The war grid
 * lists battle reports from the user's battleReportInfoList that still have time left, either
 * rebuilt fully or merged in by ship group index. While the component is enabled,
 * Territory.onChangeWork refreshes whichever tab _isWorkTab selects, and UIUpdate drops expired
 * reports from the war grid. Callers can also store TargetInfo records keyed by ship group index;
 * these are cleared on every Open.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;

public class StatusDlg : UIForm {


	public enum Components
	{
		//UIButton
		Button_Return = 0,			//UIButton
        Tap_Button_War,             //UIButton
        Inert_01,					//UISprite
        Tap_Button_Work,		    //UIButton
        Inert_02,					//UISprite

		//GameObject
        Work,                       //GameObject
		War,		                //GameObject

		//InfinityGrid
		Grid_WorkStatusList,		//ScrollGrid.InfinityGrid
		GridItem_WorkStatusList,	//GameObject

		//InfinityGrid
		Grid_Watchlist,				//ScrollGrid.InfinityGrid
		GridItem_Watchlist,			//GameObject

        //ScrolView
        ScrollView_WorkMenuList,    //UIScrollView
	}

	#region member

	/// <summary>
	/// Picks the tab that Open shows and the grid that UpdateGridItem refreshes; SetWork and SetWar
	/// keep it in step with the visible tab.
	/// </summary>
	public bool _isWorkTab = false;

    List<object> listWorkGridItem = new List<object> ();
    /// <summary>
    /// The war list holds GridItem_BattleReportItemInfo wrappers after a full refresh, but raw
    /// BattleReportInfo objects after an incremental one.
    /// </summary>
    List<object> listWarGridItem = new List<object> ();

	ScrollGrid.InfinityGrid _gridWork;
	ScrollGrid.InfinityGrid _gridWar;
    GameObject _objWork;
    GameObject _objWar;

    UISprite _sprWorkTab;
    UISprite _sprWarTab;

    UIPanel _panel;
    UIScrollView _scrollView;

	FieldWorkInfo _reserve_move_workinfo = null;

	public FieldWorkInfo RESERVE_MOVE_WORKINFO 
	{
		set{ _reserve_move_workinfo = value; }
		get{ return _reserve_move_workinfo; }
	}

	/// <summary>
	/// Searched linearly by GetTargetInfo.
	/// </summary>
	List<TargetInfo> _targetinfos = new List<TargetInfo>();

	/// <summary>
	/// Carries a target either as a string or as a byte segment. Each three-argument constructor
	/// sets only one of the two, leaving the other at its default.
	/// </summary>
	public class TargetInfo
	{
		public long		_shipgroupidx;
		public int		_level;
		public string	_targetstring;
        public ArraySegment<byte>? _targetByte;

        public TargetInfo()
        {
            _shipgroupidx = 0;
            _level = 0;
            _targetstring = string.Empty;
            _targetByte = null;
        }

		public TargetInfo(long shipgroupidx, int level, string targetname)
		{
			_shipgroupidx = shipgroupidx;
			_level = level;
			_targetstring = targetname;
		}
        public TargetInfo(long shipgroupidx, int level, ArraySegment<byte>? targetByte)
        {
            _shipgroupidx = shipgroupidx;
            _level = level;
            _targetByte = targetByte;
        }
	}	

	void Click_Return()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

    void Click_WarButton()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        SetWar();
    }

    void Click_WorkButton()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        SetWork();
    }

	#endregion

	public override void BindUIControls()
	{  
		base.BindUIControls();

		BindControl<Components>();

        _objWork = GetGameObject(Components.Work);
        _objWar = GetGameObject(Components.War);

        _gridWork = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_WorkStatusList);
        _gridWar = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Watchlist);
        _sprWarTab = GetControl<UISprite>(Components.Inert_01);
		_sprWorkTab = GetControl<UISprite>(Components.Inert_02);
	}

	public override void BindUIEvents ()
	{	
		base.BindUIEvents ();

		BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(Click_Return));
        BindEvent<UIButton>(Components.Tap_Button_War, new EventDelegate.Callback(Click_WarButton));
        BindEvent<UIButton>(Components.Tap_Button_Work, new EventDelegate.Callback(Click_WorkButton));
    }

	public override void Init()
	{
		base.Init();

		InitGrid();        
    }

    public override void Show()
	{
		base.Show();
	}

	public override void Open()
	{	
		base.Open ();

		ClearTargetInfos ();

        // The panel is updated before ResetPosition so the scroll view resets against the panel's
        // current state.
        if (_isWorkTab)
        {
            _panel = GetControl<UIPanel>(Components.ScrollView_WorkMenuList);
            _scrollView = GetControl<UIScrollView>(Components.ScrollView_WorkMenuList);
            _panel.Update();
            _scrollView.ResetPosition();
            SetWork();
        }
        else
            SetWar();
	}

	public override void Close()
	{
		base.Close ();
	}

	public override void Close_End()
	{
		base.Close_End ();

        // Empties both grids so the next Open builds them again.
        ClearGridItem();
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable limits the refresh to while this
        // component is enabled.
        Territory.onChangeWork += UpdateGridItem;
    }

    void OnDisable()
    {
        Territory.onChangeWork -= UpdateGridItem;
    }

    public void UpdateGridItem()
    {
        if(_isWorkTab)
            AddWorkItem();
        else
            RefreshWarGrid(true);
    }

    #region some method

    #region InfinityGrid

    void InitGrid()
	{
        InitWorkGrid();
        InitWarGrid();
	}

	void ClearGridItem()
	{
        ClearWorkItem();
        ClearWarItem();
	}
    #endregion

    #region WorkGrid

    void InitWorkGrid() 
    {
        // The serialized template gets its name and item component and is deactivated before the
        // grid is initialised with it and its backing list.
        _gridWork._serializeInfo.item.name = "GridItem_WorkStatusList";
		_gridWork._serializeInfo.item.AddComponent<GridItem_WorkStatusList> ();
		_gridWork._serializeInfo.item.SetActive(false);

        _gridWork.Init(listWorkGridItem, _gridWork._serializeInfo.item);
    }

    void ClearWorkItem() {
        // Removes every row; the count comes from the grid's own data manager.
        _gridWork.RemoveRange(0, _gridWork._dataManager._TotalDataCount);
    }

    void AddWorkItem() {
        listWorkGridItem.Clear();

        _gridWork.RemoveRange(0, _gridWork._dataManager._TotalDataCount);

		// The order of this array fixes each category's index, from 0 for the fleet entry to 6 for
		// the ship upgrade entry.
		string[] strWork = new string[] {
            NTextManager.Instance.GetText ("UI_WORK_CONDITION_SITUATION_FLEET"),
            NTextManager.Instance.GetText ("UI_COMMON_CONSTRUCT"),
			NTextManager.Instance.GetText ("UI_ROYALSOCIETY_RESEARCH_BUTTON"),
			NTextManager.Instance.GetText ("UI_WORKSHOP_BUTTON_PRODUCT"),
			NTextManager.Instance.GetText ("UI_WORK_CONDITION_CUER"),
			NTextManager.Instance.GetText ("UI_CARRIER_INFO"),
			NTextManager.Instance.GetText ("UI_SHIP_UPGRADE_TITLE")
		};

        GridItem_WorkStatusInfo workInfo = null;
		// Each entry is built from its position and its localized name, so the list always ends
		// with seven items.
		for (byte i = 0; i < strWork.Length; i++)
        {
			workInfo = new GridItem_WorkStatusInfo (i, strWork [i]);
            listWorkGridItem.Add( workInfo);
		}

        _gridWork.InsertRange(0, listWorkGridItem);
    }
    #endregion

    void SetWork()
    {
        // Selecting the work tab enables the war tab's sprite and disables the work tab's sprite;
        // SetWar does the reverse.
        _sprWarTab.enabled = true;
        _sprWorkTab.enabled = false;

        _objWork.SetActive(true);
        _objWar.SetActive(false);

		AddWorkItem ();

        SetWorkTab();
    }

	public void AddTargetInfo(long shipgroupidx, int level, string targetname)
	{
		TargetInfo targetInfo = new TargetInfo (shipgroupidx, level, targetname);
		_targetinfos.Add (targetInfo);
	}

    public void AddTargetInfo2(long shipgroupidx, int level, ArraySegment<byte>? targetByte)
    {
        TargetInfo targetInfo = new TargetInfo(shipgroupidx, level, targetByte);
        _targetinfos.Add(targetInfo);
    }

    public void ClearTargetInfos()
	{
		_targetinfos.Clear ();
	}

	/// <summary>
	/// Returns the first record with a matching index, or null when none matches.
	/// </summary>
	public TargetInfo GetTargetInfo(long shipgroupidx)
	{
		for(int i=0; i<_targetinfos.Count; ++i)
		{
			if(_targetinfos[i]._shipgroupidx == shipgroupidx)
			{
				return _targetinfos[i];
			}
		}
		return null;
	}

    public void SetWorkTab()
    {
        if (!_isWorkTab)
        {
            _isWorkTab = true;
        }
    }

    #region WarGrid
    void InitWarGrid()
    {
        _gridWar._serializeInfo.item.name = "GridItem_Watchlist";
		_gridWar._serializeInfo.item.AddComponent<GridItem_Watchlist>();
		_gridWar._serializeInfo.item.SetActive(false);

        _gridWar.Init(listWarGridItem, _gridWar._serializeInfo.item);
    }

    void ClearWarItem()
    {
        _gridWar.RemoveRange(0, _gridWar._dataManager._TotalDataCount);
    }

	/// <summary>
	/// A full refresh clears the list and grid, then wraps every non-null report with time left.
	/// The incremental path also skips FLEET_ACTIVITY_ETC reports, adds only reports whose ship
	/// group index is not yet listed, and updates and refreshes the visible rows.
	/// </summary>
	public void RefreshWarGrid(bool refreshAll = false){
		if (refreshAll) {
			listWarGridItem.Clear();
			_gridWar.RemoveRange(0, _gridWar._dataManager._TotalDataCount);

			for (int i = 0; i < NrTSingleton<User>.Instance.battleReportInfoList.Count; i++) {
				BattleReportInfo info = NrTSingleton<User>.Instance.battleReportInfoList [i];
				if (info == null)
					continue;
				if (PublicMethod.leftUTCDueDay (info.completeTime) <= 0)
					continue;

				listWarGridItem.Add(new GridItem_BattleReportItemInfo(info));
			}
			if (listWarGridItem.Count > 0)
				_gridWar.InsertRangeImmediate (0, listWarGridItem);
		} else {
			List<object> addItems = new List<object> ();
			addItems.Clear ();
			BattleReportInfo shipgroupChange = null;
			for (int i = 0; i < NrTSingleton<User>.Instance.battleReportInfoList.Count; i++) {
				BattleReportInfo info = NrTSingleton<User>.Instance.battleReportInfoList [i];
				if (info == null)
					continue;
				if (PublicMethod.leftUTCDueDay (info.completeTime) <= 0)
					continue;

				if (info.fleetActivityType == FLEET_ACTIVITY_TYPE.FLEET_ACTIVITY_ETC)
					continue;

				bool isChange = true;

				for (int j = 0; j < listWarGridItem.Count; j++) {
					// Existing entries may be raw reports or wrappers, so both forms are unwrapped
					// before the index comparison.
					BattleReportInfo tInfo = listWarGridItem [j] as BattleReportInfo;
					if (tInfo == null && listWarGridItem [j] is GridItem_BattleReportItemInfo)
						tInfo = ((GridItem_BattleReportItemInfo)listWarGridItem [j]).battleReportInfo;
					if (tInfo == null)
						continue;
					if (tInfo.shipGroupIDX == info.shipGroupIDX) {
						isChange = false;									
						// Only the last matching report is kept, so one call updates visible rows
						// for at most one ship group.
						shipgroupChange = info;	
						break;
					}					
				}
				if (isChange) {
					addItems.Add (info);
					// New reports are added unwrapped, unlike in the full refresh.
					listWarGridItem.Add (info);
				}
			}

			if (addItems.Count > 0) {
				_gridWar.InsertRange (0, addItems);
			}

			// Every rolling row is refreshed; only a row showing the changed ship group also has
			// its report replaced first.
			foreach (ScrollGrid.RollingObject item in _gridWar._rollingObjManager.RollingObjList) {
				GridItem_Watchlist tObj = item._obj.GetComponent<GridItem_Watchlist> ();

                if (tObj.reportInfo != null && shipgroupChange != null && tObj.reportInfo.battleReportInfo.shipGroupIDX == shipgroupChange.shipGroupIDX)
                {
                    tObj.reportInfo.battleReportInfo = shipgroupChange;
                }
                tObj.Refresh ();
			}
		}
	}

    void SetWar()
    {
        _sprWarTab.enabled = false;
        _sprWorkTab.enabled = true;

        _objWork.SetActive(false);
        _objWar.SetActive(true);

        SetWarTab();

		RefreshWarGrid (true);
    }

    public void SetWarTab()
    {
        if (_isWorkTab)
        {
            _isWorkTab = false;
        }
    }

	#endregion

    #endregion


	public override void UIUpdate() { 

		// Only raw BattleReportInfo entries are checked; wrappers cast to null and are skipped.
		for (int i = 0; i < listWarGridItem.Count; i++) {
			BattleReportInfo info = listWarGridItem [i] as BattleReportInfo;
			if (info == null)
				continue;

			// The first expired non-ETC report ends the scan; removing its matching grid row and
			// list entry returns at once, so each call removes at most one row.
			if (PublicMethod.leftUTCDueDay (info.completeTime) <= 0 && info.fleetActivityType != FLEET_ACTIVITY_TYPE.FLEET_ACTIVITY_ETC) {
				int index = 0;
				// index tracks the position in the grid's full data list, which RemoveRange needs.
				foreach (var item in _gridWar._dataManager._TotalDataList) {
					BattleReportInfo tInfo = item as BattleReportInfo;
					if (tInfo.shipGroupIDX == info.shipGroupIDX) {
						_gridWar.RemoveRange (index, 1);
						listWarGridItem.Remove (info);
						return;
					}
					index++;
				}
				break;
			}
		}    
	}

    public void SetBlueStackDlg()
    {
        IsStatic = true;

        // Passing true also collects anchors on inactive children, so none of them moves the
        // layout afterwards.
        UIAnchor[] anchors = this.gameObject.GetComponentsInChildren<UIAnchor>(true);

        foreach (UIAnchor anchor in anchors)
        {
            anchor.enabled = false;
        }

        SetActive(Components.Button_Return, false);

        GameObject workMenuScrollView = GetGameObject(Components.ScrollView_WorkMenuList);

        Vector3 localPos = workMenuScrollView.transform.localPosition;
        // Only x changes; y and z keep their current values.
        localPos.x = 40f;

        workMenuScrollView.transform.localPosition = localPos;
    }

}
