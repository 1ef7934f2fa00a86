/*
 * Shows the user's squadrons as a six-row scrolling grid, with resource purchase buttons, a link
 * to the bunker dialog and owned-count labels. Init turns the grid's template item into a hidden
 * row prefab and sets up the top resource bar. Open starts the gold box effect and hides the main
 * UI, and Close_End empties the grid, brings the main UI back and releases the effect.
 * SetHangarAllInfo rebuilds every row from the User squadron dictionary, while UpdateGridItemInfo
 * refreshes the row objects for one squadron. Resource changes reach the top bar only while the
 * component is enabled.
 */
using System.Collections.Generic;
using ScrollGrid;
using UnityEngine;

public class MainHangarDlg : UIForm
{
	/// <summary>
	/// These names are bound by BindControl&lt;Components&gt;() and used as keys by GetControl,
	/// BindEvent and SetText. ScrollView_Panel is looked up both as the UIPanel and as the
	/// UIScrollView.
	/// </summary>
	public enum Components
	{
		Button_ResourceFood,
		Button_ResourceIron,
		Button_ResourceOil,
		Button_ResourceSilver,
		Button_Gold,
		Top_Label_Cash,
		Sprite_Goldbox,
		Label_Title,
		Label_Own,
		Button_Return,
		Grid_Squadronlist,
		ScrollView_Panel,
		Button_Moveto_Bunker,
		Label_Moveto_Bunker,
		Label_Own_Bunker
	}

	/// <summary>
	/// Its data list holds GridItem_HangarSquadronInfo objects, and its recycled row objects carry
	/// GridItem_HangarSquadronList components.
	/// </summary>
	private ScrollGrid.InfinityGrid _GridSquadron;

	/// <summary>
	/// Created in Open only while null, and handed back and cleared in Close_End, so at most one
	/// instance is held at a time.
	/// </summary>
	private GameObject _goldBoxEffect;

	/// <summary>
	/// Overwritten in Init with the grid's serialized item template, whatever was assigned in the
	/// inspector.
	/// </summary>
	public GameObject _SquadronGridItemPrefab;

	private TopResourceBar _topResourceBar;

	private UIPanel _panel;

	private UIScrollView _scrollView;

	public void OnEnable()
	{
		// Paired with the Remove in OnDisable, so the handler is registered only while this
		// component is enabled.
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
	}

	private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		// Relies on Init having already set _topResourceBar.
		_topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
	}

	public override void Init()
	{
		base.Init();
		_GridSquadron = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Squadronlist);
		_SquadronGridItemPrefab = _GridSquadron._serializeInfo.item;
		// The component goes onto the template before it is deactivated and passed to the grid, so
		// each row built from it has GridItem_HangarSquadronList, which UpdateGridItemInfo looks
		// up.
		_SquadronGridItemPrefab.AddComponent<GridItem_HangarSquadronList>();
		_SquadronGridItemPrefab.SetActive(value: false);
		_GridSquadron.Init(new List<object>(), _SquadronGridItemPrefab);
		_panel = GetControl<UIPanel>(Components.ScrollView_Panel);
		_scrollView = GetControl<UIScrollView>(Components.ScrollView_Panel);
		// Updates the panel first, then moves the scroll view back to its start.
		_panel.Update();
		_scrollView.ResetPosition();
		_topResourceBar = base.gameObject.GetComponent<TopResourceBar>();
		// Reuses an existing bar, so calling Init again does not stack a second component.
		if (_topResourceBar == null)
		{
			_topResourceBar = base.gameObject.AddComponent<TopResourceBar>();
		}
		_topResourceBar.Init(base.gameObject);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent(Components.Button_Return, OnClick_Return);
		BindEvent(Components.Button_ResourceFood, OnClick_ResourceFood);
		BindEvent(Components.Button_ResourceIron, OnClick_ResourceIron);
		BindEvent(Components.Button_ResourceOil, OnClick_ResourceOil);
		BindEvent(Components.Button_ResourceSilver, OnClick_ResourceSilver);
		BindEvent(Components.Button_Gold, OnClick_GoldBox);
		BindEvent(Components.Button_Moveto_Bunker, MoveToBunker);
	}

	public void OnClick_Return(GameObject sender)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// The tutorial is told about the click by the dialog's and the button's object names
		// before the dialog closes.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);
		Close();
	}

	public override void Open()
	{
		base.Open();
		TerritoryBuildingController buildingController_ByKind = TerritoryController.Instance.GetBuildingController_ByKind(22);
		// Without a building controller of this kind, the method returns here and skips the
		// effect, the tutorial jump, hiding the main UI, the resource refresh and the bunker
		// label.
		if (buildingController_ByKind == null)
		{
			return;
		}
		if (null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FXPrefab_KeepCollect, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
		}
		// The grid is scrolled to the first row for the tutorial only when no repair work info
		// exists.
		if (!IsWorkInfo_Repair())
		{
			TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
			if (currentGuide != null && currentGuide.Kind == 73)
			{
				_GridSquadron.JumpOnTarget(0, true);
			}
		}
		// Passing false hides the main UI. Show repeats this, and Close_End passes true to bring
		// it back.
		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		_topResourceBar.UpdateResource();
		SetText(Components.Label_Moveto_Bunker, ValtaNix.NTextManager.Instance.GetText("BUTTON_HANGAR_LISTBOOK_MOVETO_BUNKER"));
	}

	public override void Show()
	{
		base.Show();
		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		// Removes every row, so the grid stays empty on the next open until SetHangarAllInfo runs.
		_GridSquadron.RemoveRange(0, _GridSquadron._dataManager._TotalDataCount);
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		// Unity's bool conversion also treats a destroyed object as false, so the release runs
		// only for a live effect.
		if ((bool)_goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FXPrefab_KeepCollect, _goldBoxEffect);
			_goldBoxEffect = null;
		}
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	/// <summary>
	/// Clears and re-inits the grid, gathers qualifying squadrons, sorts them, builds exactly six
	/// rows and inserts them, then writes both count labels.
	/// </summary>
	public void SetHangarAllInfo(int SelectIndex = 0)
	{
		GridItem_HangarSquadronInfo gridItem_HangarSquadronInfo = null;
		_GridSquadron.Clear();
		List<object> gridRows = new List<object>();
		_GridSquadron.Init(gridRows, _SquadronGridItemPrefab);
		int slotLimit = NrTSingleton<User>.Instance.MaxSquadronSlotCountByHangarLv();
		int collectedCount = 0;
		List<Squadron> listedSquadrons = new List<Squadron>();
		foreach (KeyValuePair<long, Squadron> squadronPair in NrTSingleton<User>.Instance.m_DicSquadron)
		{
			Squadron squadron = new Squadron(squadronPair.Value);
			if (squadron.m_sSquadronPosition <= 0 || squadron.m_iAircraftKind <= 0)
			{
				continue;
			}
			listedSquadrons.Add(squadron);
			collectedCount++;
			// Collection stops at slotLimit. If slotLimit is 0 or less, one squadron is still
			// added before the check breaks out of the loop.
			if (collectedCount >= slotLimit)
			{
				break;
			}
		}
		// The sort puts higher AircraftPriority first, then the higher sum of both gun powers,
		// then the higher squadron ID. For example, priorities 5 and 3 put the 5 first. With equal
		// priorities, powers of 200 and 120 put the 200 first. Priority is skipped when either
		// side has no aircraft data.
		listedSquadrons.Sort(delegate(Squadron first, Squadron second)
		{
			int result = 0;
			if (first != null && second != null)
			{
				Datas.AircraftInfoData firstData = Datas.AircraftInfo.Find(first.m_iAircraftKind, first.m_sSquadronLevel);
				Datas.AircraftInfoData secondData = Datas.AircraftInfo.Find(second.m_iAircraftKind, second.m_sSquadronLevel);
				if (firstData != null && secondData != null)
				{
					result = secondData.AircraftPriority.CompareTo(firstData.AircraftPriority);
					if (result != 0)
					{
						return result;
					}
				}
				long firstPower = first.GetGunPowerToAircraft() + first.GetGunPowerToShip();
				result = (second.GetGunPowerToAircraft() + second.GetGunPowerToShip()).CompareTo(firstPower);
				if (result != 0)
				{
					return result;
				}
			}
			return second.m_lSquadronID.CompareTo(first.m_lSquadronID);
		});
		int rowIndex = 0;
		// There are always six rows. For example, with slotLimit 4 and 2 squadrons, rows 0 and 1
		// are filled, rows 2 and 3 are empty, and rows 4 and 5 are locked. If more than six
		// squadrons are listed, only the first six are shown.
		for (int i = 0; i < 6; i++)
		{
			gridItem_HangarSquadronInfo = new GridItem_HangarSquadronInfo();
			if (i < listedSquadrons.Count)
			{
				Squadron sortedSquadron = listedSquadrons[i];
				if (sortedSquadron == null)
				{
					// A skipped entry adds no item and does not advance rowIndex, so the grid would
					// then hold fewer than six rows.
					continue;
				}
				if (sortedSquadron.m_iAircraftKind > 0 && sortedSquadron.m_sSquadronPosition > 0)
				{
					Datas.AircraftInfoData aircraftInfoData = Datas.AircraftInfo.Find(sortedSquadron.m_iAircraftKind, sortedSquadron.m_sSquadronLevel);
					if (aircraftInfoData == null)
					{
						gridItem_HangarSquadronInfo.SlotType = GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotEmpty;
						gridItem_HangarSquadronInfo.m_bMaxLevel = false;
					}
					else
					{
						// rowIndex counts the rows added so far, so SlotIndex matches the row's
						// position in the grid.
						gridItem_HangarSquadronInfo.SlotIndex = rowIndex;
						gridItem_HangarSquadronInfo.SquadronData = aircraftInfoData;
						gridItem_HangarSquadronInfo.HasSquadronInfo = sortedSquadron;
						gridItem_HangarSquadronInfo.GradeColor = aircraftInfoData.GradeColor;
						int sSquadronLevel = sortedSquadron.m_sSquadronLevel;
						int aircraftMaxLevel = Datas.AircraftInfo.GetAircraftMaxLevel(sortedSquadron.m_iAircraftKind);
						// The max-level flag is set only when the level equals the configured
						// maximum.
						gridItem_HangarSquadronInfo.m_bMaxLevel = ((aircraftMaxLevel == sSquadronLevel) ? true : false);
						gridItem_HangarSquadronInfo.SlotType = GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotHave;
					}
				}
				else
				{
					gridItem_HangarSquadronInfo.SlotType = GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotEmpty;
					gridItem_HangarSquadronInfo.m_bMaxLevel = false;
				}
			}
			else if (slotLimit > i)
			{
				gridItem_HangarSquadronInfo.SlotType = GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotEmpty;
				gridItem_HangarSquadronInfo.m_bMaxLevel = false;
			}
			else
			{
				gridItem_HangarSquadronInfo.SlotType = GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotLock;
				gridItem_HangarSquadronInfo.m_bMaxLevel = false;
				// The lookup takes i + 1, the one-based slot number, to find the hangar level that
				// opens this slot.
				int hangarNextOpenLevel = Datas.BuildingInfo.GetHangarNextOpenLevel(i + 1);
				gridItem_HangarSquadronInfo.UnlockLevel = hangarNextOpenLevel;
			}
			gridRows.Add(gridItem_HangarSquadronInfo);
			rowIndex++;
		}
		_GridSquadron.InsertRange(0, gridRows);
		_GridSquadron.JumpOnTarget(0, true);
		TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		if (currentGuide != null && currentGuide.Kind == 73)
		{
			_GridSquadron.JumpOnTarget(0, true);
		}
		_scrollView.ResetPosition();
		int validSquadronCount = NrTSingleton<User>.Instance.GetValidSquadronCount();
		// Fills the localized format with the valid squadron count and slotLimit, and then the
		// bunker label with the bunker squadron count and the open bunker slots.
		string countText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_HANGAR_LISTBOOK_OWN_COUNT"), validSquadronCount, slotLimit);
		SetText(Components.Label_Own, countText);
		validSquadronCount = NrTSingleton<User>.Instance.GetValidBunkerSquadronCount();
		int underBunkerOpenSlotCount = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount();
		countText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_HANGAR_LISTBOOK_BUNKER_COUNT"), validSquadronCount, underBunkerOpenSlotCount);
		SetText(Components.Label_Own_Bunker, countText);
	}

	/// <summary>
	/// Returns true only when the squadron is below its max level, data for the next level exists,
	/// the inventory holds enough of that level's upgrade item, and the squadron is not repairing.
	/// For example, if the next level needs 10 items and 8 are held, it returns false.
	/// </summary>
	public bool IsUpgradeSquadron(Squadron squadronInfo)
	{
		if (squadronInfo == null)
		{
			return false;
		}
		bool result = true;
		int iAircraftKind = squadronInfo.m_iAircraftKind;
		int aircraftMaxLevel = Datas.AircraftInfo.GetAircraftMaxLevel(iAircraftKind);
		if (aircraftMaxLevel <= squadronInfo.m_sSquadronLevel)
		{
			return false;
		}
		// The requirement is read from the next level's data, cast to short for the lookup.
		int sSquadronLevel = squadronInfo.m_sSquadronLevel + 1;
		Datas.AircraftInfoData aircraftInfoData = Datas.AircraftInfo.Find(iAircraftKind, (short)sSquadronLevel);
		if (aircraftInfoData == null)
		{
			return false;
		}
		int itemKindNum = NrTSingleton<Inventory>.Instance.GetItemKindNum(aircraftInfoData.UpgradeItemKind);
		int upgradeItemCount = aircraftInfoData.UpgradeItemCount;
		if (itemKindNum < upgradeItemCount)
		{
			return false;
		}
		result = ((squadronInfo.IsSquadronRepairing()) ? false : true);
		return result;
	}

	public bool IsWorkInfo_Repair()
	{
		// Reports only whether a work info exists for this command type.
		PROTOCOL.COMMON.WORK_INFO workInfoFromCommandType = NrTSingleton<Territory>.Instance.GetWorkInfoFromCommandType(50);
		if (workInfoFromCommandType == null)
		{
			return false;
		}
		return true;
	}

	public void Update_HangarSquadronInfo(long SquadronID)
	{
		// IDs of zero or less are ignored.
		if (SquadronID <= 0)
		{
			return;
		}
		UpdateGridItemInfo(SquadronID);
	}

	/// <summary>
	/// Scans linearly, skips null entries and non-positive IDs, and returns 0 when the ID is not
	/// found.
	/// </summary>
	public int FindSelectSqudronLevel(long SquadronID)
	{
		foreach (KeyValuePair<long, Squadron> squadronPair in NrTSingleton<User>.Instance.m_DicSquadron)
		{
			Squadron squadron = squadronPair.Value;
			if (squadron == null || squadron.m_lSquadronID <= 0)
			{
				continue;
			}
			if (squadron.m_lSquadronID == SquadronID)
			{
				return squadron.m_sSquadronLevel;
			}
		}
		return 0;
	}

	private void OnClick_ResourceFood()
	{
		// Each resource button opens the purchase dialog for its own resource.
		PurchaseResourceDlg.OpenFood();
	}

	private void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron();
	}

	private void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil();
	}

	private void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	private void OnClick_GoldBox()
	{
	}

	private void MoveToBunker()
	{
		// The form is looked up by name, so nothing happens if it is not found. It is opened first
		// and then switched to the squadron tab.
		UnderBunkerDlg bunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg");
		if (bunkerDlg != null)
		{
			bunkerDlg.Open();
			bunkerDlg.SetTabButton(UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON);
		}
	}

	/// <summary>
	/// Starts at row 0, then scans from the last row upward and jumps to the first upgradeable
	/// squadron it meets. If none is found, the view stays at row 0.
	/// </summary>
	private void FocusToUpgradeableSquadron()
	{
		_GridSquadron.JumpOnTarget(0, true);
		for (int rowIndex = _GridSquadron._dataManager._TotalDataList.Count - 1; rowIndex >= 0; rowIndex--)
		{
			GridItem_HangarSquadronInfo gridItem_HangarSquadronInfo = _GridSquadron._dataManager._TotalDataList[rowIndex] as GridItem_HangarSquadronInfo;
			if (gridItem_HangarSquadronInfo == null)
			{
				continue;
			}
			// Empty and locked rows have no SquadronData and are passed over.
			if (gridItem_HangarSquadronInfo.SquadronData == null)
			{
				continue;
			}
			if (IsUpgradeSquadron(gridItem_HangarSquadronInfo.HasSquadronInfo))
			{
				_GridSquadron.JumpOnTarget(rowIndex, true);
				break;
			}
		}
	}

	public override ScrollGrid.InfinityGrid GetInfinityGrid()
	{
		return _GridSquadron;
	}

	/// <summary>
	/// Returns the index of the first row whose aircraft data Kind matches, paired with -1. Returns
	/// (-1, -1) when the grid is null or no row matches.
	/// </summary>
	public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(ScrollGrid.InfinityGrid infinityGrid, int itemKind)
	{
		if (infinityGrid == null)
		{
			return new KeyValuePair<int, int>(-1, -1);
		}
		for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; i++)
		{
			GridItem_HangarSquadronInfo gridItem_HangarSquadronInfo = infinityGrid._dataManager._TotalDataList[i] as GridItem_HangarSquadronInfo;
			if (gridItem_HangarSquadronInfo == null)
			{
				continue;
			}
			if (gridItem_HangarSquadronInfo.SquadronData == null)
			{
				continue;
			}
			if (gridItem_HangarSquadronInfo.SquadronData.Kind == itemKind)
			{
				return new KeyValuePair<int, int>(i, -1);
			}
		}
		return new KeyValuePair<int, int>(-1, -1);
	}

	public void UpdateGridItemInfo(long lSquadronID)
	{
		Squadron squadron = NrTSingleton<User>.Instance.GetSquadron(lSquadronID);
		if (squadron == null)
		{
			return;
		}
		// Only the row objects the grid currently holds are visited.
		foreach (RollingObject rollingObject in _GridSquadron._rollingObjManager.RollingObjList)
		{
			GridItem_HangarSquadronList squadronRow = rollingObject._obj.GetComponent<GridItem_HangarSquadronList>();
			// Rows with a different aircraft kind are skipped. Rows with the same kind but another
			// ID are still redrawn without any data change.
			if (!(squadronRow != null) || squadronRow.GetInfo == null || squadronRow.GetInfo.HasSquadronInfo == null || squadron.m_iAircraftKind != squadronRow.GetInfo.HasSquadronInfo.m_iAircraftKind)
			{
				continue;
			}
			if (squadronRow.GetInfo.HasSquadronInfo.m_lSquadronID == lSquadronID)
			{
				// Replaces the row's squadron with the one User returns now, recomputing its
				// aircraft data and max-level flag before UpdateItem redraws the row.
				Squadron freshSquadron = NrTSingleton<User>.Instance.GetSquadron(lSquadronID);
				if (freshSquadron != null)
				{
					squadronRow.GetInfo.HasSquadronInfo = freshSquadron;
					squadronRow.GetInfo.SquadronData = Datas.AircraftInfo.Find(freshSquadron.m_iAircraftKind, freshSquadron.m_sSquadronLevel);
					int sSquadronLevel = freshSquadron.m_sSquadronLevel;
					int aircraftMaxLevel = Datas.AircraftInfo.GetAircraftMaxLevel(freshSquadron.m_iAircraftKind);
					squadronRow.GetInfo.m_bMaxLevel = ((aircraftMaxLevel == sSquadronLevel) ? true : false);
				}
			}
			squadronRow.UpdateItem();
		}
	}
}
