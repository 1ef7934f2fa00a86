using System.Collections.Generic;
using DEFINE;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

/// <summary>
/// More requests User sends to the game server, and the launching ceremonies they finish: a ship
/// or squadron whose work is done waits as a work reward standby until its ceremony is held.
/// </summary>
public partial class User
{
	/// <summary>
	/// Opens the main shop on its gold tab; route is logged as the way the shop was entered.
	/// </summary>
	public void SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE route = PackageShop.PAYMENT_LOG_ENTRY_ROUTE.NONE)
	{
		PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(GameDefine.eSHOP_TYPE.MAIN_SHOP_GOLD, route);
	}

	/// <summary>
	/// Sends the options as GS_OPTION_GET_ACK reads them back: the language, one flag a push type,
	/// the auto-translation languages as bits (slot i is bit i) and the UI toggles (1 is on).
	/// </summary>
	public void SendGS_OptionUpdate_Req()
	{
		OptionManager option = OptionManager.Instance;
		Language language = NrTSingleton<Language>.Instance;

		List<OptionManager.OptionToggle> pushList = option.PushMessageList;
		sbyte[] pushOption = new sbyte[pushList.Count];
		for (int i = 0; i < pushList.Count; i++)
			pushOption[i] = (sbyte)(option.GetIsRecvPushMessage(i) ? 1 : 0);

		long transLanguages = 0;
		List<bool> autoTranslation = language.AutoTranslationList;
		for (int i = 0; i < autoTranslation.Count && i < 64; i++)
		{
			if (autoTranslation[i])
				transLanguages |= (long)1 << i;
		}

		int languageType = language.GetLanguageCode();
		sbyte pushAll = ToFlag(option.PushMessage_All);
		sbyte openPrivacy = ToFlag(option.OptionOpenPrivacy);
		sbyte uiFixed = ToFlag(option.OptionFixedUI);
		sbyte videoRecUI = ToFlag(option.OptionVideoRecUI);

		NFlatBufferBuilder.SendBytes<GS_OPTION_UPDATE_REQ>(ePACKET_ID.GS_OPTION_UPDATE_REQ, ePACKET_ID.GS_OPTION_UPDATE_ACK, () =>
		{
			VectorOffset pushOffset = GS_OPTION_UPDATE_REQ.CreatePushOptionVector(NFlatBufferBuilder.FBB, pushOption);
			return GS_OPTION_UPDATE_REQ.CreateGS_OPTION_UPDATE_REQ(NFlatBufferBuilder.FBB, languageType, pushAll, pushOffset, transLanguages, openPrivacy, uiFixed, videoRecUI);
		});
	}

	private static sbyte ToFlag(OptionManager.OptionToggle toggle)
	{
		return (sbyte)(toggle == OptionManager.OptionToggle.On ? 1 : 0);
	}

	/// <summary>
	/// Asks for the rolling notices due now; they come back in GS_ROLLING_MESSAGE_ACK.
	/// </summary>
	public void SendRollingMessageReq()
	{
		NFlatBufferBuilder.SendBytes<GS_ROLLING_MESSAGE_REQ>(ePACKET_ID.GS_ROLLING_MESSAGE_REQ, ePACKET_ID.GS_ROLLING_MESSAGE_ACK,
			() => GS_ROLLING_MESSAGE_REQ.CreateGS_ROLLING_MESSAGE_REQ(NFlatBufferBuilder.FBB, UID));
	}

	/// <summary>
	/// Marks the mail's package as paid: its mail no longer asks for billing.
	/// </summary>
	public void SendGS_MAIL_BILLING_SET(long mailID)
	{
		NFlatBufferBuilder.SendBytes<GS_MAIL_ISBILLING_SET_REQ>(ePACKET_ID.GS_MAIL_ISBILLING_SET_REQ, ePACKET_ID.GS_MAIL_ISBILLING_SET_ACK,
			() => GS_MAIL_ISBILLING_SET_REQ.CreateGS_MAIL_ISBILLING_SET_REQ(NFlatBufferBuilder.FBB, mailID, false));
	}

	/// <summary>
	/// The built ship waiting for its launching ceremony: the ship of the ship work's reward
	/// standby, or null when none waits.
	/// </summary>
	public Ship GetLaunchingCeremonyShip()
	{
		var standby = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType((int)GameDefine.eCOMMAND_TYPE.SHIP_TYPE);
		if (standby == null)
			return null;
		return GetShipInfoAll(standby.SHIP_ID);
	}

	/// <summary>
	/// The built squadron waiting for its launching ceremony: the squadron of the squadron work's
	/// reward standby, or null when none waits.
	/// </summary>
	public Squadron GetLaunchingCeremonySquadron()
	{
		var standby = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType((int)GameDefine.eCOMMAND_TYPE.SQUADRON_TYPE);
		if (standby == null)
			return null;
		return GetSquadron(standby.SHIP_ID);
	}

	/// <summary>
	/// Holds the ship's launching ceremony: the ship work's reward standby is set to the ship, and
	/// GS_SHIP_SET_ACK (with the work id) launches it from the shipyard.
	/// </summary>
	public void Send_GS_SHIP_LAUNCHING_REQ()
	{
		var standby = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType((int)GameDefine.eCOMMAND_TYPE.SHIP_TYPE);
		if (standby == null)
			return;
		long workID = standby.IDX;
		NFlatBufferBuilder.SendBytes<GS_SHIP_SET_REQ>(ePACKET_ID.GS_SHIP_SET_REQ, ePACKET_ID.GS_SHIP_SET_ACK,
			() => GS_SHIP_SET_REQ.CreateGS_SHIP_SET_REQ(NFlatBufferBuilder.FBB, UID, workID));
	}

	/// <summary>
	/// Holds the squadron's launching ceremony: the reward of the squadron work's standby is taken.
	/// </summary>
	public void Send_GS_SQUADRON_LAUNCHING_REQ()
	{
		var standby = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType((int)GameDefine.eCOMMAND_TYPE.SQUADRON_TYPE);
		if (standby == null)
			return;
		SendGS_WORK_REWARD_REQ(standby.IDX);
	}

	/// <summary>
	/// The lord's name, as the lord keeps it.
	/// </summary>
	public string LordName
	{
		get { return _lord.GetName(); }
	}

	/// <summary>
	/// Recomputes every ship's buffed stats (placed and bunker ships) after a buff, skill or
	/// equipment change: the cached current stats are cleared, so each is read again through the
	/// ship's buffs, and the maximum durability is computed again.
	/// </summary>
	public void RefreshShipStat()
	{
		foreach (Ship ship in _dicShipInfo.Values)
		{
			ship.InitCurStat();
			ship.InitCalcDuability();
		}
		foreach (Ship ship in _dicShipBunkerInfo.Values)
		{
			ship.InitCurStat();
			ship.InitCalcDuability();
		}
	}

	/// <summary>
	/// The squadron slots the hangar's level opens: Value0 of the hangar's building info at that
	/// level (the slot number BuildingInfo.GetHangarNextOpenLevel matches), 0 without a hangar.
	/// </summary>
	public int MaxSquadronSlotCountByHangarLv()
	{
		PROTOCOL.COMMON.BUILD_INFO hangar = NrTSingleton<Territory>.Instance.GetBuildInfo_Hangar();
		if (hangar == null)
			return 0;
		Datas.BuildingInfoData info = Datas.BuildingInfo.Find(hangar.i32BuildKind, hangar.i32Level);
		return (info != null) ? (int)info.Value0 : 0;
	}

	/// <summary>
	/// The user's assets as the client holds them now (food, iron, oil, silver and gold), built on
	/// the shared builder for a request that carries them.
	/// </summary>
	public static Offset<ASSET> GetClientAssetOffset()
	{
		User user = NrTSingleton<User>.Instance;
		return ASSET.CreateASSET(NFlatBufferBuilder.FBB, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
	}

	/// <summary>
	/// The main shop's categories by id, as the web server's shop info lists them.
	/// </summary>
	public Dictionary<int, Assets.Scripts.Network.WAS.ShopInfoTable> GetShopInfoDic()
	{
		return _dicShopInfo;
	}

	/// <summary>
	/// The field camera goes to (x, y) on the next switch to the field (the map's y is the scene's z).
	/// </summary>
	public void SetForceField_Pos(int x, int y)
	{
		ForceField_Pos_X = (short)x;
		ForceField_Pos_Y = (short)y;
		IsForceField_Pos = true;
	}

	public void ResetForceField_Pos()
	{
		IsForceField_Pos = false;
	}

	public bool IsCanForceField_Pos()
	{
		return IsForceField_Pos;
	}

	/// <summary>
	/// The guild's active skills as buffs of the user: added until completeTime, removed by kind,
	/// or all cleared when the guild's buffs are sent again or the guild is left.
	/// </summary>
	public void AddGuildActiveBuff(int buffKind, int buffLevel, long completeTime)
	{
		_GuildActiveSkillBuffTable.AddGuildActiveBuff(buffKind, (short)buffLevel, completeTime);
	}

	public void RemoveGuildActiveBuff(int buffKind)
	{
		_GuildActiveSkillBuffTable.RemoveGuildActiveBuff(buffKind);
	}

	public void ClearGuildActiveBuff()
	{
		_GuildActiveSkillBuffTable.Clear();
	}

	/// <summary>
	/// Renames the ship shipID (placed or in the bunker); its ShipName setter tells the listeners.
	/// </summary>
	public void ChangeShipName(long shipID, string name)
	{
		Ship ship;
		if (_dicShipInfo.TryGetValue(shipID, out ship) || _dicShipBunkerInfo.TryGetValue(shipID, out ship))
			ship.ShipName = name;
	}

	/// <summary>
	/// Tells the listeners of onChangeShipName that the ship shipUID is now called name.
	/// </summary>
	public void OnChangeShipName(long shipUID, string name)
	{
		if (onChangeShipName != null)
			onChangeShipName(shipUID, name);
	}

	/// <summary>
	/// The shield records received so far; each page of GS_PROTECTION_LOG_GET_ACK is appended.
	/// </summary>
	public List<ProtectionLog> GetProtectionLogList()
	{
		return m_ProtectionLogList;
	}

	public void AddProtectionLogList(GS_PROTECTION_LOG_GET_ACK packet)
	{
		for (int i = 0; i < packet.LogListLength; i++)
			m_ProtectionLogList.Add(new ProtectionLog(packet.GetLogList(i)));
	}

	/// <summary>
	/// The squadron slots of the under bunker, as GetSquadronSlotCount counts the hangar's.
	/// </summary>
	public int GetSquadronBunkerCount()
	{
		return m_DicSquadronBunkerInfo.Count;
	}

	/// <summary>
	/// The user's weakest ship by the order TerritoryController.GetWeakestShipController uses
	/// (WeakCompareShip), or null without ships.
	/// </summary>
	public Ship GetWeakestShip()
	{
		Ship weakestShip = null;
		foreach (Ship ship in _dicShipInfo.Values)
		{
			if (ship == null)
				continue;
			if (weakestShip == null || weakestShip.WeakCompareShip(ship))
				weakestShip = ship;
		}
		return weakestShip;
	}

	/// <summary>
	/// The legendary emperors fall in order: KillEmperorKind is the monster kind of the last one
	/// killed, and the next to challenge is the one after it (KillEmperorKind + 1).
	/// </summary>
	public void OnKillEmperor(int monsterKind)
	{
		if (monsterKind > KillEmperorKind)
			KillEmperorKind = monsterKind;
	}

	public bool AlreadyClearEmperor(int emperorKind)
	{
		Datas.LegendEmperorInfoData emperor = Datas.LegendEmperorInfo.Find(emperorKind);
		return emperor != null && emperor.MonsterKind <= KillEmperorKind;
	}

	/// <summary>
	/// An emperor past the next one in order cannot be challenged yet.
	/// </summary>
	public bool NotReadyToChallenge(int emperorKind)
	{
		Datas.LegendEmperorInfoData emperor = Datas.LegendEmperorInfo.Find(emperorKind);
		return emperor == null || emperor.MonsterKind > KillEmperorKind + 1;
	}
}
