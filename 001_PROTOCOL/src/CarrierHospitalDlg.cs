/*
 * Drives a dialog that lists the wounded units held in the current carrier's hospital and works
 * out the food, iron, oil, silver, time and gold needed to cure them. It sends a cure request to
 * the server, paid either with resources or at once with gold. UpdateGridItem is the main refresh
 * path: it loads the carrier's hospital and any running work of type 47, fills the grid through
 * AddItem, recomputes totals with Calc_ChangeResource, then sets button and notice states. The
 * fields m_requiredResource and costGold are shared by both cost calculations and both send
 * handlers, so the calculation that ran last decides what a request carries. Resource changes
 * reported by the user object while the component is enabled run Calc_ChangeResource again.
 */
using ValtaNix;
using UnityEngine;
using System.Collections.Generic;
using DEFINE;
using System;
using GameLogic;


/// <summary>
/// SetGray_Care and SetGray_ImmeCare restore colours cached in BindUIControls, and SetRepairNotice
/// uses the notice objects cached there, so BindUIControls must have run before any of them.
/// </summary>
public class CarrierHospitalDlg : UIForm
{
	//오버라이드 컴포넌트들
	public enum Components
	{
		Grid_Watchlist,
		Label_All,
		Label_Food,
		Label_Iron,
		Label_Silver,
		Label_Oil,
		Label_Alarm,
		Label_Time,
		Label_Food_1,
		Label_Iron_1,
		Label_Silver_1,
		Label_Oil_1,
		Button_ImmCare,
		Label_ImmCare,
		Sprite_Gold,
		Label_GoldNum,
		Button_Care,
		Label_Care,
		Label_Wounded,
		Button_Return,
		Button_ResourceFood,
		Button_ResourceIron,
		Button_ResourceOil,
		Button_ResourceSilver,
		Button_Gold,
		Info,
		Tab,
		Btn_Ship,
		Notice_Ship,
		Btn_Squadron,
		Notice_Squadron,
		Army_On,
		Army_Off,
		Notice_Army,
		ScrollView_Watchlist,
		Label_buildingTime,
	}

	/// <summary>
	/// Infinity-scrolling grid of wounded-unit rows; its data list holds
	/// GridItem_CarrierHospitalUnitInfo entries and its rolling objects carry the visible
	/// GridItem_CarrierHospitalUnit components.
	/// </summary>
	ScrollGrid.InfinityGrid _GridCrew = null;

	/// <summary>
	/// Reused row buffer; AddItem clears and refills it on every refresh before inserting it into
	/// the grid.
	/// </summary>
	List<object> listGridItem = new List<object>();
	/// <summary>
	/// Gold needed for an immediate cure, rewritten by CalcAll_CureUnitResource and by
	/// Calc_ChangeResource; OnClick_Imm compares it with the user's gold.
	/// </summary>
	long costGold = 0;

	public static string strHospitalOpen = null;
	/// <summary>
	/// Set in UpdateGridItem; both cost calculations and SetRepairNotice dereference it, so they
	/// need UpdateGridItem to have run with a carrier found.
	/// </summary>
	private Hospital hospital = null;

	private TopResourceBar _topAssetBar = null;
	/// <summary>
	/// Running work of type 47 for the carrier, refreshed in UpdateGridItem; while it is non-null
	/// the grid shows a single in-progress row and both cure buttons are grayed.
	/// </summary>
	public PROTOCOL.COMMON.WORK_INFO _work_info = null;

	private GameObject _NoticeShip = null;
	private GameObject _NoticeSquadron = null;
	private GameObject _NoticeArmy = null;

	/// <summary>
	/// Only read in this class; it chooses between departure-repair data and on-carrier data for
	/// the notices, the repair lists and close handling.
	/// </summary>
	public BaseGridDlg.RepairSide _curRepairSide;

	/// <summary>
	/// Original label colours, captured before any graying so the SetGray methods can put them
	/// back.
	/// </summary>
	private Color _goldColor;
	private Color _timeColor;
	private Color _generalColor;

	/// <summary>
	/// Accumulated cure cost in resources and seconds; shown on the labels and sent in both cure
	/// requests.
	/// </summary>
	private BuffAssistant.RequireToProduce m_requiredResource = new BuffAssistant.RequireToProduce();

	public override void Init()
	{
		base.Init();

		_GridCrew = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Watchlist);
		// The grid clones this template, so the row component is added once here and the template
		// itself stays hidden.
		GameObject gridItem = _GridCrew._serializeInfo.item;
		gridItem.AddComponent<GridItem_CarrierHospitalUnit>();
		gridItem.SetActive(false);

		List<object> priceItemGrid = new List<object>();
		_GridCrew.Init(priceItemGrid, gridItem);

		// Reuses a TopResourceBar already on this object rather than adding a second one.
		_topAssetBar = gameObject.GetComponent<TopResourceBar>();
		if (_topAssetBar == null)
			_topAssetBar = gameObject.AddComponent<TopResourceBar>();

		_topAssetBar.Init(gameObject);
		// Records the baseline position that AdjustGridHeight offsets from; it needs _GridCrew,
		// which was fetched just above.
		InitOrgGridCellHeight();
		SetActive(Components.Tab, true);
		SetActive(Components.Info, false);

		GetControl<UILabel>(Components.Label_buildingTime).gameObject.SetActive(false);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_generalColor = GetControl<UILabel>(Components.Label_Care).color;
		_goldColor = GetControl<UILabel>(Components.Label_GoldNum).color;
		_timeColor = GetControl<UILabel>(Components.Label_Time).color;
        _NoticeShip = GetGameObject(Components.Notice_Ship);
        _NoticeSquadron = GetGameObject(Components.Notice_Squadron);
        _NoticeArmy = GetGameObject(Components.Notice_Army);

       
    }



	public override void BindUIEvents()
	{
		base.BindUIEvents();

		// Button_Care sends a resource-paid cure, Button_ImmCare a gold-paid one.
		BindEvent<UIButton>(Components.Button_Care, HospitalCureProcess);
		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
		BindEvent<UIButton>(Components.Button_ImmCare, OnClick_Imm);

		BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
		BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
		BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
		BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
		BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);

		BindEvent<UIButton>(Components.Btn_Ship, this.OnClick_Ship);
		BindEvent<UIButton>(Components.Btn_Squadron, this.OnClick_Squadron);
	}

	public override void Open()
	{
		base.Open();

		// Hidden here; AddItem and UpdateGridItem decide afterwards whether the no-injured message
		// shows.
		GetControl<UILabel>(Components.Label_Alarm).gameObject.SetActive(false);

		SetText(Components.Label_Care, NTextManager.Instance.GetText("UI_RAMPART_REPAIR_BUTTON"));
		SetText(Components.Label_ImmCare, NTextManager.Instance.GetText("UI_RAMPART_REPAIR_BUTTON_BY_CASH"));

		_topAssetBar.UpdateResource();
		UpdateGridItem();

		NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce(33);

		SelectTabActive();
	}

	public void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		CloseUI();
	}

	public void CloseUI()
	{
		// Cancels any Invoke pending under that method name on this behaviour before closing.
		CancelInvoke("Update_TimeProgress");
		Close();
	}

	Vector3 _OrgGridPos = Vector3.zero;

	/// <summary>
	/// Stores the local position of the scroll panel's parent, the grid's grandparent; does nothing
	/// if the grid was not found.
	/// </summary>
	void InitOrgGridCellHeight()
	{
		if (_GridCrew == null)
			return;

		var scrollPanel = _GridCrew.transform.parent.gameObject;
		_OrgGridPos = scrollPanel.transform.parent.localPosition;
	}

	/// <summary>
	/// Moves that same parent to baseline y plus h and keeps its current x and z. An h of 0
	/// restores the saved y; for example, baseline y 120 with h -40 gives y 80.
	/// </summary>
	public void AdjustGridHeight(float h = 0)
	{
		if (_GridCrew == null)
			return;

		Vector3 pos = Vector3.zero;

		var scrollPanel = _GridCrew.transform.parent.gameObject;
		pos = scrollPanel.transform.parent.localPosition;
		pos.y = _OrgGridPos.y + h;

		scrollPanel.transform.parent.localPosition = pos;
	}

	public override void Close()
	{
		base.Close();	
	}

	public override void Close_End()
	{
		base.Close_End();

		// Empties every grid row once closing ends, so the next UpdateGridItem starts from an
		// empty list.
		_GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);

		switch (_curRepairSide)
        {
			case BaseGridDlg.RepairSide.CARRIER_DEPARTURE_REPAIR:
				NrTSingleton<DepartureRepairData>.Instance.Close();
				break;
		}
	}

	void CheckTreatment()
	{
		CalcAll_CureUnitResource();
	}

	/// <summary>
	/// Requests an immediate, gold-paid cure. Each rejection plays the click sound and shows a
	/// message: a running type 47 work, no row with a positive kind and action count, or costGold
	/// above the user's gold. Resources are not checked here, unlike in HospitalCureProcess.
	/// </summary>
	void OnClick_Imm()
	{
		System.Action nullAction = () => {

			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			return;
		};

		var checkWork = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(NrTSingleton<User>.Instance.CARRIERID, 47); // 일하는 ID를 가져온다. 
		if (checkWork != null)
		{
			nullAction();

			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			dlg.Set(NTextManager.Instance.GetText("ERROR_HOSPITAL_NOT_COMPLETE_CURE"), "Round_Alarm");

			return;
		}

		List<int> tempUnitKindList = new List<int>();
		List<int> tempUnitCountList = new List<int>();
		for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; i++)
		{
			GridItem_CarrierHospitalUnitInfo repairData = _GridCrew._dataManager._TotalDataList[i] as GridItem_CarrierHospitalUnitInfo;
			if (repairData == null)
				continue;

			// The in-progress row built by AddItem has kind 0, so it is never sent, and rows with
			// no chosen count are skipped.
			if (repairData.crewKind <= 0 || repairData.actionCount <= 0)
			{
				continue;
			}

			// The two lists stay index-aligned: count entry i belongs to kind entry i.
			tempUnitKindList.Add(repairData.crewKind);
			tempUnitCountList.Add(repairData.actionCount);
		}

		if (tempUnitKindList.Count == 0)
		{
			nullAction();
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CARRIER_NO_MORE_REPAIR"));
			return;
		}

		if (costGold > NrTSingleton<User>.Instance.Gold)
        {
			nullAction();
			PublicUIMethod.WarningEnoughGold();
			return;
		}

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_build_19", AudioManager.ePlayType.FORCE);
		// The message body is built in a lambda handed to SendBytes; it captures the two lists and
		// reads m_requiredResource and the user's five balances when the lambda is invoked.
		System.Func<object> action = () =>
		{
			FlatBuffers.FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;

			// This request passes the sbyte flag as true, where HospitalCureProcess passes false;
			// the trailing ASSET holds the user's current food, iron, oil, silver and gold.
			FlatBuffers.VectorOffset unitKind = PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_REQ.CreateUnitKindVector(fbb, tempUnitKindList.ToArray());
			FlatBuffers.VectorOffset unitCount = PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_REQ.CreateUnitCountVector(fbb, tempUnitCountList.ToArray());

			// Send Patinet Cure Packet
			return PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_REQ.CreateGS_WORK_CARRIER_HOSPITAL_SET_REQ(fbb, NrTSingleton<User>.Instance.CARRIERID
				, m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver, 0, System.Convert.ToSByte(true), unitKind, unitCount,
				PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron,
								NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
		};

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_CARRIER_HOSPITAL_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_CARRIER_HOSPITAL_SET_REQ, action, true);
	}

	/// <summary>
	/// Fails as soon as any of the four amounts exceeds the user's stock; equal amounts pass.
	/// </summary>
	bool CheckMyResource(long food, long iron, long oil, long silver)
	{
		if (NrTSingleton<User>.Instance.Food < food || NrTSingleton<User>.Instance.Oil < oil ||
				NrTSingleton<User>.Instance.Iron < iron || NrTSingleton<User>.Instance.Silver < silver)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// For each unit kind, finds how many wounded units the user can afford, marks each grid row
	/// with that fraction, and totals the cost into m_requiredResource and costGold. Returns
	/// without changing anything when the user holds none of the four resources, so earlier totals
	/// remain. Each kind is tested against the user's whole stock separately; the summed total is
	/// not tested here.
	/// </summary>
	void CalcAll_CureUnitResource()
	{
		if (NrTSingleton<User>.Instance.Food == 0 && NrTSingleton<User>.Instance.Oil == 0 && NrTSingleton<User>.Instance.Iron == 0 && NrTSingleton<User>.Instance.Silver == 0)
		{
			return;
		}

		m_requiredResource.Clear();
		var tempData = new BuffAssistant.RequireToProduce();

		List<UnitHospital> origHospitalUnit = new List<UnitHospital>();
		List<UnitHospital> cureHospitalUnit = new List<UnitHospital>();
		for (int i = 0; i < hospital.m_vHospitalUnit.Count; i++)
		{
			if (hospital.m_vHospitalUnit[i] == null)
				continue;

			origHospitalUnit.Add(hospital.m_vHospitalUnit[i]);
		}
		// Sorted by unit kind, highest first, the same order AddItem uses for the rows.
		origHospitalUnit.Sort((UnitHospital a, UnitHospital b) => b.GetUnitKind().CompareTo(a.GetUnitKind()));

		m_requiredResource.Clear();
		costGold = 0;

		// The constant is scaled by 0.0001, so a stored 10000 gives a rate of 1.0 and 5000 halves
		// each unit's build cost.
		double rate = Datas.ConstInfo.HospitalResourceRatePerCure * 0.0001;
		for (int i = 0; i < origHospitalUnit.Count; i++)
		{
			if (origHospitalUnit[i] == null)
				continue;

			var unitKind = origHospitalUnit[i].GetUnitKind();
			var unitCount = origHospitalUnit[i].GetUnitCount();
			if (unitCount <= 0)
				continue;

			Datas.ArmyInfoData info = Datas.ArmyInfo.Find(unitKind);
			if (info == null)
				continue;

			var BuildFood = info.BuildFood * rate;
			var BuildIron = info.BuildIron * rate;
			var BuildOil = info.BuildOil * rate;
			var BuildSilver = info.BuildSilver * rate;

			// Grows the count one unit at a time and applies the trade-city adjustment to each
			// trial cost until the user can no longer pay. Example: 3 wounded, affordable up to 2:
			// the check fails at loop 3 and loop drops to 2; if even one unit fails, loop becomes
			// 0.
			int loop = 1;
			for (; loop <= unitCount; loop++)
			{
				tempData.Clear();
				tempData.food = BuildFood * loop;
				tempData.oil = BuildOil * loop;
				tempData.iron = BuildIron * loop;
				tempData.silver = BuildSilver * loop;
				NrTSingleton<User>.Instance.CalcHospitalCureByTradeCityOccupation(ref tempData);

				if (!CheckMyResource(tempData.Food, tempData.Iron, tempData.Oil, tempData.Silver))
				{
					loop -= 1;
					break;
				}
			}

			// Without a failure the for loop exits at unitCount plus 1, so this clamps it back:
			// all 3 of 3 affordable ends at 4 and becomes 3.
			if (loop > unitCount)
				loop = unitCount;

			// These sums use the unadjusted cost; the trade-city adjustment is applied once to the
			// whole total after the loop. Cure time is not scaled by the rate.
			m_requiredResource.food += BuildFood * loop;
			m_requiredResource.iron += BuildIron * loop;
			m_requiredResource.oil += BuildOil * loop;
			m_requiredResource.silver += BuildSilver * loop;
			m_requiredResource.timeSec += info.CureTime * loop;

			// Kinds with no affordable unit get no entry, so their row's fraction stays 0 in
			// UpdateGridHospitalUnit.
			if (loop > 0)
			{
				var itemInfo = new UnitHospital();
				itemInfo.SetUnitHospital(unitKind, unitCount, loop);
				cureHospitalUnit.Add(itemInfo);
			}
		}

		NrTSingleton<User>.Instance.CalcHospitalCureByTradeCityOccupation(ref m_requiredResource);
		costGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(m_requiredResource);

		// When no kind is affordable, rows keep their previous fractions and the wounded label is
		// not refreshed here.
		if (cureHospitalUnit.Count > 0)
			UpdateGridHospitalUnit(cureHospitalUnit);

		// Shows held/needed per resource; on the UpdateGridItem path Calc_ChangeResource later
		// overwrites these labels with the needed amount alone.
		SetText(Components.Label_Food_1, $"{PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food)}/{PublicUIMethod.GetUnitizedString(m_requiredResource.Food)}");
		SetText(Components.Label_Iron_1, $"{PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron)}/{PublicUIMethod.GetUnitizedString(m_requiredResource.Iron)}");
		SetText(Components.Label_Oil_1, $"{PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil)}/{PublicUIMethod.GetUnitizedString(m_requiredResource.Oil)}");
		SetText(Components.Label_Silver_1, $"{PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver)}/{PublicUIMethod.GetUnitizedString(m_requiredResource.Silver)}");
	}

	/// <summary>
	/// Resets every row's value to 0, then gives each row whose crewKind matches a cure entry the
	/// fraction cured/total. For example, 2 of 3 gives about 0.667; only the first matching row is
	/// set.
	/// </summary>
	void UpdateGridHospitalUnit(List<UnitHospital> cureHospitalUnit)
	{
		for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; i++)
		{
			GridItem_CarrierHospitalUnitInfo rampartRepairData = _GridCrew._dataManager._TotalDataList[i] as GridItem_CarrierHospitalUnitInfo;
			if (rampartRepairData != null)
				rampartRepairData.value = 0.0f;
		}

		for (int i = 0; i < cureHospitalUnit.Count; i++)
		{
			if (cureHospitalUnit[i] == null)
				continue;

			for (int j = 0; j < _GridCrew._dataManager._TotalDataList.Count; j++)
			{
				GridItem_CarrierHospitalUnitInfo rampartRepairData = _GridCrew._dataManager._TotalDataList[j] as GridItem_CarrierHospitalUnitInfo;
				if (rampartRepairData.crewKind == cureHospitalUnit[i].GetUnitKind())
				{
					float value = cureHospitalUnit[i].GetUnitCureCount();
					float max = cureHospitalUnit[i].GetUnitCount();
					rampartRepairData.value = (float)value / max;
					break;
				}
			}
		}

		// Sums only rows that currently have a rolling object, after StartInfo refreshes each one;
		// the maximum shown is the hospital's total unit count.
		int totalUnitCount = 0;
		for (int i = 0; i < _GridCrew._rollingObjManager.RollingObjList.Count; i++)
		{
			if (_GridCrew._rollingObjManager.RollingObjList[i] == null)
				continue;

			var crewItem = _GridCrew._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_CarrierHospitalUnit>();
			if (crewItem == null)
				continue;
			crewItem.StartInfo();
			totalUnitCount += crewItem.GetCurUnitCount();
		}

		string format = NTextManager.Instance.GetText("UI_GARAGE_CURRENT_BROKEN_ARMY_COUNT_FORMAT");
		string curCountStr = PublicUIMethod.ThousandSeparateString(totalUnitCount);
		string maxCountStr = PublicUIMethod.ThousandSeparateString(hospital.GetUnitTotalCount());
		SetText(Components.Label_Wounded, string.Format(format, curCountStr, maxCountStr));
	}

	/// <summary>
	/// Rebuilds m_requiredResource and costGold from the counts currently held by the grid rows,
	/// then updates the cost, time and wounded labels and both buttons. It runs from UpdateGridItem
	/// and on every resource change, so its totals are what the cure requests send.
	/// </summary>
	public void Calc_ChangeResource()
	{
		costGold = 0;
		m_requiredResource.Clear();

		int totalUnitCount = 0;
		for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; i++)
		{
			GridItem_CarrierHospitalUnitInfo carrierPrison = _GridCrew._dataManager._TotalDataList[i] as GridItem_CarrierHospitalUnitInfo;
			if (carrierPrison == null)
				continue;

			int count = 0;
			// An in-progress row adds its count to the wounded total but no cost.
			if (carrierPrison.repairing == true)
			{ 
				count = carrierPrison.crewCount;
				if (count <= 0)
					continue;
			}
			else
            {
				count = carrierPrison.GetCurUnitCount();
				if (count <= 0)
					continue;

				Datas.ArmyInfoData info = Datas.ArmyInfo.Find(carrierPrison.crewKind);
				if (info == null)
					continue;

				m_requiredResource.food += info.BuildFood * count;
				m_requiredResource.iron += info.BuildIron * count;
				m_requiredResource.oil += info.BuildOil * count;
				m_requiredResource.silver += info.BuildSilver * count;
				m_requiredResource.timeSec += info.CureTime * count;
			}				

			totalUnitCount += count;
		}

		// Here the rate is applied once to the summed resources, not per unit; time stays
		// unscaled. Example: build food 100, 4 units and rate 0.5 give 200 before the trade-city
		// adjustment.
		double rate = Datas.ConstInfo.HospitalResourceRatePerCure * 0.0001;
		m_requiredResource.food *= rate;
		m_requiredResource.iron *= rate;
		m_requiredResource.oil *= rate;
		m_requiredResource.silver *= rate;
		NrTSingleton<User>.Instance.CalcHospitalCureByTradeCityOccupation(ref m_requiredResource);
		costGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(m_requiredResource);

		string format = NTextManager.Instance.GetText("UI_GARAGE_CURRENT_BROKEN_ARMY_COUNT_FORMAT");
		string curCountStr = PublicUIMethod.ThousandSeparateString(totalUnitCount); 
		string maxCountStr = PublicUIMethod.ThousandSeparateString(hospital.GetUnitTotalCount());

		SetText(Components.Label_Wounded, string.Format(format, curCountStr, maxCountStr));

		// Immediate cure is grayed when there is no gold cost or the user has too little gold.
		if (costGold <= 0 || costGold > NrTSingleton<User>.Instance.Gold)
			SetGray_ImmeCare(true);
		else
			SetGray_ImmeCare(false);

		// Appends the speed-buff text for id 1070 after the cure time, which TimeSpan prints as
		// hh:mm:ss; 300 seconds shows 00:05:00.
		var strBuff = PublicUIMethod.GetSpeedBuffString(1070, new GameLogic.BuffEx.BuffCondition());
		GetControl<UILabel>(Components.Label_GoldNum).text = string.Format("{0}", costGold);
		SetText(Components.Label_Time, $"{TimeSpan.FromSeconds(m_requiredResource.TimeSec)}{strBuff}");

		var result = eRESULT.SUCCESS;

		// Amounts above the user's stock are wrapped in [FF6A4C]...[-] colour tags. result ends as
		// the last shortage checked, but any shortage grays the Care button.
		if (m_requiredResource.Food <= NrTSingleton<User>.Instance.Food) SetText(Components.Label_Food_1, $"{PublicUIMethod.GetUnitizedString(m_requiredResource.Food)}");
		else
		{
			SetText(Components.Label_Food_1, $"[FF6A4C]{PublicUIMethod.GetUnitizedString(m_requiredResource.Food)}[-]");
			result = eRESULT.INSUFFICIENT_RESOURCE_FOOD;
		}
		if (m_requiredResource.Iron <= NrTSingleton<User>.Instance.Iron) SetText(Components.Label_Iron_1, $"{PublicUIMethod.GetUnitizedString(m_requiredResource.Iron)}");
		else
		{
			SetText(Components.Label_Iron_1, $"[FF6A4C]{PublicUIMethod.GetUnitizedString(m_requiredResource.Iron)}[-]");
			result = eRESULT.INSUFFICIENT_RESOURCE_IRON;
		}
		if (m_requiredResource.Oil <= NrTSingleton<User>.Instance.Oil) SetText(Components.Label_Oil_1, $"{PublicUIMethod.GetUnitizedString(m_requiredResource.Oil)}");
		else
		{
			SetText(Components.Label_Oil_1, $"[FF6A4C]{PublicUIMethod.GetUnitizedString(m_requiredResource.Oil)}[-]");
			result = eRESULT.INSUFFICIENT_RESOURCE_OIL;
		}
		if (m_requiredResource.Silver <= NrTSingleton<User>.Instance.Silver) SetText(Components.Label_Silver_1, $"{PublicUIMethod.GetUnitizedString(m_requiredResource.Silver)}");
		else
		{
			SetText(Components.Label_Silver_1, $"[FF6A4C]{PublicUIMethod.GetUnitizedString(m_requiredResource.Silver)}[-]");
			result = eRESULT.INSUFFICIENT_RESOURCE_SILVER;
		}

		if (costGold <= 0)
		{
			result = eRESULT.INVALID_TYPE; // all repair is done
		}

		if (result != eRESULT.SUCCESS)
		{
			SetGray_Care(true);
		}
		else
		{
			SetGray_Care(false);
		}
	}
	
	/// <summary>
	/// Sends a resource-paid cure for rows with a chosen count. Unlike OnClick_Imm it checks the
	/// four resources through CheckUserResource, which shows its own popup, and does not compare
	/// gold.
	/// </summary>
	public void HospitalCureProcess()
	{
		System.Action nullAction = () => {

			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			return;
		};

		var checkWork = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(NrTSingleton<User>.Instance.CARRIERID, 47); // 일하는 ID를 가져온다. 
		if (checkWork != null)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			dlg.Set(NTextManager.Instance.GetText("ERROR_HOSPITAL_NOT_COMPLETE_CURE"), "Round_Alarm");
			nullAction();
			return;
		}
		if (CheckUserResource() == false)
		{
			nullAction();
			return;
		}

		List<int> tempUnitKindList = new List<int>();
		List<int> tempUnitCountList = new List<int>();
		for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; i++)
		{
			GridItem_CarrierHospitalUnitInfo repairData = _GridCrew._dataManager._TotalDataList[i] as GridItem_CarrierHospitalUnitInfo;
			if (repairData == null)
				continue;

			if (repairData.crewKind <= 0 || repairData.actionCount <= 0)
			{
				continue;
			}

			tempUnitKindList.Add(repairData.crewKind);
			tempUnitCountList.Add(repairData.actionCount);
		}

		if (tempUnitKindList.Count == 0)
		{
			nullAction();
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CARRIER_NO_MORE_REPAIR"));
			return;
		}

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_build_19", AudioManager.ePlayType.FORCE);
		// Same deferred builder as in OnClick_Imm, but with the sbyte flag false.
		System.Func<object> action = () =>
		{
			FlatBuffers.FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;

			FlatBuffers.VectorOffset unitKind = PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_REQ.CreateUnitKindVector(fbb, tempUnitKindList.ToArray());
			FlatBuffers.VectorOffset unitCount = PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_REQ.CreateUnitCountVector(fbb, tempUnitCountList.ToArray());

			// Send Patinet Cure Packet
			return PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_REQ.CreateGS_WORK_CARRIER_HOSPITAL_SET_REQ(fbb, NrTSingleton<User>.Instance.CARRIERID
				, m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver, 0, System.Convert.ToSByte(false), unitKind, unitCount,
				PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron,
								NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
		};

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_CARRIER_HOSPITAL_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_CARRIER_HOSPITAL_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_CARRIER_HOSPITAL_SET_REQ, action, true);
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}

    /// <summary>
    /// Full refresh; skipped while the form is not visible, and it closes the dialog when the
    /// current carrier cannot be found.
    /// </summary>
    public void UpdateGridItem()
	{
		if (Visible == false)
			return;				

		// Clears old rows first, because AddItem inserts at index 0 and would otherwise add to the
		// previous data.
		_GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);

        Carrier CarrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
		if (CarrierInfo == null)
		{
			CloseUI();
			return;
		}

		hospital = CarrierInfo.carrierHospital;
		_work_info = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(NrTSingleton<User>.Instance.CARRIERID, 47); // 일하는 ID를 가져온다. 

		// Order matters: AddItem needs hospital and _work_info set, and Calc_ChangeResource must
		// follow it because it reads the new rows and overwrites the totals AddItem's check
		// produced.
		AddItem();
		Calc_ChangeResource();

		// With no rows, show the no-injured message and gray both buttons, overriding the states
		// set by Calc_ChangeResource.
		if (_GridCrew._dataManager._TotalDataCount <= 0)
		{
			SetAlarm(true);
			SetGray_Care(true);
			SetGray_ImmeCare(true);
		}

		// A running cure disables both buttons whatever the cost.
		if (_work_info != null)
        {
			SetGray_Care(true);
			SetGray_ImmeCare(true);
		}

		SetRepairNotice();
	}

	/// <summary>
	/// Marks the army tab as selected and closes the repair dialog if it is visible.
	/// </summary>
	private void SelectTabActive()
	{
		SetActive(Components.Army_On, true);
		SetActive(Components.Army_Off, false);

		RepairDlg dlg = UIFormManager.Instance.FindUIForm<RepairDlg>(string.Empty);
		if(null != dlg && dlg.Visible)
			dlg.Close();
	}

	/// <summary>
	/// Ship and squadron badges come from departure-repair data or from the user's on-carrier
	/// counts, depending on _curRepairSide. The army badge starts hidden and shows only when the
	/// carrier exists, no cure is running and the hospital holds units.
	/// </summary>
	public void SetRepairNotice()
    {
		if ( _curRepairSide == BaseGridDlg.RepairSide.CARRIER_DEPARTURE_REPAIR)
		{
			_NoticeShip.SetActive(NrTSingleton<DepartureRepairData>.Instance.GetShipDepartureRepairCnt() > 0);
			_NoticeSquadron.SetActive(NrTSingleton<DepartureRepairData>.Instance.GetSquadronDepartureRepairCnt() > 0);
		}
		else
        {
			_NoticeShip.SetActive(NrTSingleton<User>.Instance.GetCarrierShipRepairCount() > 0);
			_NoticeSquadron.SetActive(NrTSingleton<User>.Instance.GetSquadronRepairCount(Squadron.eSquadronRepairType.eTypeCarrier) > 0);
		}	

		_NoticeArmy.SetActive(false);

		Carrier CarrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
		if (CarrierInfo != null)
		{
			if(_work_info == null)
				_NoticeArmy.SetActive(hospital.GetUnitTotalCount() > 0);
		}
	}

	/// <summary>
	/// Opens the repair dialog on the ship list for the same side as this dialog; nothing happens
	/// if that form is not found.
	/// </summary>
	public void OnClick_Ship()
	{
		RepairDlg dlg = UIFormManager.Instance.GetUIForm<RepairDlg>();
		if (dlg != null)
		{
			dlg.Open();

			if (_curRepairSide == BaseGridDlg.RepairSide.CARRIER_DEPARTURE_REPAIR)
				dlg.OpenRepairList(BaseGridDlg.ShowState.CARRIER_DEPARTURE_SHIP);
			else
				dlg.OpenRepairList(BaseGridDlg.ShowState.ON_CARRIER_SHIP);
		}
	}

	/// <summary>
	/// Same as OnClick_Ship, but opens the squadron list.
	/// </summary>
	public void OnClick_Squadron()
	{
		RepairDlg dlg = UIFormManager.Instance.GetUIForm<RepairDlg>();
		if (dlg != null)
		{
			dlg.Open();

			if (_curRepairSide == BaseGridDlg.RepairSide.CARRIER_DEPARTURE_REPAIR)
				dlg.OpenRepairList(BaseGridDlg.ShowState.CARRIER_DEPARTURE_SQUADRON);
			else
				dlg.OpenRepairList(BaseGridDlg.ShowState.ON_CARRIER_SQUADRON);
		}
	}

	public override void Show()
	{
		base.Show();
	}

	/// <summary>
	/// Builds the rows. While a cure is running there is one row with kind 0, the army label and
	/// the work's count, flagged repairing; if that count is 0, no rows are added. Otherwise there
	/// is one row per hospital unit with a positive count and known army data, highest kind first,
	/// indexed from 0.
	/// </summary>
	void AddItem()
	{
		SetAlarm(false);

		int crewIndex = 0;

		List<UnitHospital> vUnitHospital = new List<UnitHospital>();

		GridItem_CarrierHospitalUnitInfo itemInfo = null;

		listGridItem.Clear();
		if (_work_info != null)
		{
			var tempCount = _work_info.COUNT;
			if (tempCount > 0)
			{
				var UnitKindKey = 0;
				string unitName = NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ARMY");
				itemInfo = new GridItem_CarrierHospitalUnitInfo(unitName, UnitKindKey, NrTSingleton<User>.Instance.CARRIERID);
				itemInfo.crewCount = tempCount;
				itemInfo.crewIndex = crewIndex;
				itemInfo.repairing = true;
				listGridItem.Add(itemInfo);
			}
		}
		else
        {

			for (int i = 0; i < hospital.m_vHospitalUnit.Count; i++)
				vUnitHospital.Add(hospital.m_vHospitalUnit[i]);

			vUnitHospital.Sort((UnitHospital a, UnitHospital b) => b.GetUnitKind().CompareTo(a.GetUnitKind()));
			for (int i = 0; i < vUnitHospital.Count; i++)
			{
				var unitKind = vUnitHospital[i].GetUnitKind();
				var unitCount = vUnitHospital[i].GetUnitCount();
				if (unitCount <= 0)
					continue;

				Datas.ArmyInfoData data = Datas.ArmyInfo.Find(unitKind);
				if (data == null)
					continue;

				var UnitKindKey = data.Kind;
				string unitName = NTextManager.Instance.GetText(data.Name);

				itemInfo = new GridItem_CarrierHospitalUnitInfo(unitName, UnitKindKey, NrTSingleton<User>.Instance.CARRIERID);
				itemInfo.crewCount = unitCount;
				itemInfo.crewIndex = crewIndex;
				itemInfo.repairing = false;
				listGridItem.Add(itemInfo);
				crewIndex++;
			}
		}

		_GridCrew.InsertRange(0, listGridItem);
		// Runs CalcAll_CureUnitResource, which reads the rows, so it must come after the insert.
		CheckTreatment();

		// Forces the panel to update and resets the scroll view position after the list changed.
		UIPanel area = GetGameObject(Components.ScrollView_Watchlist).gameObject.GetComponent<UIPanel>();
		area.Update();

		var mInfinityScrollView = _GridCrew.GetUIScrollViewEx();
		mInfinityScrollView.ResetPosition();
	}

	/// <summary>
	/// Fails and shows a not-enough-resource popup when any required amount exceeds the user's
	/// stock.
	/// </summary>
	public bool CheckUserResource()
	{
		if (m_requiredResource.Food > NrTSingleton<User>.Instance.Food ||
			m_requiredResource.Oil > NrTSingleton<User>.Instance.Oil ||
			m_requiredResource.Iron > NrTSingleton<User>.Instance.Iron ||
			m_requiredResource.Silver > NrTSingleton<User>.Instance.Silver)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			dlg.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm");
			return false;
		}

		return true;
	}

	/// <summary>
	/// The message text is set on every call, including when the label is being hidden.
	/// </summary>
	void SetAlarm(bool enable)
	{
		GetControl<UILabel>(Components.Label_Alarm).gameObject.SetActive(enable);
		SetText(Components.Label_Alarm, NTextManager.Instance.GetText("UI_HOSPITAL_MESSAGE_NO_INJURED_TROOP"));
	}

	/// <summary>
	/// Grays the immediate-cure button and gold icon and recolours their labels; false restores the
	/// cached colours.
	/// </summary>
	void SetGray_ImmeCare(bool enable)
	{
		GetControl<UISprite>(Components.Button_ImmCare).gray = enable;
		GetControl<UISprite>(Components.Sprite_Gold).gray = enable;

		GetControl<UILabel>(Components.Label_ImmCare).color = enable ? Color.gray : _generalColor;
		GetControl<UILabel>(Components.Label_GoldNum).color = enable ? Color.gray : _goldColor;
	}

	void SetGray_Care(bool enable)
	{
		GetControl<UISprite>(Components.Button_Care).gray = enable;

		GetControl<UILabel>(Components.Label_Care).color = enable ? Color.gray : _generalColor;
		GetControl<UILabel>(Components.Label_Time).color = enable ? Color.gray : _timeColor;
	}	

	/// <summary>
	/// Each resource button opens the purchase dialog for that resource.
	/// </summary>
	private void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood();
	}

	private void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil();
	}
	private void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron();
	}
	private void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	/// <summary>
	/// Requests the gold shop list, tagged with the gold-button entry route.
	/// </summary>
	private void OnClick_GoldBox()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	/// <summary>
	/// Ignored until the top bar exists; otherwise it updates the bar, then recalculates costs and
	/// button states.
	/// </summary>
	private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		if (null != _topAssetBar)
		{
			_topAssetBar.OnChangeResources(resourceType, changedValue, totalValue);
			Calc_ChangeResource();
		}
	}

	/// <summary>
	/// Registers while enabled; OnDisable removes the matching handler, so a disabled dialog stops
	/// recalculating.
	/// </summary>
	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add(new System.Action<GameDefine.eRESOURCE_TYPE, long, long>(OnChangeUserResource));
	}
	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(new System.Action<GameDefine.eRESOURCE_TYPE, long, long>(OnChangeUserResource));
	}
}
