/*
 * Encodes a one-field request carrying a long UserID in slot 0. It is built with
 * CreateGS_WORK_USER_COMPLETE_GET_REQ, or with Start, AddUserID and End, and then Finish. It is
 * read back through GetRootAsGS_WORK_USER_COMPLETE_GET_REQ, whose getter reads UserID straight
 * from the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// <summary>
/// 완료체크 Long Polling(Type/Index things)
/// </summary>
public sealed class GS_WORK_USER_COMPLETE_GET_REQ : Table {
	public static GS_WORK_USER_COMPLETE_GET_REQ GetRootAsGS_WORK_USER_COMPLETE_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_WORK_USER_COMPLETE_GET_REQ(_bb, new GS_WORK_USER_COMPLETE_GET_REQ()); }
	public static GS_WORK_USER_COMPLETE_GET_REQ GetRootAsGS_WORK_USER_COMPLETE_GET_REQ(ByteBuffer _bb, GS_WORK_USER_COMPLETE_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	public GS_WORK_USER_COMPLETE_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	/// <summary>
	/// A UserID of 0 cannot be told apart from an absent field, because AddUserID skips writing 0
	/// and this getter returns 0 when __offset finds no entry.
	/// </summary>
	public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

	public static Offset<GS_WORK_USER_COMPLETE_GET_REQ> CreateGS_WORK_USER_COMPLETE_GET_REQ(FlatBufferBuilder builder,
	    long UserID = 0) {
		builder.StartObject(1);
		GS_WORK_USER_COMPLETE_GET_REQ.AddUserID(builder, UserID);
		return GS_WORK_USER_COMPLETE_GET_REQ.EndGS_WORK_USER_COMPLETE_GET_REQ(builder);
	}

	public static void StartGS_WORK_USER_COMPLETE_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
	public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
	public static Offset<GS_WORK_USER_COMPLETE_GET_REQ> EndGS_WORK_USER_COMPLETE_GET_REQ(FlatBufferBuilder builder) {
		int o = builder.EndObject();
		return new Offset<GS_WORK_USER_COMPLETE_GET_REQ>(o);
	}
	/// <summary>
	/// Call this only after End. The finished bytes begin with the root offset that
	/// GetRootAsGS_WORK_USER_COMPLETE_GET_REQ reads at Position.
	/// </summary>
	public static void FinishGS_WORK_USER_COMPLETE_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_WORK_USER_COMPLETE_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
