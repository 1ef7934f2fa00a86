using System.Collections.Generic;
using DEFINE;
using PROTOCOL.COMMON;
using UnityEngine;

/// <summary>
/// What the screens ask of the user about its squadrons' reach and posts, the trade-city wars its
/// guild fights, the drop box, the shop's price list and bonus packages, and the sail times the
/// server works out for a fleet.
/// </summary>
public partial class User
{
	/// <summary>
	/// The field distance the organization screen measures a strike by: 6 per cell.
	/// </summary>
	const float STRIKE_DISTANCE_PER_CELL = 6f;

	/// <summary>
	/// The limit count type whose refresh time is the last move of the isle. The code reads 1000
	/// (assault), 3000 (guild join) and 4000 (carrier move); the isle move is taken as the 2000 between.
	/// </summary>
	const int LIMIT_REFRESH_TIME_MOVE_ISLE = 2000;

	/// <summary>
	/// Squadrons on a defence post and how many: a carrier post for CARRIER (squadrons on a carrier
	/// only), the territory's post for any other type. The squadrons are added to list.
	/// </summary>
	public int GetDefSquadronCount(GameDefine.eSQUADRON_DEFENSE_TYPE defenseType, ref List<Squadron> list)
	{
		int count = 0;
		foreach (Squadron squadron in m_DicSquadron.Values)
		{
			if (squadron == null)
				continue;

			bool onPost = defenseType == GameDefine.eSQUADRON_DEFENSE_TYPE.CARRIER
				? squadron.m_lCarrierID > 0 && squadron.m_byCarrierDefPos > 0
				: squadron.m_byTerritoryDefPos != (byte)GameDefine.eTERRITORY_POS_TYPE.TR_POS_NONE;
			if (!onPost)
				continue;

			list.Add(squadron);
			++count;
		}
		return count;
	}

	/// <summary>
	/// An air strike on an empire isle is a quest in progress, so range does not bar it.
	/// </summary>
	public bool CheckEmpireAirStrikeQuest()
	{
		List<IQuest> quests = NrTSingleton<QuestManager>.Instance.NormalQuestList.GetByCondition(QuestList.QuestCompleteType.PROCESSING, GameDefine.eEVENTCONDITION_TYPE.STRIKE_ATTACK_NPC);
		return quests != null && quests.Count > 0;
	}

	/// <summary>
	/// The home base's squadrons reach target (a field position: x and z are the cell), and the
	/// rally point as well when one is given. For example, a range of 30 reaches 5 cells.
	/// </summary>
	public bool CheckStrikeRange(Vector3 target, float rallyDistance = 0f)
	{
		return InStrikeRange(GetMaxStrikeRange(), GetHomeBaseFieldPosX, GetHomeBaseFieldPosY, target, rallyDistance);
	}

	/// <summary>
	/// As CheckStrikeRange, from the carrier's forward base; false while the carrier is not deployed.
	/// </summary>
	public bool CheckStrikeRangeFromCarrier(Vector3 target, float rallyDistance = 0f)
	{
		if (!Territory.Instance.IsForwardDeploying())
			return false;

		return InStrikeRange(GetMaxStrikeRangeFromCarrier(), Territory.Instance.GetForwardDeployFieldPosX(), Territory.Instance.GetForwardDeployFieldPosY(), target, rallyDistance);
	}

	static bool InStrikeRange(int range, float fromX, float fromY, Vector3 target, float rallyDistance)
	{
		if (range <= 0)
			return false;

		float distance = Vector3.Distance(new Vector3(fromX, 0f, fromY), new Vector3(target.x, 0f, target.z)) * STRIKE_DISTANCE_PER_CELL;
		return range >= distance && range >= rallyDistance;
	}

	/// <summary>
	/// While the guild fights a trade-city war, the cure costs the war's discount less
	/// (CitywarRepairFeeDiscountRate, in ten-thousandths): 2,000 takes 1,000 food down to 800.
	/// A rate outside 0 to 10,000 leaves the cost as it is.
	/// </summary>
	public void CalcHospitalCureByTradeCityOccupation(ref BuffAssistant.RequireToProduce required)
	{
		if (!IsProgressTradeCityOccupation)
			return;

		int rate = Datas.ConstInfo.CitywarRepairFeeDiscountRate;
		if (rate <= 0 || rate > 10000)
			return;

		double keep = 1.0 - rate / 10000.0;
		required.food *= keep;
		required.iron *= keep;
		required.oil *= keep;
		required.silver *= keep;
	}

	/// <summary>
	/// The guild attacks or holds a trade city whose war is under way (from the wait before the
	/// battle to its end).
	/// </summary>
	public bool CheckGuildProgressTradeCityOccupation(long guildID)
	{
		if (guildID <= 0)
			return false;

		foreach (TradeCity city in _dicTradeCity.Values)
		{
			if (city == null)
				continue;

			bool atWar = city.eOccupationState >= GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_BATTLE_WAIT
				&& city.eOccupationState <= GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_BATTLE_END;
			if (atWar && (city.OccupationGuildID == guildID || city.OccupationTryGuildID == guildID))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Works IsProgressTradeCityOccupation out again from the trade cities last received.
	/// </summary>
	public void CheckProgressTradeCityOccupation()
	{
		IsProgressTradeCityOccupation = CheckGuildProgressTradeCityOccupation(GUILDID);
	}

	/// <summary>
	/// The user's protection log, in the language now chosen.
	/// </summary>
	public void SetLanguage_GuildLog()
	{
		for (int i = 0; i < m_ProtectionLogList.Count; ++i)
			m_ProtectionLogList[i].SetLogText();
	}

	/// <summary>
	/// The field comes back to this port when it opens again.
	/// </summary>
	public void SetReserveSelectFieldObject(FieldFixturePort fixture)
	{
		reserveFieldObjectPosition = fixture.transform.position;
	}

	/// <summary>
	/// Asks the server to summon a legendary emperor onto the field; its answer carries the
	/// challenge gate's new state.
	/// </summary>
	public void SummonLegendEmperor(int emperorKind)
	{
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK,
			() => PROTOCOL.FLATBUFFERS.GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ.CreateGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, emperorKind));
	}

	/// <summary>
	/// The camera follows the fleet reserved for focus once the field shows it; the reservation
	/// waits while the fleet is not there yet.
	/// </summary>
	public void SetReserveFocusShipgroupID()
	{
		if (reserveFocusShipGroupID <= 0 || GameCameraController.Instance == null)
			return;

		FieldMapMono fieldMap = FieldMapManager.Get(GameLogic.Field.FieldType.Normal);
		FleetCommand fleetCommand = fieldMap != null ? fieldMap.GetFleetCommand(reserveFocusShipGroupID) : null;
		if (fleetCommand == null)
			return;

		GameCameraController.Instance.SetFieldFleetCommand(fleetCommand);
		reserveFocusShipGroupID = -1;
	}

	/// <summary>
	/// The main shop has a category to show.
	/// </summary>
	public bool IsActiveMainShop()
	{
		foreach (Assets.Scripts.Network.WAS.ShopInfoTable shopInfo in _dicShopInfo.Values)
		{
			if (shopInfo != null && shopInfo.IsEnabled == "1")
				return true;
		}
		return false;
	}

	/// <summary>
	/// Boxes of the last call are still on the isle.
	/// </summary>
	public bool IsDropBoxCalled()
	{
		for (int i = 0; i < dropBoxEvent_Kind.Length; ++i)
		{
			if (dropBoxEvent_Kind[i] > 0)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Today's drops are used up: the castle level's drop list (none when no row covers the level)
	/// has no box left.
	/// </summary>
	public bool IsDropBoxDropMax()
	{
		return dropBoxdropCount >= Datas.DropboxInfo.DropboxItemLength(Territory.Instance.GetCastleLevel());
	}

	/// <summary>
	/// A drop list covers the castle level and every box of it has been dropped.
	/// </summary>
	public bool IsDropBoxRewardEnd()
	{
		int length = Datas.DropboxInfo.DropboxItemLength(Territory.Instance.GetCastleLevel());
		return length >= 0 && dropBoxdropCount >= length;
	}

	/// <summary>
	/// Another lord starts with no drop made, no wait running and no box on the isle.
	/// </summary>
	public void ClearDropBoxDrop()
	{
		dropBoxdropCount = 0;
		dropBoxRewardTime = 0;
		dropBoxInitTime = 0;
		for (int i = 0; i < dropBoxEvent_Kind.Length; ++i)
			dropBoxEvent_Kind[i] = 0;
	}

	/// <summary>
	/// The beginner's shield still covers the isle.
	/// </summary>
	public bool IsBeginnerShieldState()
	{
		foreach (WORK_INFO work in Territory.Instance.WorkDic.Values)
		{
			if (work.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.ISLE_BEGINNER_SHIELD_TYPE && PublicMethod.leftUTCDueDay(work.COMPLETETIME) > 0)
				return true;
		}
		return false;
	}

	/// <summary>
	/// The isle may move again; coolTime is the seconds still to wait (0 when it may). The wait is
	/// MoveIsleCoolTime from the last move; a last move of 0 means none.
	/// </summary>
	public bool IsMoveIsleCoolTimeEnable(out long coolTime)
	{
		coolTime = 0;
		long lastMove = GetUserLimitRefreshTime(LIMIT_REFRESH_TIME_MOVE_ISLE);
		if (lastMove == 0)
			return true;

		coolTime = System.Math.Max(0L, PublicMethod.leftUTCDueDay(lastMove + Datas.ConstInfo.MoveIsleCoolTime));
		return coolTime == 0;
	}

	/// <summary>
	/// A fleet of the user is on its way to a monster battle.
	/// </summary>
	public bool CheckShipToMonster()
	{
		foreach (FieldWorkInfo work in Territory.Instance.FieldWorkDic.Values)
		{
			if (work != null && work.commandType == (byte)GameDefine.eFIELD_COMMAND_TYPE.BATTLE_MONSTER)
				return true;
		}
		return false;
	}

	public void ClearTradeItem()
	{
		tradeItemList.Clear();
	}

	/// <summary>
	/// One more good to the list of all trade goods.
	/// </summary>
	public void AddTradeItem(PROTOCOL.FLATBUFFERS.TRADEITEM item)
	{
		TRADEITEM_INFO info = new TRADEITEM_INFO();
		info.CurItemState = item.CurItemState;
		info.CurPricePerUnit = item.CurPricePerUnit;
		info.CurRemainAmount = item.CurRemainAmount;
		info.ItemKind = item.ItemKind;
		info.Tax = item.Tax;
		tradeItemList.Add(info);
	}

	/// <summary>
	/// A trade-city state notice joins the ones the notice window shows.
	/// </summary>
	public void SetTradeCityAlarmStateNoticeInfo(GameDefine.eTRADECITY_STATE_NOTICE state, long startTime, string stparam1, string stparam2, string stparam3, string stparam4, string stparam5)
	{
		TradeCityAlarmStateNoticeInfo notice = new TradeCityAlarmStateNoticeInfo();
		notice.SetTradeCityAlarmStateNoticeInfo(state, startTime, stparam1, stparam2, stparam3, stparam4, stparam5, 0, 0, 0, 0, 0);
		_listTradeCityAlarm.Add(notice);
	}

	/// <summary>
	/// The sail time to a city the server gave for this fleet (0: the home fleet) from this start;
	/// null when none was asked for yet.
	/// </summary>
	public SailTimeGoalInfo GetShipGroupSailGoalInfo(long shipGroupID, Vector2 startPosition, int cityKind)
	{
		SailTimeStartInfo start = _sailPathTimeInfoList.Find(s => s.shipGroupID == shipGroupID && s.startPosition == startPosition);
		return start != null ? start.FindGoalInfo(cityKind) : null;
	}

	/// <summary>
	/// The sail times answer the request sent last, whose fleet and start lead SailPathTimeInfoList
	/// (RequestSailTimeInfo puts them there). Goals by index (city 0) stay with the asking screen.
	/// </summary>
	public void ResponseShipGroupSailTime(PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_SAIL_TIME_ACK ack)
	{
		if (ack == null || ack.Result != 0 || _sailPathTimeInfoList.Count == 0)
			return;

		SailTimeStartInfo start = _sailPathTimeInfoList[0];
		for (int i = 0; i < ack.GoalSailTimeLength; ++i)
		{
			PROTOCOL.FLATBUFFERS.GOAL_SAIL_TIME_INFO goal = ack.GetGoalSailTime(i);
			if (goal == null || goal.CityID <= 0 || start.FindGoalInfo(goal.CityID) != null)
				continue;

			start.AddGoalInfo(goal.CityID, goal.SailTime);
		}
	}

	/// <summary>
	/// The bonus package of that shop has been claimed.
	/// </summary>
	public bool IsAlreadyBonusPurchasePackage(int shopID)
	{
		Assets.Scripts.Network.WAS.BonusPackageRewardInfo reward;
		return _dicBonusPackageReward.TryGetValue(shopID, out reward) && reward != null && reward.RewardCount > 0;
	}

	/// <summary>
	/// Every bonus shop of the main shop has had its package claimed (true when there is none).
	/// </summary>
	public bool IsAlreadyBonusPurchasePackageAll()
	{
		foreach (Assets.Scripts.Network.WAS.ShopInfoTable shopInfo in _dicShopInfo.Values)
		{
			int type, id;
			if (shopInfo == null || !int.TryParse(shopInfo.Type, out type) || type != (int)GameDefine.eSHOP_TYPE.BONUS)
				continue;

			if (int.TryParse(shopInfo.ID, out id) && !IsAlreadyBonusPurchasePackage(id))
				return false;
		}
		return true;
	}

	/// <summary>
	/// The price list entry of a price type; null when the list has none.
	/// </summary>
	public Assets.Scripts.Network.WAS.PriceInfo GetPriceInfoByKind(int priceType)
	{
		Assets.Scripts.Network.WAS.PriceInfo info;
		return _dicPriceInfo.TryGetValue(priceType.ToString(), out info) ? info : null;
	}

	/// <summary>
	/// The price list entry whose base price (in won) is basePrice; null when none is.
	/// </summary>
	public Assets.Scripts.Network.WAS.PriceInfo GetPriceInfoByPriceBase(int basePrice)
	{
		string key = basePrice.ToString();
		foreach (Assets.Scripts.Network.WAS.PriceInfo info in _dicPriceInfo.Values)
		{
			if (info != null && info.PRICE_BASE == key)
				return info;
		}
		return null;
	}
}
