/*
 * Lets the player pick army units to load onto their own carrier, then sends a carrier unit supply
 * request to the server. SetUI is the entry point. It resolves the OrganizationInfoData for the
 * attack mode and creates the OrgData selection once. It then rebuilds two grids: slot bars in the
 * first, one stepper row per owned kind in the second. Finally it refreshes the title, capacity,
 * power and total labels. Row and slot events edit CurOrgData and redraw the slots, title and
 * total. Quick choice and CarrierOwnArmy fill the selection automatically and call SetUI again. OK
 * checks the count against carrier capacity and that the target is a carrier, then sends the
 * request and closes. Open must run before SetUI, because building the grids reads the prefabs
 * that Open loads.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using ValtaNix;
using System;
using DEFINE;
using System.Linq;
using Datas;
using Vector3 = UnityEngine.Vector3;

public class CarrierSupplyOrganizationDlg : UIForm
{
	/// <summary>
	/// Slot bar items in the first grid, one per five ground slots, in bar order; SetSlotUI_Army
	/// indexes this list by bar number, so it must be rebuilt together with the first grid.
	/// </summary>
	protected System.Collections.Generic.List<GridItem_Slot> mDetailSlotBarList = new System.Collections.Generic.List<GridItem_Slot>();

	/// <summary>
	/// Second-grid rows subscribed to OnUpdateDetail; ResetGridList unsubscribes every entry before
	/// clearing, so rows being destroyed can no longer call back into this dialog.
	/// </summary>
	protected System.Collections.Generic.List<JCGridItem> mDetail_Info = new System.Collections.Generic.List<JCGridItem>();

	public enum Components
	{
		ScrollView,
		Btn_Back,
		Label_Title,
		Label_Capacity_Number,
		Label_Power,
		Label_Power_Number,
		Label_TotalUnit,
		Label_TotalUnit_Num,
		Label_UseItem,
		Sprite_UseItem,
		Btn_UseItem,
		Sprite_Plus_Bg,
		FirstPhase,
		FirstUIGrid,
		SecondPhase,
		SecondUIGrid,
		Btn_OK,
		Btn_QuickChoice,
		Bg_Bottom,
		Label_Target,
		Btn_Help,
	}

	/// <summary>
	/// Current selection. SetUI creates it only while it is null, so it survives every later SetUI
	/// rerun from quick choice, carrier fill or phase change.
	/// </summary>
	protected OrgData mOrgData;

	public OrgData CurOrgData
	{
		get
		{
			return mOrgData;
		}
		set
		{
			mOrgData = value;
		}
	}

	/// <summary>
	/// Last parameter given to SetUI; quick choice, CarrierOwnArmy and SetChangeDetailPhase pass it
	/// back to SetUI to rebuild the dialog.
	/// </summary>
	protected AttackOrganizationData organParam;
	protected OrgData backOrgData;
	/// <summary>
	/// Target cell copied from organParam in SetUI and sent as the destination in ReqSailingTime.
	/// </summary>
	private short mTargetX;
	private short mTargetY;
	/// <summary>
	/// Denominator of the capacity label for the faction quick-sort types in SetupTitle.
	/// </summary>
	protected long maxAmountCount;
	/// <summary>
	/// Reset and summed from the selected counts each time the second grid is built.
	/// </summary>
	private long selectedAllCount;
	private SAssetAttackOrgan sAsset;
	protected UIButton QuickChoice;

	private UILabel Label_Title;
	private UILabel Label_Capacity;
	protected UILabel Label_Power;
	protected UILabel Label_Power_Num;
	private UILabel Label_UseItem;
	private UISprite Sprite_UseItem;
	private GameObject Go_UseItem;

	private UIPanel firstPanel;
	private UIScrollViewJC firstScrollView;
	private JCUIGrid firstGrid;

	private UIPanel secondPanel;
	private UIScrollViewJC secondScrollView;
	private JCUIGrid secondGrid;

	protected OrganizationInfoData mDataInfo;
	private System.Collections.Generic.List<JCGridItem> firstItemList;
	private System.Collections.Generic.List<JCGridItem> secondItemList;

	/// <summary>
	/// Departure side used for most selection reads and writes; GetArmyListAll and the totals
	/// always combine HOME and MY_SIDE no matter what this is.
	/// </summary>
	public DEFINE.GameDefine.eDEPARTURE_SIDE mCurBeginPos;

	public DEFINE.GameDefine.eCOMMON_UNIT_TYPE mCurDetailSlotType = DEFINE.GameDefine.eCOMMON_UNIT_TYPE.COMMON_UNIT_ARMY;



	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		// FirstPhase is fetched both as a UIPanel and as a UIScrollViewJC, so that one object must
		// carry both components; SecondPhase works the same way.
		firstPanel = GetControl<UIPanel>(Components.FirstPhase);
		firstScrollView = GetControl<UIScrollViewJC>(Components.FirstPhase);
		firstGrid = GetControl<JCUIGrid>(Components.FirstUIGrid);

		secondPanel = GetControl<UIPanel>(Components.SecondPhase);
		secondScrollView = GetControl<UIScrollViewJC>(Components.SecondPhase);
		secondGrid = GetControl<JCUIGrid>(Components.SecondUIGrid);

		Label_Title = GetControl<UILabel>(Components.Label_Title);
		Label_Capacity = GetControl<UILabel>(Components.Label_Capacity_Number);
		Label_Power = GetControl<UILabel>(Components.Label_Power);
		Label_Power_Num = GetControl<UILabel>(Components.Label_Power_Number);

		Label_UseItem = GetControl<UILabel>(Components.Label_UseItem);
		Go_UseItem = GetGameObject(Components.Btn_UseItem);
		Sprite_UseItem = GetControl<UISprite>(Components.Sprite_UseItem);

		QuickChoice = GetControl<UIButton>(Components.Btn_QuickChoice);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent(Components.Btn_Back, OnClick_Return);
		BindEvent(Components.Btn_UseItem, OnClick_AddUserItem);
		BindEvent(Components.Btn_QuickChoice, OnClick_QuickChoice);
		BindEvent(Components.Btn_OK, OnClick_DetailOK);
	}

	public override void Open()
	{
		base.Open();
		// Loads the grid prefabs (subtitle, slot, line, detail row); every AddFirstGrid and
		// AddSecondGrid call in SetUI dereferences this asset.
		sAsset = SAssetAttackOrgan.Load();
	}

	public virtual void SetSailingTime(long sailingTime)
	{
		// Fills the localized ETA format with the sailing time rendered by
		// PublicMethod.TimeToString and shows it on the target label.
		string format = NTextManager.Instance.GetText("UI_ORGANIZATION_ETA");
		string label = string.Format(format, PublicMethod.TimeToString(sailingTime));
		SetText(Components.Label_Target, label);
	}

	public void OnClick_Return()
	{
		Close();
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}

	#region QuickChoice

	protected virtual void OnClick_QuickChoice()
	{
		// Adds the kinds in the order QuickChoice_Army returns them, at most GroundMax kinds, each
		// with the capacity limit passed to AddArmy. It then rebuilds the UI and warns if the
		// departure side is still empty.
		if (mDataInfo.GroundMax > 0)
		{
			var armyList = QuickChoice_Army(mCurBeginPos);
			for (int index = 0; index < mDataInfo.GroundMax; index++)
			{
				// Stops early when fewer kinds were proposed than there are ground slots.
				if (armyList.Count < index + 1)
					break;

				var maxCount = ArmyMaxCount();
				var armyPair = armyList[index];
				CurOrgData.AddArmy(armyPair.Key, armyPair.Value, maxCount, mCurBeginPos);
			}
		}
		SetUI(organParam);

		if (CurOrgData.IsEmpty(mCurBeginPos))
		{
			var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("ERROR_ORGANIZATION_NOT_ENOUGH_UNIT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);
		}
	}

	private List<KeyValuePair<int, int>> QuickChoice_Army(DEFINE.GameDefine.eDEPARTURE_SIDE side)
	{
		// Splits carrier capacity among owned kinds, treating the key as a tier. Example: capacity
		// 100, so 33 per type; owned 5:50, 4:10, 2:80; tier limit 3. The first pass gives 5:33,
		// 4:10, and 2:0 because 5-2=3 reaches the limit. That leaves 57. The second pass tops up
		// in order: 5 gets +17, then 2 gets 40. The result is 5:50, 4:10, 2:40.
		var result = new List<KeyValuePair<int, int>>();

		var totalData = new List<KeyValuePair<int, int>>();
		var tierLimit = ConstInfo.ArmyAutoOrganizationTierLimit;
		var maxCount = ArmyMaxCount();
		// Integer division, so 100 gives 33 per type; the leftover unit returns through
		// remainCount in the second pass.
		var maxCountByType = maxCount / 3;
		var maxFocusTier = 0;

		var ownArmyList = NrTSingleton<User>.Instance.GetOrganArmyWithHospitalList(mCurBeginPos);

		foreach (var pair in ownArmyList)
		{
			if (pair.Value > 0)
			{
				maxFocusTier = Math.Max(pair.Key, maxFocusTier);
				result.Add(new KeyValuePair<int, int>(pair.Key, pair.Value));
			}
		}
		// 보유한 군대가 없을 경우, 배치된 군대도 없기때문에 예약할 수 있는 군대도 없다.
		if (result.Count <= 0)
			return result;

		// Descending by key, so higher tiers get capacity first and are the first ones quick
		// choice takes when GroundMax limits the number of kinds.
		result.Sort((emp1, emp2) =>
		{
			if (emp1.Key == emp2.Key)
				return 0;

			if (emp1.Key > emp2.Key)
				return -1;

			return 1;
		});
		var totalCount = 0;
		// 기본으로 배치할 양 정하기 
		// = maxCountByType, totalCount += result[i].Value
		for (int index = 0; index < result.Count; index++)
		{
			// Kinds too far below the highest tier get zero here but stay in totalData, so index i
			// still lines up with result[i] in the second pass.
			if (tierLimit <= maxFocusTier - result[index].Key)
			{
				totalData.Add(new KeyValuePair<int, int>(result[index].Key, 0));
				continue;
			}

			var count = Math.Min(result[index].Value, maxCountByType);
			totalData.Add(new KeyValuePair<int, int>(result[index].Key, count));
			totalCount += count;
		}

		// The greedy top-up walks every kind, including those zeroed by the tier limit, until the
		// remaining capacity runs out.
		var remainCount = maxCount - totalCount;
		if (remainCount > 0)
		{
			for (int index = 0; index < result.Count; index++)
			{
				var key = result[index].Key;
				var count = result[index].Value - totalData[index].Value;
				if (count > 0)
				{
					var add = Math.Min(count, remainCount);
					totalData[index] = new KeyValuePair<int, int>(key, add + totalData[index].Value);
					remainCount -= add;
				}
			}
		}

		// Value가 0인 데이터는 제거
		totalData.RemoveAll(x => x.Value <= 0);

		return totalData;
	}

	public void CarrierOwnArmy()
	{
		// Works like quick choice but always on the HOME side. It adds each owned kind's full
		// count, limited only by what AddArmy does with maxCount. No empty warning is shown.
		if (mDataInfo.GroundMax > 0)
		{
			var armyList = CarrierOwn_Army();
			for (int index = 0; index < mDataInfo.GroundMax; index++)
			{
				if (armyList.Count < index + 1)
					break;

				var maxCount = ArmyMaxCount();
				var armyPair = armyList[index];
				CurOrgData.AddArmy(armyPair.Key, armyPair.Value, maxCount, DEFINE.GameDefine.eDEPARTURE_SIDE.HOME);
			}
		}
		SetUI(organParam);
	}

	private List<KeyValuePair<int, int>> CarrierOwn_Army()
	{
		// Owned HOME kinds with a positive count, sorted by descending key; counts are not capped
		// here.
		var result = new List<KeyValuePair<int, int>>();
		var totalData = new List<KeyValuePair<int, int>>();
		var tierLimit = ConstInfo.ArmyAutoOrganizationTierLimit;

		var ownArmyList = NrTSingleton<User>.Instance.GetOrganArmyWithHospitalList(DEFINE.GameDefine.eDEPARTURE_SIDE.HOME);

		foreach (var pair in ownArmyList)
		{
			if (pair.Value > 0)
			{
				result.Add(new KeyValuePair<int, int>(pair.Key, pair.Value));
			}
		}
		// 보유한 군대가 없을 경우, 배치된 군대도 없기때문에 예약할 수 있는 군대도 없다.
		if (result.Count <= 0)
			return result;

		result.Sort((emp1, emp2) =>
		{
			if (emp1.Key == emp2.Key)
				return 0;

			if (emp1.Key > emp2.Key)
				return -1;

			return 1;
		});

		return result;
	}

	private int ArmyMaxCount()
	{
		// Carrier army capacity: the spec value of the carrier kind passed through the carrier's
		// buff stats, floored to int. Returns 0 when the kind has no CarrierInfo, which makes
		// quick choice allot 0 per type.
		var carrier = NrTSingleton<User>.Instance.GetCarrierInfoMySelf();
		var carrierInfo = CarrierInfo.Find(carrier.m_iCarrierKind);
		if (carrierInfo == null)
			return 0;

		return (int)Math.Floor(BuffStatManager.GetCarrier(carrier.m_iCarrierID)
			.GetArmyCapacity(carrierInfo.SpecArmyCapacity));

	}

	private int ArmyCurCount()
	{
		// Units already on board: freight plus hospital units, with hospital counted as 0 when the
		// carrier has no hospital.
		var carrier = NrTSingleton<User>.Instance.GetCarrierInfoMySelf();
		var hospitalCount = 0;
		if (carrier.carrierHospital != null)
			hospitalCount = carrier.carrierHospital.GetUnitTotalCount();

		return carrier.GetTotalFreightCount() + hospitalCount;
	}
	private int CarrierArmyRedundantCapacity()
	{
		var carrier = NrTSingleton<User>.Instance.GetCarrierInfoMySelf();
		var hospitalCount = 0;
		if (carrier.carrierHospital != null)
			hospitalCount = carrier.carrierHospital.GetUnitTotalCount();

		var max = ArmyMaxCount();
		var cur = ArmyCurCount();

		// Free capacity, never negative; for example max 100 with 120 on board gives 0.
		return Math.Max(max - cur, 0);
	}
	#endregion

	#region Detail phase

	public virtual void OnClick_DetailOK()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		OnClick_Sailing();
	}

	protected void OnClick_Sailing()
	{
		// Checks run in order: fleet creation allowed, at least one unit on the departure side,
		// combined HOME plus MY_SIDE count within capacity, a current field object exists, and
		// that object sits on a carrier cell.
		if (MessageBoxDlg.Check_CreateFleet() == false)
			return;

		var maxCount = ArmyMaxCount();
		var nowCount = GetArmyAllCount();
		if (CurOrgData.ArmyCount(mCurBeginPos) <= 0)
		{
			var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("ERROR_ORGANIZATION_NOT_ENOUGH_UNIT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);
			return;
		}
		else if (maxCount < nowCount)
		{
			var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("UI_CARRIER_REINFORCEMENT_FAIL_OVERLOAD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);
			return;
		}

		var currentFieldObject = FieldObject.CurFieldObject;
		if (currentFieldObject == null)
			return;

		var foBuild = FieldObject.CurFieldObject.foBuild;
		var x = foBuild.x;
		var y = foBuild.y;

		var occupancy = foBuild.cell.occupancy;
		var uid = foBuild.uid;
		// If the selected cell is not a carrier, the dialog closes without sending anything.
		if (occupancy != GameLogic.Field.Field.Occupancy.CARRIER)
		{
			Close();
			return;
		}

		var targetX = FieldObject.CurFieldObject.foBuild.x;
		var targetY = FieldObject.CurFieldObject.foBuild.y;

		var fieldType = NrTSingleton<User>.Instance.Field_Type;
		// Start is the user's position for the departure side on the current field type; the path
		// runs from there to the carrier's cell.
		var beginX = NrTSingleton<User>.Instance.Field_Pos_X(fieldType, mCurBeginPos);
		var beginY = NrTSingleton<User>.Instance.Field_Pos_Y(fieldType, mCurBeginPos);
		List<Offset<VECTOR2>> paths_offset = FieldMapManager.Get(fieldType).GetPaths4Protocol(beginX, beginY, targetX, targetY, FieldObject.CurFieldObject.foBuild.cell.occupancy);
		DepartureProcessBattleDefault(DEFINE.GameDefine.eFIELD_MOVE_GOTO.MOVE_GOTO_CARRIER_UNIT_SUPPLY, beginX, beginY, targetX, targetY, paths_offset);
	}

	protected void DepartureProcessBattleDefault(DEFINE.GameDefine.eFIELD_MOVE_GOTO moveType,
		short startX, short startY, short endX, short endY, List<Offset<VECTOR2>> Paths_offset)
	{
		// No request is sent until SetUI has resolved mDataInfo.
		if (mDataInfo == null)
			return;

		var foBuild = FieldObject.CurFieldObject.foBuild;

		long lFieldObjectUID = foBuild.uid;

		// The request body is built inside the callback, so its FlatBuffer offsets are created on
		// NFlatBufferBuilder.FBB when SendBytes invokes it. The army freight vector comes from the
		// selection on the departure side.
		NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_REQ>(ePACKET_ID.GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_REQ,
		ePACKET_ID.GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_ACK, () =>
			{
				VectorOffset armyFreight = GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_REQ.CreateArmyFreightVector(NFlatBufferBuilder.FBB, CurOrgData.GetArmyListOffset(mCurBeginPos).ToArray());
				var request = GS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_REQ.CreateGS_FIELD_COMMAND_CARRIER_UNIT_SUPPLY_REQ(
						NFlatBufferBuilder.FBB,
						(byte)(uint)GameDefine.eFIELD_COMMAND_TYPE.FIELD_COMMAND_CARRIER_UNIT_SUPPLY,
						(byte)(uint)moveType,
						armyFreight,
						startX,
						startY,
						endX,
						endY,
						lFieldObjectUID,
						0,
						0,
						0,
						(int)mDataInfo.Type
					);
				return request;
			}, true
		);

		// Plays the sailing sound and closes right after the send call, without waiting for the
		// ACK.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_sailing", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
		Close();
	}

	private void OnClick_AddUserItem()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (mDataInfo.UsePoint == eUSE_ORGAN_POINT.NONE)
			return;

		switch (mDataInfo.UsePoint)
		{
			case eUSE_ORGAN_POINT.DIRECTION_CHANGE:
				break;

			case eUSE_ORGAN_POINT.EVACUATION:
				break;

			case eUSE_ORGAN_POINT.ALL:

				break;
		}
	}
	#endregion

	#region set data

	private void SetUI_DETAIL(OrgData orgData, eATTACK_MODE mode)
	{
		// Old grid items are destroyed before new ones are built, so each rebuild starts from
		// empty grids and empty handler lists.
		ResetGridList(orgData, mDataInfo);

		firstItemList = GetFirstGridList(orgData, mDataInfo);
		var firstGridSize = firstGrid.ResetPosition(firstItemList);
		firstScrollView.ResetPosition();
		// Clips the first panel to exactly the grid height, centred below its origin. For a
		// 300-unit grid that is a region at y -150, 800 wide and 300 high.
		firstPanel.baseClipRegion = new Vector4(0.0f, -(firstGridSize * 0.5f), 800.0f, firstGridSize);
		firstPanel.Update();
		firstPanel.transform.localPosition = new Vector3(0, 400.0f, 0);

		secondPanel.Update();
		// 중간영역 변경
		secondItemList = GetSecondGridList(orgData, mDataInfo);
		secondGrid.ResetPosition(secondItemList);
		secondScrollView.ResetPosition();


		SetupTitle(orgData, mDataInfo);
		SetupBottom(orgData, mDataInfo);

		// Snapshot of the selection taken after each rebuild.
		backOrgData = (OrgData)orgData.Clone();
	}

	protected virtual void ResetGridList(OrgData orgData, OrganizationInfoData dataInfo)
	{
		// Only GridItem_DetailRand rows were subscribed, so only they are unsubscribed.
		foreach (var gridItem in mDetail_Info)
		{
			if (gridItem is GridItem_DetailRand)
			{
				GridItem_DetailRand temp = gridItem as GridItem_DetailRand;
				temp.OnUpdateDetail -= this.OnClick_DetailArmy;
			}
		}
		mDetail_Info.Clear();

		if (firstItemList != null)
		{
			for (int i = 0; i < firstItemList.Count; i++)
			{
				// Detaching before Destroy matters because Unity destroys at the end of the frame;
				// a rebuild in the same frame would otherwise still see the old children under the
				// grid.
				firstItemList[i].transform.SetParent(null);
				GameObject.Destroy(firstItemList[i].gameObject);
			}
			firstItemList.Clear();
		}

		if (secondItemList != null)
		{
			for (int i = 0; i < secondItemList.Count; i++)
			{
				secondItemList[i].transform.SetParent(null);
				GameObject.Destroy(secondItemList[i].gameObject);
			}
			secondItemList.Clear();
		}
	}

	protected virtual void SetupTitle(OrgData orgData, OrganizationInfoData mDataInfo)
	{
		Label_Title.text = NTextManager.Instance.GetText(mDataInfo.Title);
		// Power shown is the sum from GetBattlePower; SetupTitle runs after every selection change
		// via ResetDetailUI.
		Label_Power_Num.text = PublicUIMethod.ThousandSeparateString((long)GetBattlePower());

		// Faction quick-sort types show used/max; every other type shows only the ship lodging
		// total with thousands separators.
		switch (mDataInfo.QuickType)
		{
			case Datas.eQUICK_SORT_TYPE.TYPE_FACTION:
				Label_Capacity.text = string.Format("{0}/{1}", GetCapacity(), maxAmountCount);
				break;

			case Datas.eQUICK_SORT_TYPE.TYPE_FACTION_ARMY:
				Label_Capacity.text = string.Format("{0}/{1}", GetCapacity(), maxAmountCount);
				break;

			default:
				Label_Capacity.text = PublicUIMethod.ThousandSeparateString(GetCapacity());
				break;
		}
	}

	private double GetBattlePower()
	{
		double result = 0;

		// Sums per-kind battle power for the departure side. Each selected kind must exist in
		// ArmyInfo, because the Find result is used directly.
		foreach (var pair in mOrgData.GetArmyList(mCurBeginPos))
		{
			int armyClass = Datas.ArmyInfo.Find(pair.Key).ArmyClass;
			result += BattleManager.ArmyBattlePower(NrTSingleton<User>.Instance.UID, pair.Key, pair.Value, armyClass);
		}

		return result;
	}

	protected virtual void SetupBottom(OrgData orgData, OrganizationInfoData mDataInfo)
	{
		// OK is always shown and quick choice hidden in this dialog; a sailing info request
		// follows.
		SetActive(Components.Btn_OK, true);
		SetActive(Components.Btn_QuickChoice, false);

		ReqSailingTime(mDataInfo.Type);
	}

	protected virtual void ReqSailingTime(eATTACK_MODE mode)
	{
		// The callback builds the organization info request at send time. It sends the ship and
		// squadron ids of the selection, the departure side's territory position as start, and
		// mTargetX/mTargetY as target.
		var send = new Func<object>(() =>
		{
			var curX = mTargetX;
			var curY = mTargetY;
			List<long> shipList = mOrgData.GetShipIDList(mCurBeginPos);
			List<long> sqdShipList = mOrgData.GetSquadronIDList(mCurBeginPos);
			VectorOffset shipOffset = GS_GET_ORGANIZATION_INFO_REQ.CreateShipIDXVector(NFlatBufferBuilder.FBB, shipList.ToArray());
			VectorOffset sqdShipOffset = GS_GET_ORGANIZATION_INFO_REQ.CreateSquadronIDXVector(NFlatBufferBuilder.FBB, sqdShipList.ToArray());
			var request = GS_GET_ORGANIZATION_INFO_REQ.CreateGS_GET_ORGANIZATION_INFO_REQ(NFlatBufferBuilder.FBB,
						(int)mode,
						shipOffset,
						sqdShipOffset,
						NrTSingleton<User>.Instance.Field_Pos_X(GameLogic.Field.FieldType.TERRITORY, mCurBeginPos),
						NrTSingleton<User>.Instance.Field_Pos_Y(GameLogic.Field.FieldType.TERRITORY, mCurBeginPos),
						curX,
						curY
						);

			return request;
		});

		NFlatBufferBuilder.SendBytes<GS_GET_ORGANIZATION_INFO_REQ>(ePACKET_ID.GS_GET_ORGANIZATION_INFO_REQ,
				ePACKET_ID.GS_GET_ORGANIZATION_INFO_ACK, send, false);
	}

	protected int GetCapacity()
	{
		int result = 0;

		// Sums current maximum lodging over the ships selected on the departure side; with no
		// ships the result is 0.
		foreach (Ship ship in mOrgData.GetShipList(mCurBeginPos))
		{
			result += ship.GetCurMaxLodage();
		}

		return result;
	}

	private void OnClick_DetailArmy(GridItem_DetailRand gridItem, KeyValuePair<int, int> armyPair, int diffCount)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		int kind = armyPair.Key;
		int count = armyPair.Value;
		int maxCount = ArmyMaxCount();
		int allCount = GetArmyAllCount();
		int redundant = CarrierArmyRedundantCapacity();
		int regCount = GetArmyListAll().Count;

		// A positive count chooses, in order: refit an already selected kind; add a kind present
		// on HOME; add a new kind while distinct kinds across HOME and MY_SIDE are fewer than
		// GroundMax; otherwise reject. For example, with GroundMax 5 and 5 kinds already
		// registered, a new kind is rejected, its count is reset to 0 and an alert is shown.
		if (armyPair.Value > 0)
		{
			if (CurOrgData.HasArmy(kind, mCurBeginPos))
				CurOrgData.UpdateArmyAfterFit(kind, count, maxCount, mCurBeginPos);
			else if (CurOrgData.HasArmy(kind, DEFINE.GameDefine.eDEPARTURE_SIDE.HOME))
				CurOrgData.AddArmy(kind, count, maxCount, mCurBeginPos);
			else if (mDataInfo.GroundMax > regCount)
				CurOrgData.AddArmy(kind, count, maxCount, mCurBeginPos);
			else
			{
				count = 0;
				var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_FULL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);
			}
		}
		else
		{
			// A count of zero or less removes the kind from the departure side.
			CurOrgData.RemoveArmy(kind, mCurBeginPos);
		}

		// The row shows the accepted count (0 when rejected), then the slot bars, title and total
		// are redrawn.
		gridItem.DetailUpdate(kind, count);
		ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.COMMON_UNIT_ARMY);

		// update total
		OnClick_DetailEvent();
	}

	protected virtual void OnClick_DetailEvent()
	{
		// The total turns red when over capacity; 120 of 100 renders as [ff2626]120[ffffff]/100
		// using NGUI colour tags.
		string color = GetArmyAllCount() > ArmyMaxCount() ? "ff2626" : "ffffff";
		string total = string.Format("[{0}]{1}[ffffff]/{2}", color, GetArmyAllCount(), ArmyMaxCount());
		SetText(Components.Label_TotalUnit_Num, total);
	}

	protected void ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE unitType)
	{
		// Only the army type has slot redrawing; the title is refreshed for any type.
		switch (unitType)
		{
			case DEFINE.GameDefine.eCOMMON_UNIT_TYPE.COMMON_UNIT_ARMY:
				SetSlotUI_Army();
				break;
		}

		SetupTitle(CurOrgData, mDataInfo);
	}

	protected void SetSlotUI_Army()
	{
		// Number of bars for five slots each, matching GetFirstGridList. GroundMax 12 gives 11/5+1
		// = 3. GroundMax 0 gives 1, because C# truncates -1/5 to 0.
		int slotCount = (mDataInfo.GroundMax - 1) / 5 + 1;
		for (int i = 0; i < slotCount; ++i)
		{
			GridItem_Slot item = null;
			item = mDetailSlotBarList[i];

			if (item == null)
				continue;

			// Each bar resets for its index and redraws from the merged HOME plus MY_SIDE list.
			item.ResetData(i, mDataInfo.GroundMax);
			var armyList = GetArmyListAll();
			item.SetArmy(i, armyList);
		}
	}

	private int GetArmyAllCount()
	{
		// Total unit count over the merged HOME and MY_SIDE selection.
		int total = 0;
		List<KeyValuePair<int, int>> all = GetArmyListAll();
		foreach (var army in all)
		{
			total += army.Value;
		}
		return total;
	}

	private List<KeyValuePair<int, int>> GetArmyListAll()
	{
		// Merges counts per kind. HOME {10:5} with MY_SIDE {10:3, 12:2} gives {10:8, 12:2}; order
		// follows Dictionary enumeration.
		Dictionary<int, int> dic = new Dictionary<int, int>();
		var ownList = CurOrgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.HOME);
		var dispatchList = CurOrgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.MY_SIDE);

		foreach (KeyValuePair<int, int> pair in ownList)
		{
			int key = pair.Key;
			int value = pair.Value;
			if (dic.ContainsKey(key))
				dic[key] += value;
			else
				dic.Add(key, value);
		}
		foreach (KeyValuePair<int, int> pair in dispatchList)
		{
			int key = pair.Key;
			int value = pair.Value;
			if (dic.ContainsKey(key))
				dic[key] += value;
			else
				dic.Add(key, value);
		}
		return dic.ToList();
	}

	private bool HasArmy(int kind)
	{
		Dictionary<int, int> dic = new Dictionary<int, int>();
		// True when the kind appears on either the HOME or the MY_SIDE list.
		var ownList = CurOrgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.HOME);
		var dispatchList = CurOrgData.GetArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.MY_SIDE);

		foreach (KeyValuePair<int, int> pair in ownList)
		{
			if (pair.Key == kind)
				return true;
		}
		foreach (KeyValuePair<int, int> pair in dispatchList)
		{
			if (pair.Key == kind)
				return true;
		}
		return false;
	}

	protected virtual List<JCGridItem> GetFirstGridList(OrgData orgData, OrganizationInfoData dataInfo)
	{
		// Builds a title row, one slot bar per five ground slots, and a 50-unit spacer. Each bar
		// is subscribed to slot clicks and recorded in mDetailSlotBarList in index order.
		List<JCGridItem> result = new List<JCGridItem>();
		mDetailSlotBarList.Clear();

		var armyPair = GetArmyListAll();
		result.Add(AddFirstGrid(sAsset.Attack_Subtitle, new GridItem_AtkOrganTitleData(NTextManager.Instance.GetText("UI_TITLE_ARMY"), string.Format("{0}", string.Empty))));
		for (int i = 0; i <= (dataInfo.GroundMax - 1) / 5; ++i)
		{
			var slotItem = AddFirstGrid<GridItem_Slot>(sAsset.Attack_Slot,
				new GridItem_ExArmyData(i, dataInfo.GroundMax, dataInfo.GroundForce, armyPair, armyPair.Count));
			slotItem.OnClickArmyEvent += this.OnClick_SlotEventArmy;
			result.Add(slotItem);
			mDetailSlotBarList.Add(slotItem);
		}

		result.Add(AddFirstGrid(sAsset.Attack_Line, new GridItem_EmptyData(50.0f)));
		return result;
	}

	protected virtual List<JCGridItem> GetSecondGridList(OrgData orgData, OrganizationInfoData dataInfo)
	{
		List<JCGridItem> result = new List<JCGridItem>();
		result = GetSecondGridDetailList_Army(orgData, dataInfo);
		return result;
	}

	private List<JCGridItem> GetSecondGridDetailList_Army(OrgData orgData, OrganizationInfoData dataInfo)
	{
		List<JCGridItem> result = new List<JCGridItem>();

		// One row per kind the user owns on MY_SIDE, in reversed list order; kinds with no stock
		// get no row.
		var armyList = NrTSingleton<User>.Instance.GetOrganArmyList(DEFINE.GameDefine.eDEPARTURE_SIDE.MY_SIDE);
		armyList.Reverse();
		selectedAllCount = 0;

		foreach (KeyValuePair<int, int> stock in armyList)
		{
			var kind = stock.Key;
			var stockCount = stock.Value;
			var currentPair = orgData.FindArmy(kind, mCurBeginPos);
			if (stockCount <= 0)
				continue;

			var count = currentPair.Value;
			// A row's maximum is the stock clamped to carrier capacity; stock 500 with capacity
			// 200 gives 200.
			var maxCount = Mathf.Clamp(stockCount, 0, ArmyMaxCount());
			selectedAllCount += count;

			var item = AddSecondGrid<GridItem_DetailRand>(sAsset.Attack_Detail_Army,
				new GridItem_DetailRandData(mDataInfo, false, kind, count, maxCount, mCurBeginPos));

			// Subscribed rows are tracked in mDetail_Info so ResetGridList can unsubscribe them;
			// RemoveArmy relies on every entry being a GridItem_DetailRand.
			item.OnUpdateDetail += this.OnClick_DetailArmy;
			mDetail_Info.Add(item);
			result.Add(item);
		}

		return result;
	}

	// 군대 슬롯 클릭시.
	private void OnClick_SlotEventArmy(GridItem_SlotData data, KeyValuePair<int, int> armyPair, int slotIndex, SlotItem item)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Key 0 marks an empty slot: an open one rebuilds the UI through SetChangeDetailPhase,
		// anything else does nothing. A filled slot removes that kind and redraws.
		GridItem_ExArmyData slotArmyData = data as GridItem_ExArmyData;
		if (armyPair.Key == 0)
		{
			if (item.IsOpen)
				SetChangeDetailPhase(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.COMMON_UNIT_ARMY);
			return;
		}

		RemoveArmy(data as GridItem_ExArmyData, armyPair);
		ResetDetailUI(DEFINE.GameDefine.eCOMMON_UNIT_TYPE.COMMON_UNIT_ARMY);
		OnClick_DetailEvent();
	}

	private void RemoveArmy(GridItem_ExArmyData slotArmyData, KeyValuePair<int, int> army)
	{
		// Removes the kind from the departure side and hides the first matching detail row.
		mOrgData.RemoveArmy(army.Key, mCurBeginPos);
		for (int i = 0; i < mDetail_Info.Count; ++i)
		{
			GridItem_DetailRand temp = (GridItem_DetailRand)mDetail_Info.Find(x => (x as GridItem_DetailRand).ArmyKind == army.Key);

			if (temp != null)
			{
				temp.SetActiveDetail(false);
				break;
			}
		}
	}

	protected void SetChangeDetailPhase(DEFINE.GameDefine.eCOMMON_UNIT_TYPE slotItem)
	{
		// Stores the unit type and rebuilds the whole dialog from the last organParam.
		mCurDetailSlotType = slotItem;
		SetUI(organParam);
	}

	public void SetUI(AttackOrganizationData organParam)
	{
		// The target and parameter are stored before anything can fail, so later rebuilds reuse
		// them.
		mTargetX = organParam.x;
		mTargetY = organParam.y;
		this.organParam = organParam;

		// Info is resolved once and then cached. An attack mode with no OrganizationInfo closes
		// the dialog.
		if (mDataInfo == null)
		{
			mDataInfo = OrganizationInfo.Find(organParam.AttackMode);
			if (mDataInfo == null)
			{
				Close();
				return;
			}
		}

		eATTACK_MODE mode = organParam.AttackMode;
		// The use-item button is set up only when the selection is first created, from the info's
		// UsePoint and sprite.
		if (CurOrgData == null)
		{
			CurOrgData = new OrgData(mDataInfo.GroupPrevAttackInfo);

			if (mDataInfo.UsePoint != eUSE_ORGAN_POINT.NONE)
			{
				Go_UseItem.SetActive(true);
				Sprite_UseItem.spriteName = mDataInfo.UsePointSprite;
			}
			else
			{
				Go_UseItem.SetActive(false);
			}
		}

		SetUI_DETAIL(CurOrgData, mode);
		SetupBottom(CurOrgData, mDataInfo);
		SetupHelp(mode);
		OnClick_DetailEvent();
	}

	private void SetupHelp(eATTACK_MODE mode)
	{
		// Binds a fixed help tip id; the mode is not consulted.
		int tipId = 3;
		base.BindHelp(tipId);
	}

	protected JCGridItem AddFirstGrid(GameObject prefab, GridItemData data)
	{
		// Instantiates the prefab under the first grid, activates it and hands it its data. The
		// prefab must carry a JCGridItem.
		GameObject itemObject = GameObject.Instantiate(prefab, firstGrid.transform) as GameObject;
		itemObject.SetActive(true);
		JCGridItem gridItem = itemObject.GetComponent<JCGridItem>();
		gridItem.SetData(data);
		return gridItem;
	}

	/// <summary>
	/// Same as the untyped version, but casts to T, which throws InvalidCastException if the
	/// component is not a T.
	/// </summary>
	protected T AddFirstGrid<T>(GameObject prefab, GridItemData data) where T : JCGridItem
	{
		GameObject itemObject = GameObject.Instantiate(prefab, firstGrid.transform) as GameObject;
		itemObject.SetActive(true);
		JCGridItem gridItem = itemObject.GetComponent<JCGridItem>();
		gridItem.SetData(data);
		return (T)gridItem;
	}
	/// <summary>
	/// Second-grid version of the typed helper; rows end up under secondGrid so SetUI_DETAIL can
	/// lay them out.
	/// </summary>
	protected T AddSecondGrid<T>(GameObject prefab, GridItemData data) where T : JCGridItem
	{
		GameObject itemObject = GameObject.Instantiate(prefab, secondGrid.transform) as GameObject;
		itemObject.SetActive(true);
		JCGridItem gridItem = itemObject.GetComponent<JCGridItem>();
		gridItem.SetData(data);
		return (T)gridItem;
	}

	/// <summary>
	/// Untyped second-grid version, returning the JCGridItem as found.
	/// </summary>
	protected JCGridItem AddSecondGrid(GameObject prefab, GridItemData data)
	{
		GameObject itemObject = GameObject.Instantiate(prefab, secondGrid.transform) as GameObject;
		itemObject.SetActive(true);
		JCGridItem gridItem = itemObject.GetComponent<JCGridItem>();
		gridItem.SetData(data);
		return gridItem;
	}
	#endregion
}
