using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

/// <summary>
/// The mailbox's requests. They go to the game server, and the mail handlers of NrReceiveGame
/// (GS_MAIL_..._ACK) apply the answers to the mailbox.
/// </summary>
public class HttpMail
{
	private static readonly HttpMail s_instance = new HttpMail();

	public static HttpMail Instance
	{
		get { return s_instance; }
	}

	private HttpMail()
	{
	}

	/// <summary>
	/// Asks for the unread counts of every category.
	/// </summary>
	public void RequestMailNewCountGet()
	{
		NFlatBufferBuilder.SendBytes<GS_MAIL_NEW_COUNT_GET_REQ>(ePACKET_ID.GS_MAIL_NEW_COUNT_GET_REQ, ePACKET_ID.GS_MAIL_NEW_COUNT_GET_ACK, () =>
		{
			GS_MAIL_NEW_COUNT_GET_REQ.StartGS_MAIL_NEW_COUNT_GET_REQ(NFlatBufferBuilder.FBB);
			return GS_MAIL_NEW_COUNT_GET_REQ.EndGS_MAIL_NEW_COUNT_GET_REQ(NFlatBufferBuilder.FBB);
		});
	}

	/// <summary>
	/// The mailbox at login: asks for what is waiting (the unread counts of every category).
	/// </summary>
	public void RequestMail()
	{
		RequestMailNewCountGet();
	}

	/// <summary>
	/// Deletes the selected mails of one category.
	/// </summary>
	public void RequestMailDeleteGet(byte category, IList<long> mailIDs)
	{
		long[] ids = new long[mailIDs.Count];
		mailIDs.CopyTo(ids, 0);
		NFlatBufferBuilder.SendBytes<GS_MAIL_DELETE_REQ>(ePACKET_ID.GS_MAIL_DELETE_REQ, ePACKET_ID.GS_MAIL_DELETE_ACK, () =>
		{
			VectorOffset selected = GS_MAIL_DELETE_REQ.CreateSelectedMailIDsVector(NFlatBufferBuilder.FBB, ids);
			return GS_MAIL_DELETE_REQ.CreateGS_MAIL_DELETE_REQ(NFlatBufferBuilder.FBB, category, selected);
		});
	}

	/// <summary>
	/// Asks for the contents of one mail; battleID names the battle of a battle report, 0 otherwise.
	/// </summary>
	public void RequestMailContentsGet(long mailID, long battleID)
	{
		NFlatBufferBuilder.SendBytes<GS_MAIL_CONTENTS_GET_REQ>(ePACKET_ID.GS_MAIL_CONTENTS_GET_REQ, ePACKET_ID.GS_MAIL_CONTENTS_GET_ACK,
			() => GS_MAIL_CONTENTS_GET_REQ.CreateGS_MAIL_CONTENTS_GET_REQ(NFlatBufferBuilder.FBB, mailID, battleID));
	}
}
