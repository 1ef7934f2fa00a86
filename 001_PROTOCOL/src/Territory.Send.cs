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
			() => GS_COMMAND_BUILD_REQ.CreateGS_COMMAND_BUILD_REQ(NFlatBufferBuilder.FBB, kind, 1, 1, (short)posIndex, 0L, 0, itemKind, itemCurCnt));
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

	/// <summary>
	/// Upgrades the building of kind at posIndex to its next level. A non-zero itemKind spends that
	/// item, and the request carries how many of it are held now; imm asks for the work to finish at once.
	/// </summary>
	public void Send_GS_COMMAND_EXTEND_REQ(int kind, int posIndex, int itemKind, bool imm = false)
	{
		TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController(posIndex);
		int level = (controller != null && controller.BuildingData != null) ? controller.BuildingData.Level + 1 : 1;
		int itemCurCnt = (itemKind != 0) ? NrTSingleton<Inventory>.Instance.GetItemNum(itemKind) : 0;
		NFlatBufferBuilder.SendBytes<GS_COMMAND_EXTEND_REQ>(ePACKET_ID.GS_COMMAND_EXTEND_REQ, ePACKET_ID.GS_COMMAND_EXTEND_ACK,
			() => GS_COMMAND_EXTEND_REQ.CreateGS_COMMAND_EXTEND_REQ(NFlatBufferBuilder.FBB, kind, level, 1, (short)posIndex, 0L, (sbyte)(imm ? 1 : 0), itemKind, itemCurCnt));
	}

	/// <summary>
	/// Removes the building of kind at posIndex (at its current level).
	/// </summary>
	public void Send_GS_COMMAND_REMOVE_REQ(int kind, int posIndex, int itemKind)
	{
		TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController(posIndex);
		int level = (controller != null && controller.BuildingData != null) ? controller.BuildingData.Level : 0;
		int itemCurCnt = (itemKind != 0) ? NrTSingleton<Inventory>.Instance.GetItemNum(itemKind) : 0;
		NFlatBufferBuilder.SendBytes<GS_COMMAND_REMOVE_REQ>(ePACKET_ID.GS_COMMAND_REMOVE_REQ, ePACKET_ID.GS_COMMAND_REMOVE_ACK,
			() => GS_COMMAND_REMOVE_REQ.CreateGS_COMMAND_REMOVE_REQ(NFlatBufferBuilder.FBB, kind, level, 1, (short)posIndex, 0L, 0, itemKind, itemCurCnt));
	}

	/// <summary>
	/// Upgrades the skill of kind on the ship shipId to level; imm asks for the upgrade to finish at once.
	/// </summary>
	public void Send_GS_COMMAND_SHIP_UPGRADE_REQ_ShipUpgrade(long shipId, int kind, int level, bool imm = false)
	{
		NFlatBufferBuilder.SendBytes<GS_COMMAND_SHIP_UPGRADE_REQ>(ePACKET_ID.GS_COMMAND_SHIP_UPGRADE_REQ, ePACKET_ID.GS_COMMAND_SHIP_UPGRADE_ACK,
			() => GS_COMMAND_SHIP_UPGRADE_REQ.CreateGS_COMMAND_SHIP_UPGRADE_REQ(NFlatBufferBuilder.FBB, kind, level, 1, 0, 0L, (sbyte)(imm ? 1 : 0), 0, 0, shipId));
	}

	/// <summary>
	/// Asks for the user's carriers; the answer echoes effect, the show the carriers are made with.
	/// </summary>
	public void Send_GS_CARRIER_GET_REQ(TerritoryCarrierController.EffectType effect = TerritoryCarrierController.EffectType.NONE)
	{
		long userID = NrTSingleton<User>.Instance.UID;
		NFlatBufferBuilder.SendBytes<GS_CARRIER_GET_REQ>(ePACKET_ID.GS_CARRIER_GET_REQ, ePACKET_ID.GS_CARRIER_GET_ACK,
			() => GS_CARRIER_GET_REQ.CreateGS_CARRIER_GET_REQ(NFlatBufferBuilder.FBB, userID, (int)effect));
	}

	/// <summary>
	/// Asks for the user's ships (placed, bunker and recovering).
	/// </summary>
	public void Send_GS_SHIP_GET_REQ()
	{
		long userID = NrTSingleton<User>.Instance.UID;
		NFlatBufferBuilder.SendBytes<GS_SHIP_GET_REQ>(ePACKET_ID.GS_SHIP_GET_REQ, ePACKET_ID.GS_SHIP_GET_ACK,
			() => GS_SHIP_GET_REQ.CreateGS_SHIP_GET_REQ(NFlatBufferBuilder.FBB, userID));
	}

	/// <summary>
	/// Crafts equipment of equipType with optionCount option slots in the workshop at posIndex.
	/// Each of the six material slots holding a kind spends one item of it; useKeyItem spends the
	/// workshop's key item too.
	/// </summary>
	public void Send_GS_COMMAND_REQ_CRAFT_EQUIPMENT(int posIndex, int equipType, int optionCount, int material0, int material1, int material2, int material3, int material4, int material5, bool useKeyItem)
	{
		int[] materials = { material0, material1, material2, material3, material4, material5 };
		NFlatBufferBuilder.SendBytes<GS_COMMAND_EQUIPMENT_CRAFT_REQ>(ePACKET_ID.GS_COMMAND_EQUIPMENT_CRAFT_REQ, ePACKET_ID.GS_COMMAND_EQUIPMENT_CRAFT_ACK, () =>
		{
			var items = new System.Collections.Generic.List<Offset<ITEM>>();
			foreach (int kind in materials)
			{
				if (kind != 0)
					items.Add(ITEM.CreateITEM(NFlatBufferBuilder.FBB, kind, 1));
			}
			VectorOffset itemsOffset = GS_COMMAND_EQUIPMENT_CRAFT_REQ.CreateCraftMaterialItemVector(NFlatBufferBuilder.FBB, items.ToArray());
			return GS_COMMAND_EQUIPMENT_CRAFT_REQ.CreateGS_COMMAND_EQUIPMENT_CRAFT_REQ(NFlatBufferBuilder.FBB, equipType, optionCount, (short)posIndex, itemsOffset, (sbyte)(useKeyItem ? 1 : 0));
		});
	}
}
