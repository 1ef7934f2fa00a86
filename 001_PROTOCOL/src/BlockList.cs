/*
 * Keeps the player's block list in memory as a singleton dictionary keyed by user ID, and sends
 * the request to block a user. Adding an ID that is already present does nothing, and a failed
 * lookup returns null or 0. HasBlocked is built on FindBlockID, and the block request checks
 * HasBlocked first. The request is refused with a popup when the target is the local user.
 * Otherwise the member is packed into a FlatBuffers GS_BLOCKUSER_SET_REQ that expects a
 * GS_BLOCKUSER_SET_ACK. Sending the request does not put the member into the dictionary.
 */
using FlatBuffers;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using System.Collections.Generic;

public class BlockList : NrTSingleton<BlockList>
{
	public class BlockMember
	{
		public long userID;

		public string guildName;

		public string lordName;

		public int imageID;

		public int level;

		public BlockMember(long userID, string guildName, string lordname, int imageID, int level)
		{
			this.userID = userID;
			this.guildName = guildName;
			lordName = lordname;
			this.imageID = imageID;
			this.level = level;
		}
	}

	/// <summary>
	/// Holds at most one entry per user ID.
	/// </summary>
	private Dictionary<long, BlockMember> _blockusers = new Dictionary<long, BlockMember>();

	private BlockList()
	{
	}

	/// <summary>
	/// Enumerates the live dictionary, so adding or removing entries during the loop throws
	/// InvalidOperationException.
	/// </summary>
	public Dictionary<long, BlockMember>.Enumerator GetEnumberator()
	{
		return _blockusers.GetEnumerator();
	}

	/// <summary>
	/// The first add for an ID wins, and later calls with the same ID do not refresh its name,
	/// image or level.
	/// </summary>
	public void AddToBlockList(long userID, string guildname, string lordname, int imageID, int level)
	{
		if (!_blockusers.ContainsKey(userID))
		{
			BlockMember value = new BlockMember(userID, guildname, lordname, imageID, level);
			_blockusers.Add(userID, value);
		}
	}

	public void RemoveFromBlockList(long userID)
	{
		_blockusers.Remove(userID);
	}

	public BlockMember GetBlockMemberInfo(long userID)
	{
		if (_blockusers.ContainsKey(userID))
		{
			return _blockusers[userID];
		}
		return null;
	}

	/// <summary>
	/// Returns the ID itself on a hit and 0 on a miss, so an ID of 0 always reads as not blocked.
	/// </summary>
	public long FindBlockID(long userID)
	{
		if (_blockusers.ContainsKey(userID))
		{
			return userID;
		}
		return 0L;
	}

	public bool HasBlocked(long userID)
	{
		return FindBlockID(userID) != 0;
	}

	public void ClearBlockList()
	{
		_blockusers.Clear();
	}

	public void Send_GS_BLOCKUSER_SET_REQ(BlockMember member)
	{
		if (!HasBlocked(member.userID))
		{
			if (User.Instance.UID == member.userID)
			{
				PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("UI_OPTION_BLOCK_NOT_ME"));
				return;
			}
			// The delegate builds the table on the shared builder: the names go in as byte
			// vectors, and level and imageID are cast to short, so they must fit in 16 bits.
			FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_SET_REQ>(ePACKET_ID.GS_BLOCKUSER_SET_REQ, ePACKET_ID.GS_BLOCKUSER_SET_ACK, delegate
			{
				return PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_SET_REQ.CreateGS_BLOCKUSER_SET_REQ(fbb, PROTOCOL.FLATBUFFERS.BLOCKUSER_INFO.CreateBLOCKUSER_INFO(fbb, member.userID, PROTOCOL.FLATBUFFERS.BLOCKUSER_INFO.CreateBlockUserNameVector(fbb, TKString.StringBytes(member.lordName)), PROTOCOL.FLATBUFFERS.BLOCKUSER_INFO.CreateBlockUserGuildNickNameVector(fbb, TKString.StringBytes(member.guildName)), (short)member.level, (short)member.imageID));
			}, false);
		}
	}

	private void Init()
	{
	}
}
