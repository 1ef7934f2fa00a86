/*
 * Encodes a completion-as-failure reply with six scalar fields: an int Result in slot 0, followed
 * by IDX, UserID, TargetIDX, CommandType and Kind. These five fields match
 * GS_WORK_USER_COMPLETE_FAIL_SET_REQ's identifying fields, but each sits one slot higher here
 * because Result takes slot 0. No nested tables are involved, so Create, or Start with the Add
 * calls and End, builds the table in one pass. Finish then makes it a root that
 * GetRootAsGS_WORK_USER_COMPLETE_FAIL_SET_ACK can read.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 완료(실패)응답
/// </summary>
public sealed class GS_WORK_USER_COMPLETE_FAIL_SET_ACK : Table {
	public static GS_WORK_USER_COMPLETE_FAIL_SET_ACK GetRootAsGS_WORK_USER_COMPLETE_FAIL_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_USER_COMPLETE_FAIL_SET_ACK(_bb, new GS_WORK_USER_COMPLETE_FAIL_SET_ACK()); }
	public static GS_WORK_USER_COMPLETE_FAIL_SET_ACK GetRootAsGS_WORK_USER_COMPLETE_FAIL_SET_ACK(ByteBuffer _bb, GS_WORK_USER_COMPLETE_FAIL_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	public GS_WORK_USER_COMPLETE_FAIL_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	/// <summary>
	/// IDX is slot 1 here (vtable offset 6) but slot 0 in the request. Values copied between the
	/// two messages must therefore go through the properties, not through raw slot numbers.
	/// </summary>
	public long IDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	public long UserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	public long TargetIDX { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	public sbyte CommandType { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
	/// <summary>
	/// Kind is slot 5, so its vtable offset is 4 + 2 × 5 = 14. CommandType, just before it, is a
	/// single signed byte.
	/// </summary>
	public int Kind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

	public static Offset<GS_WORK_USER_COMPLETE_FAIL_SET_ACK> CreateGS_WORK_USER_COMPLETE_FAIL_SET_ACK(FlatBufferBuilder builder,
	    int Result = 0,
	    long IDX = 0,
	    long UserID = 0,
	    long Target_IDX = 0,
	    sbyte CommandType = 0,
	    int Kind = 0) {
		builder.StartObject(6);
		// The three longs (TargetIDX, UserID, IDX) go in first, then the ints Kind and Result,
		// then the sbyte, largest to smallest to limit padding. The parameter Target_IDX feeds
		// AddTargetIDX, which is read back through the property TargetIDX.
		GS_WORK_USER_COMPLETE_FAIL_SET_ACK.AddTargetIDX(builder, Target_IDX);
		GS_WORK_USER_COMPLETE_FAIL_SET_ACK.AddUserID(builder, UserID);
		GS_WORK_USER_COMPLETE_FAIL_SET_ACK.AddIDX(builder, IDX);
		GS_WORK_USER_COMPLETE_FAIL_SET_ACK.AddKind(builder, Kind);
		GS_WORK_USER_COMPLETE_FAIL_SET_ACK.AddResult(builder, Result);
		GS_WORK_USER_COMPLETE_FAIL_SET_ACK.AddCommandType(builder, CommandType);
		return GS_WORK_USER_COMPLETE_FAIL_SET_ACK.EndGS_WORK_USER_COMPLETE_FAIL_SET_ACK(builder);
	}

	/// <summary>
	/// StartObject(6) reserves slots 0 to 5. Every Add here writes nothing when its value equals 0,
	/// so the getters then return their 0 defaults.
	/// </summary>
	public static void StartGS_WORK_USER_COMPLETE_FAIL_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
	public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
	public static void AddIDX(FlatBufferBuilder builder, long IDX) { builder.AddLong(1, IDX, 0); }
	public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(2, UserID, 0); }
	public static void AddTargetIDX(FlatBufferBuilder builder, long TargetIDX) { builder.AddLong(3, TargetIDX, 0); }
	public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(4, CommandType, 0); }
	public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(5, Kind, 0); }
	public static Offset<GS_WORK_USER_COMPLETE_FAIL_SET_ACK> EndGS_WORK_USER_COMPLETE_FAIL_SET_ACK(FlatBufferBuilder builder) {
		int o = builder.EndObject();
		return new Offset<GS_WORK_USER_COMPLETE_FAIL_SET_ACK>(o);
	}
	public static void FinishGS_WORK_USER_COMPLETE_FAIL_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_USER_COMPLETE_FAIL_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
