/*
 * Encodes a one-field reply whose only content is an int Result in slot 0, at vtable offset 4.
 * Senders call CreateGS_WORK_USER_COMPLETE_GET_ACK, or Start, AddResult and End, and then Finish.
 * Receivers call GetRootAsGS_WORK_USER_COMPLETE_GET_ACK and read Result.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;


public sealed class GS_WORK_USER_COMPLETE_GET_ACK : Table {
	public static GS_WORK_USER_COMPLETE_GET_ACK GetRootAsGS_WORK_USER_COMPLETE_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_USER_COMPLETE_GET_ACK(_bb, new GS_WORK_USER_COMPLETE_GET_ACK()); }
	public static GS_WORK_USER_COMPLETE_GET_ACK GetRootAsGS_WORK_USER_COMPLETE_GET_ACK(ByteBuffer _bb, GS_WORK_USER_COMPLETE_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	public GS_WORK_USER_COMPLETE_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	/// <summary>
	/// A Result of 0 is not stored, so the finished table then holds no fields and this getter
	/// returns 0 through its default branch.
	/// </summary>
	public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

	public static Offset<GS_WORK_USER_COMPLETE_GET_ACK> CreateGS_WORK_USER_COMPLETE_GET_ACK(FlatBufferBuilder builder,
	    int Result = 0) {
		builder.StartObject(1);
		GS_WORK_USER_COMPLETE_GET_ACK.AddResult(builder, Result);
		return GS_WORK_USER_COMPLETE_GET_ACK.EndGS_WORK_USER_COMPLETE_GET_ACK(builder);
	}

	/// <summary>
	/// The 1 passed to StartObject reserves a single slot, so AddResult's slot 0 is the only valid
	/// one.
	/// </summary>
	public static void StartGS_WORK_USER_COMPLETE_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
	public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
	public static Offset<GS_WORK_USER_COMPLETE_GET_ACK> EndGS_WORK_USER_COMPLETE_GET_ACK(FlatBufferBuilder builder) {
		int o = builder.EndObject();
		return new Offset<GS_WORK_USER_COMPLETE_GET_ACK>(o);
	}
	public static void FinishGS_WORK_USER_COMPLETE_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_USER_COMPLETE_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
