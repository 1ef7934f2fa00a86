using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

/// <summary>
/// The requests User sends to the game server; each answer is handled by the NrReceiveGame handler
/// of the same name with _ACK.
/// </summary>
public partial class User
{
	/// <summary>
	/// Destroys count forged items of one kind; the request carries the count held now and the count
	/// to take away.
	/// </summary>
	public void SendGS_FORGE_DELETE_REQ(int itemKind, int count)
	{
		int current = NrTSingleton<Inventory>.Instance.GetItemNum(itemKind);
		NFlatBufferBuilder.SendBytes<GS_FORGE_DELETE_REQ>(ePACKET_ID.GS_FORGE_DELETE_REQ, ePACKET_ID.GS_FORGE_DELETE_ACK,
			() => GS_FORGE_DELETE_REQ.CreateGS_FORGE_DELETE_REQ(NFlatBufferBuilder.FBB, UID, itemKind, current, count));
	}

	/// <summary>
	/// Asks for the guild's work support list. isActiveUI tells the answer to open the cooperation
	/// dialog rather than only refresh it.
	/// </summary>
	public void SendGS_GUILD_WORK_SUPPORT_LIST_REQ(bool isActiveUI)
	{
		isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = isActiveUI;
		NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_LIST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_ACK,
			() => GS_GUILD_WORK_SUPPORT_LIST_REQ.CreateGS_GUILD_WORK_SUPPORT_LIST_REQ(NFlatBufferBuilder.FBB, 0));
	}

	/// <summary>
	/// Supports every guild member's work at once (AllSupport 1, no single work id).
	/// </summary>
	public void SendGS_GUILD_WORK_SUPPORT_REQ()
	{
		NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_ACK,
			() => GS_GUILD_WORK_SUPPORT_REQ.CreateGS_GUILD_WORK_SUPPORT_REQ(NFlatBufferBuilder.FBB, 1, 0L));
	}

	public void SendGS_LIGHTHOUSE_REWARD_REQ(int boxId)
	{
		NFlatBufferBuilder.SendBytes<GS_LIGHTHOUSE_REWARD_REQ>(ePACKET_ID.GS_LIGHTHOUSE_REWARD_REQ, ePACKET_ID.GS_LIGHTHOUSE_REWARD_ACK,
			() => GS_LIGHTHOUSE_REWARD_REQ.CreateGS_LIGHTHOUSE_REWARD_REQ(NFlatBufferBuilder.FBB, UID, boxId));
	}

	/// <summary>
	/// Sells count missiles of one kind; the request carries the count held now and the count sold.
	/// </summary>
	public void SendGS_MISSILE_DELETE_REQ(int missileKind, int count)
	{
		var info = NrTSingleton<Territory>.Instance.GetMissileData(missileKind);
		int current = (info != null) ? info.i32Cnt : 0;
		NFlatBufferBuilder.SendBytes<GS_MISSILE_DELETE_REQ>(ePACKET_ID.GS_MISSILE_DELETE_REQ, ePACKET_ID.GS_MISSILE_DELETE_ACK,
			() => GS_MISSILE_DELETE_REQ.CreateGS_MISSILE_DELETE_REQ(NFlatBufferBuilder.FBB, UID, missileKind, current, count));
	}

	/// <summary>
	/// Sells count units of one kind; the request carries the count held now and the count sold.
	/// </summary>
	public void SendGS_UNIT_DELETE_REQ(int unitKind, int count)
	{
		var info = NrTSingleton<Territory>.Instance.GetUnitData(unitKind);
		int current = (info != null) ? info.i32Cnt : 0;
		NFlatBufferBuilder.SendBytes<GS_UNIT_DELETE_REQ>(ePACKET_ID.GS_UNIT_DELETE_REQ, ePACKET_ID.GS_UNIT_DELETE_ACK,
			() => GS_UNIT_DELETE_REQ.CreateGS_UNIT_DELETE_REQ(NFlatBufferBuilder.FBB, UID, unitKind, current, count));
	}

	public void SendGS_OPTION_GET_REQ()
	{
		NFlatBufferBuilder.SendBytes<GS_OPTION_GET_REQ>(ePACKET_ID.GS_OPTION_GET_REQ, ePACKET_ID.GS_OPTION_GET_ACK, () =>
		{
			GS_OPTION_GET_REQ.StartGS_OPTION_GET_REQ(NFlatBufferBuilder.FBB);
			return GS_OPTION_GET_REQ.EndGS_OPTION_GET_REQ(NFlatBufferBuilder.FBB);
		});
	}

	/// <summary>
	/// Asks which sign-in accounts are linked; the request fields are left at 0 and the answer
	/// carries the state.
	/// </summary>
	public void SendGS_SOCIAL_LOGIN_STATUS_REQ()
	{
		NFlatBufferBuilder.SendBytes<GS_SOCIAL_LOGIN_STATUS_REQ>(ePACKET_ID.GS_SOCIAL_LOGIN_STATUS_REQ, ePACKET_ID.GS_SOCIAL_LOGIN_STATUS_ACK,
			() => GS_SOCIAL_LOGIN_STATUS_REQ.CreateGS_SOCIAL_LOGIN_STATUS_REQ(NFlatBufferBuilder.FBB));
	}

	public void SendGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ()
	{
		NFlatBufferBuilder.SendBytes<GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ>(ePACKET_ID.GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ, ePACKET_ID.GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK,
			() => GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ.CreateGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(NFlatBufferBuilder.FBB, UID));
	}

	public void SendGS_WORK_USER_COMPLETE_GET_REQ()
	{
		NFlatBufferBuilder.SendBytes<GS_WORK_USER_COMPLETE_GET_REQ>(ePACKET_ID.GS_WORK_USER_COMPLETE_GET_REQ, ePACKET_ID.GS_WORK_USER_COMPLETE_GET_ACK,
			() => GS_WORK_USER_COMPLETE_GET_REQ.CreateGS_WORK_USER_COMPLETE_GET_REQ(NFlatBufferBuilder.FBB, UID));
	}

	/// <summary>
	/// Asks for the first page of the guild list, with no name filter; option goes to SendBytes as
	/// its last argument.
	/// </summary>
	public void Send_GS_GUILD_LIST_REQ(bool option)
	{
		NFlatBufferBuilder.SendBytes<GS_GUILD_LIST_REQ>(ePACKET_ID.GS_GUILD_LIST_REQ, ePACKET_ID.GS_GUILD_LIST_ACK, () =>
		{
			VectorOffset masterName = GS_GUILD_LIST_REQ.CreateMasterNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
			VectorOffset guildName = GS_GUILD_LIST_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
			return GS_GUILD_LIST_REQ.CreateGS_GUILD_LIST_REQ(NFlatBufferBuilder.FBB, 1, masterName, guildName, 0, 0);
		}, option);
	}

	/// <summary>
	/// Asks for the store and payment information of the market this build sells through.
	/// </summary>
	public void Send_GS_MARKET_INFO_REQ()
	{
		int marketType = (int)Dradevo.Settings.GetMarketType();
		NFlatBufferBuilder.SendBytes<GS_MARKET_INFO_REQ>(ePACKET_ID.GS_MARKET_INFO_REQ, ePACKET_ID.GS_MARKET_INFO_ACK,
			() => GS_MARKET_INFO_REQ.CreateGS_MARKET_INFO_REQ(NFlatBufferBuilder.FBB, UID, marketType));
	}

	/// <summary>
	/// Moves the squadron waiting in a launch slot (a negative position) to its place; nothing is
	/// sent when no squadron is waiting.
	/// </summary>
	public void Send_GS_SQUADRON_ADVANCE_POSITION_REQ()
	{
		foreach (KeyValuePair<long, Squadron> entry in m_DicSquadron)
		{
			if (entry.Value == null || entry.Value.m_sSquadronPosition >= 0)
				continue;

			long squadronID = entry.Value.m_lSquadronID;
			NFlatBufferBuilder.SendBytes<GS_SQUADRON_ADVANCE_POSITION_REQ>(ePACKET_ID.GS_SQUADRON_ADVANCE_POSITION_REQ, ePACKET_ID.GS_SQUADRON_ADVANCE_POSITION_ACK,
				() => GS_SQUADRON_ADVANCE_POSITION_REQ.CreateGS_SQUADRON_ADVANCE_POSITION_REQ(NFlatBufferBuilder.FBB, squadronID));
			return;
		}
	}

	/// <summary>
	/// Asks for the squadrons at one position: 0 for the territory, the cave position for the
	/// bunker.
	/// </summary>
	public void Send_GS_SQUADRON_GET_REQ(int squadronPosition)
	{
		NFlatBufferBuilder.SendBytes<GS_SQUADRON_GET_REQ>(ePACKET_ID.GS_SQUADRON_GET_REQ, ePACKET_ID.GS_SQUADRON_GET_ACK,
			() => GS_SQUADRON_GET_REQ.CreateGS_SQUADRON_GET_REQ(NFlatBufferBuilder.FBB, UID, (short)squadronPosition));
	}

	public void Send_GS_SQUADRON_SLOT_CREATE_REQ(byte makeSquadronCount, int squadronPosition)
	{
		NFlatBufferBuilder.SendBytes<GS_SQUADRON_SLOT_CREATE_REQ>(ePACKET_ID.GS_SQUADRON_SLOT_CREATE_REQ, ePACKET_ID.GS_SQUADRON_SLOT_CREATE_ACK,
			() => GS_SQUADRON_SLOT_CREATE_REQ.CreateGS_SQUADRON_SLOT_CREATE_REQ(NFlatBufferBuilder.FBB, UID, makeSquadronCount, squadronPosition));
	}

	public void Send_GS_UNIT_BUNKER_LIST_REQ()
	{
		NFlatBufferBuilder.SendBytes<GS_UNIT_BUNKER_LIST_REQ>(ePACKET_ID.GS_UNIT_BUNKER_LIST_REQ, ePACKET_ID.GS_UNIT_BUNKER_LIST_ACK, () =>
		{
			GS_UNIT_BUNKER_LIST_REQ.StartGS_UNIT_BUNKER_LIST_REQ(NFlatBufferBuilder.FBB);
			return GS_UNIT_BUNKER_LIST_REQ.EndGS_UNIT_BUNKER_LIST_REQ(NFlatBufferBuilder.FBB);
		});
	}

	/// <summary>
	/// Claims the reward of a ship's crew. Only one claim is out at a time: the flag is cleared here
	/// and set again by the answer, whatever its result.
	/// </summary>
	public void SendGS_SHIP_CREW_REWARD_GET_REQ(long shipID, int shipCrewID)
	{
		if (!enableGS_SHIP_CREW_REWARD_GET_REQ)
			return;

		enableGS_SHIP_CREW_REWARD_GET_REQ = false;
		NFlatBufferBuilder.SendBytes<GS_SHIP_CREW_REWARD_GET_REQ>(ePACKET_ID.GS_SHIP_CREW_REWARD_GET_REQ, ePACKET_ID.GS_SHIP_CREW_REWARD_GET_ACK,
			() => GS_SHIP_CREW_REWARD_GET_REQ.CreateGS_SHIP_CREW_REWARD_GET_REQ(NFlatBufferBuilder.FBB, shipID, shipCrewID));
	}

	/// <summary>
	/// Claims the drop box reward in one of the empire event's reward slots.
	/// </summary>
	public void SendGS_EMPIRE_EVENT_REWARD_REQ(int rewardSlotIndex)
	{
		NFlatBufferBuilder.SendBytes<GS_EMPIRE_EVENT_REWARD_REQ>(ePACKET_ID.GS_EMPIRE_EVENT_REWARD_REQ, ePACKET_ID.GS_EMPIRE_EVENT_REWARD_ACK,
			() => GS_EMPIRE_EVENT_REWARD_REQ.CreateGS_EMPIRE_EVENT_REWARD_REQ(NFlatBufferBuilder.FBB, UID, rewardSlotIndex));
	}

	/// <summary>
	/// Collects the reward of a finished work, by its work index.
	/// </summary>
	public void SendGS_WORK_REWARD_REQ(long workIDX)
	{
		NFlatBufferBuilder.SendBytes<GS_WORK_REWARD_REQ>(ePACKET_ID.GS_WORK_REWARD_REQ, ePACKET_ID.GS_WORK_REWARD_ACK,
			() => GS_WORK_REWARD_REQ.CreateGS_WORK_REWARD_REQ(NFlatBufferBuilder.FBB, UID, workIDX));
	}
}
