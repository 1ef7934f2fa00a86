using DEFINE;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

/// <summary>
/// The territory's requests to the game server; each answer is handled by the NrReceiveGame handler
/// of the same name with _ACK.
/// </summary>
public partial class Territory
{
	public void Send_GS_BUILDING_UNLOCK_REQ(int buildKind, int posIndex)
	{
		NFlatBufferBuilder.SendBytes<GS_BUILDING_UNLOCK_REQ>(ePACKET_ID.GS_BUILDING_UNLOCK_REQ, ePACKET_ID.GS_BUILDING_UNLOCK_ACK,
			() => GS_BUILDING_UNLOCK_REQ.CreateGS_BUILDING_UNLOCK_REQ(NFlatBufferBuilder.FBB, buildKind, (short)posIndex));
	}

	/// <summary>
	/// Builds one level-1 building of kind at posIndex. A non-zero itemKind spends that item, and
	/// the request carries how many of it are held now.
	/// </summary>
	public void Send_GS_COMMAND_BUILD_REQ(int kind, int posIndex, int itemKind)
	{
		int itemCurCnt = (itemKind != 0) ? NrTSingleton<Inventory>.Instance.GetItemNum(itemKind) : 0;
		NFlatBufferBuilder.SendBytes<GS_COMMAND_BUILD_REQ>(ePACKET_ID.GS_COMMAND_BUILD_REQ, ePACKET_ID.GS_COMMAND_BUILD_ACK,
			() => GS_COMMAND_BUILD_REQ.CreateGS_COMMAND_BUILD_REQ(NFlatBufferBuilder.FBB, kind, 1, 1, (short)posIndex, 0L, (sbyte)0, itemKind, itemCurCnt));
	}

	/// <summary>
	/// Cancels the work of commandType running on the target (a building or ship index).
	/// </summary>
	public void Send_GS_COMMAND_CANCEL_REQ(long targetIdx, GameDefine.eCOMMAND_TYPE commandType)
	{
		NFlatBufferBuilder.SendBytes<GS_COMMAND_CANCEL_REQ>(ePACKET_ID.GS_COMMAND_CANCEL_REQ, ePACKET_ID.GS_COMMAND_CANCEL_ACK,
			() => GS_COMMAND_CANCEL_REQ.CreateGS_COMMAND_CANCEL_REQ(NFlatBufferBuilder.FBB, targetIdx, (sbyte)commandType));
	}

	public void Send_GS_TERRITORY_FOREST_OPEN_REQ(int forestId)
	{
		long userID = NrTSingleton<User>.Instance.UID;
		NFlatBufferBuilder.SendBytes<GS_TERRITORY_FOREST_OPEN_REQ>(ePACKET_ID.GS_TERRITORY_FOREST_OPEN_REQ, ePACKET_ID.GS_TERRITORY_FOREST_OPEN_ACK,
			() => GS_TERRITORY_FOREST_OPEN_REQ.CreateGS_TERRITORY_FOREST_OPEN_REQ(NFlatBufferBuilder.FBB, userID, forestId));
	}
}
