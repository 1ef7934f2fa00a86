/*
 * A trade-sailing variant of the attack organization dialog. SetUI_Trade stores the target city
 * and the freight amount, hides Btn_AC and hands off to the base SetUI with a territory departure.
 * The title hides the power labels and shows the freight amount against the capacity.
 * CheckAttackable adds a capacity check after the base checks. OnClick_Sailing collects the user's
 * valid ship-group trade entries and sends a trade-city request built inside a FlatBuffers
 * callback, then plays a sound and pops every UI form.
 */
using System.Collections.Generic;

using FlatBuffers;

using GameLogic.Field;

using ValtaNix;

using PROTOCOL.FLATBUFFERS;

using UnityEngine;

public class AttackOrganizationDlg_Trade : AttackOrganizationDlg
{
	/// <summary>
	/// City kind chosen in SetUI_Trade; OnClick_Sailing uses it to look up the trade port position
	/// and sends it in the request.
	/// </summary>
	private int mSelectCity;
	/// <summary>
	/// Freight amount from SetUI_Trade, compared against GetCapacity in CheckAttackable.
	/// </summary>
	private int mCurAmount;

	private UILabel Label_Capacity;

	public override void BindUIControls()
	{
		base.BindUIControls();

		Label_Capacity = GetControl<UILabel>(Components.Label_Capacity_Number);
		SetText(Components.Label_NotanAttack, NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE"));
	}

	/// <summary>
	/// Re-shows Btn_AC, which SetUI_Trade hid, so the shared control is visible again after this
	/// dialog closes.
	/// </summary>
	public override void Close()
	{
		base.Close();
		SetActive(Components.Btn_AC, true);
	}

	public override bool CheckAttackable(bool showPopup)
	{
		// The base checks run first, so any popup for their failures comes from the base class.
		if (base.CheckAttackable(showPopup) == false)
			return false;

		int CommandLevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(13);
		Datas.BuildingInfoData _BuidInfoData = Datas.BuildingInfo.Find(13, CommandLevel);
		long MaxCapacity = (long)_BuidInfoData.Value0;

		// The check fails only when the freight is larger than the capacity: capacity 100 with
		// amount 120 fails, while 100 with 100 passes.
		if (GetCapacity() < (long)mCurAmount)
		{
			if (showPopup == true)
			{
				PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("ERROR_SAILING_OVERLOAD_TRADE_ITEM"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return false;
		}

		return true;
	}

	/// <summary>
	/// The item cost for sailing is the stamina constant for trading rather than a per-organization
	/// value.
	/// </summary>
	protected override long GetNeedItemCount()
	{
		return Datas.ConstInfo.StaminaSailingForTrading;
	}

	protected override Components GetAttackComponent()
	{
		return Components.Btn_NotanAttack_UseItem;
	}

	protected override void SetupTitle(OrgData orgData, Datas.OrganizationInfoData mDataInfo)
	{
		base.SetupTitle(orgData, mDataInfo);
		Label_Power.gameObject.SetActive(false);
		Label_Power_Num.gameObject.SetActive(false);
		UpdateTitle();
	}

	private void UpdateTitle()
	{
		// With maxAmountCount 120 and capacity 100 the label reads "120/100" wrapped in color
		// markup, while 100/100 is shown plain.
		if (maxAmountCount > GetCapacity())
		{
			Label_Capacity.text = string.Format("[ff0000]{0}/{1}[-]", maxAmountCount, GetCapacity());
		}
		else
		{
			Label_Capacity.text = string.Format("{0}/{1}", maxAmountCount, GetCapacity());
		}
	}

	protected override void OnClick_DetailEvent()
	{
		base.OnClick_DetailEvent();
		UpdateTitle();
	}

	protected override void OnClick_Sailing()
	{
		// Returns before the base handler runs, so nothing is sent without organization info,
		// which is needed later for the request's Type field.
		if (mDataInfo == null)
			return;

		base.OnClick_Sailing();

		List<long> TradeIDList = new List<long>();
		List<int> TradeItemKindList = new List<int>();
		List<int> TradeItemCountList = new List<int>();
		List<bool> AutoTradeList = new List<bool>();

		// Entries with a non-positive TradeID or count are skipped; the four lists grow together,
		// so index i refers to the same trade in each.
		for (int i = 0, count = NrTSingleton<User>.Instance.ListShipGroupTradeItemInfo.Count; i < count; ++i)
		{
			PROTOCOL.COMMON.SHIPGROUP_TRADEINFO TradeInfo = NrTSingleton<User>.Instance.ListShipGroupTradeItemInfo[i];
			if (TradeInfo.TradeID <= 0 || TradeInfo.TradeItemCount <= 0)
				continue;

			TradeIDList.Add(TradeInfo.TradeID);
			TradeItemKindList.Add(TradeInfo.TradeItemKind);
			TradeItemCountList.Add(TradeInfo.TradeItemCount);
			AutoTradeList.Add(TradeInfo.m_bAutoTrade);
		}

		// The callback creates every vector before the root table, as FlatBuffers requires nested
		// data to be built before the table that refers to it.
		NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_TRADECITY_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_ACK,
			() =>
			{
				VectorOffset ShipIDs = GS_FIELD_COMMAND_TRADECITY_REQ.CreateShipIDVector(NFlatBufferBuilder.FBB, CurOrgData.GetShipIDList(mCurBeginPos).ToArray());
				VectorOffset TradeIDs = GS_FIELD_COMMAND_TRADECITY_REQ.CreateTradeIDVector(NFlatBufferBuilder.FBB, TradeIDList.ToArray());
				VectorOffset TradeItemKinds = GS_FIELD_COMMAND_TRADECITY_REQ.CreateTradeItemKindVector(NFlatBufferBuilder.FBB, TradeItemKindList.ToArray());
				VectorOffset TradeItemCounts = GS_FIELD_COMMAND_TRADECITY_REQ.CreateTradeItemCountVector(NFlatBufferBuilder.FBB, TradeItemCountList.ToArray());
				VectorOffset AutoTrades = GS_FIELD_COMMAND_TRADECITY_REQ.CreateAutoTradeVector(NFlatBufferBuilder.FBB, AutoTradeList.ToArray());

				FieldType eFieldType = NrTSingleton<User>.Instance.Field_Type;
				Vector2 vec = FieldMapManager.Get(eFieldType).fMap.GetTradePortPosition(mSelectCity);
				short x = NrTSingleton<User>.Instance.Field_Pos_X(eFieldType, mCurBeginPos);
				short y = NrTSingleton<User>.Instance.Field_Pos_Y(eFieldType, mCurBeginPos);

				// Path runs from the departure field position to the trade port of mSelectCity,
				// with allyTerritory passed as the occupancy argument.
				List<Offset<VECTOR2>> paths = FieldMapManager.Get(eFieldType).GetPaths4Protocol(x, y, vec.x, vec.y, Field.Occupancy.allyTerritory);
				VectorOffset PathsVec = GS_FIELD_COMMAND_TRADECITY_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, paths.ToArray());
				// The zero arguments fill request fields this dialog does not use.
				Offset<GS_FIELD_COMMAND_TRADECITY_REQ> offset = GS_FIELD_COMMAND_TRADECITY_REQ.CreateGS_FIELD_COMMAND_TRADECITY_REQ(
					NFlatBufferBuilder.FBB, mSelectCity, 0, 0, ShipIDs, x, y, 0, 0,
					TradeIDs, TradeItemKinds, TradeItemCounts, AutoTrades, PathsVec, (int)mDataInfo.Type);
				return offset;
			}, true);

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
		UIFormManager.Instance.Pop_UI_All();
	}

	/// <summary>
	/// Sets maxAmountCount to the same freight amount shown in the title, and uses a single phase
	/// with no detail slot type before calling SetUI.
	/// </summary>
	public void SetUI_Trade(AttackOrganizationData data, int selectCityKind, int curFreightAmount = 0)
	{
		mSelectCity = selectCityKind;
		mCurAmount = curFreightAmount;
		maxAmountCount = mCurAmount;

		mCurPhase = ePhase.PHASE_ONCE;
		mCurDetailSlotType = DEFINE.GameDefine.eCOMMON_UNIT_TYPE.NONE;

		SetActive(Components.Btn_AC, false);
		SetUI(data, DEFINE.GameDefine.eDEPARTURE_SIDE.TERRITORY, true);
	}
}
