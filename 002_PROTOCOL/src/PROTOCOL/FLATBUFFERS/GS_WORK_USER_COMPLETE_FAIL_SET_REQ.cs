/*
 * Encodes seven scalar fields for one user command as a flat FlatBuffers table with no nested
 * tables: IDX, UserID, TargetIDX, CommandType, Kind, and the time pair StartTime and
 * CompletetTime. Build it with CreateGS_WORK_USER_COMPLETE_FAIL_SET_REQ, or with Start, the Add
 * calls in any order and End, and then Finish. Read it with
 * GetRootAsGS_WORK_USER_COMPLETE_FAIL_SET_REQ. Every field defaults to 0 and is omitted when its
 * value is 0, so a reader sees the same values whether a field was sent as 0 or left out.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// [경쟁력 보완] 유저명령 지속시간만큼 경과 -> 보상(실패)
/// RDB전환에 따른 유저별 스쿼드론 작업 완료시간 체크 수정([ADD] IDX)
/// </summary>
public sealed class GS_WORK_USER_COMPLETE_FAIL_SET_REQ : Table {
	public static GS_WORK_USER_COMPLETE_FAIL_SET_REQ GetRootAsGS_WORK_USER_COMPLETE_FAIL_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_WORK_USER_COMPLETE_FAIL_SET_REQ(_bb, new GS_WORK_USER_COMPLETE_FAIL_SET_REQ()); }
	public static GS_WORK_USER_COMPLETE_FAIL_SET_REQ GetRootAsGS_WORK_USER_COMPLETE_FAIL_SET_REQ(ByteBuffer _bb, GS_WORK_USER_COMPLETE_FAIL_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	public GS_WORK_USER_COMPLETE_FAIL_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	/// <summary>
	/// IDX is slot 0 here, one lower than in GS_WORK_USER_COMPLETE_FAIL_SET_ACK, where Result holds
	/// slot 0.
	/// </summary>
	public long IDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	public long TargetIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	public sbyte CommandType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
	public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	/// <summary>
	/// StartTime and CompletetTime are plain longs. This class sets no unit for them and does not
	/// check that CompletetTime comes after StartTime.
	/// </summary>
	public long StartTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	/// <summary>
	/// CompletetTime is the last slot, 6, at vtable offset 4 + 2 × 6 = 16.
	/// </summary>
	public long CompletetTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

	public static Offset<GS_WORK_USER_COMPLETE_FAIL_SET_REQ> CreateGS_WORK_USER_COMPLETE_FAIL_SET_REQ(FlatBufferBuilder builder,
	    long IDX = 0,
	    long UserID = 0,
	    long Target_IDX = 0,
	    sbyte CommandType = 0,
	    int Kind = 0,
	    long StartTime = 0,
	    long CompletetTime = 0) {
		builder.StartObject(7);
		// The five longs go in first, then the int Kind, then the sbyte CommandType, largest to
		// smallest to limit alignment padding. The parameter Target_IDX is passed on to
		// AddTargetIDX.
		GS_WORK_USER_COMPLETE_FAIL_SET_REQ.AddCompletetTime(builder, CompletetTime);
		GS_WORK_USER_COMPLETE_FAIL_SET_REQ.AddStartTime(builder, StartTime);
		GS_WORK_USER_COMPLETE_FAIL_SET_REQ.AddTargetIDX(builder, Target_IDX);
		GS_WORK_USER_COMPLETE_FAIL_SET_REQ.AddUserID(builder, UserID);
		GS_WORK_USER_COMPLETE_FAIL_SET_REQ.AddIDX(builder, IDX);
		GS_WORK_USER_COMPLETE_FAIL_SET_REQ.AddKind(builder, Kind);
		GS_WORK_USER_COMPLETE_FAIL_SET_REQ.AddCommandType(builder, CommandType);
		return GS_WORK_USER_COMPLETE_FAIL_SET_REQ.EndGS_WORK_USER_COMPLETE_FAIL_SET_REQ(builder);
	}

	/// <summary>
	/// StartObject(7) reserves slots 0 to 6, so every Add method's slot number must stay within
	/// that range.
	/// </summary>
	public static void StartGS_WORK_USER_COMPLETE_FAIL_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(7); }
	public static void AddIDX(FlatBufferBuilder builder, long IDX) { builder.AddLong(0, IDX, 0); }
	public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
	public static void AddTargetIDX(FlatBufferBuilder builder, long TargetIDX) { builder.AddLong(2, TargetIDX, 0); }
	/// <summary>
	/// CommandType is stored as one signed byte, so callers must fit it into -128 to 127 before
	/// this call.
	/// </summary>
	public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(3, CommandType, 0); }
	public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(4, Kind, 0); }
	public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(5, StartTime, 0); }
	public static void AddCompletetTime(FlatBufferBuilder builder, long CompletetTime) { builder.AddLong(6, CompletetTime, 0); }
	public static Offset<GS_WORK_USER_COMPLETE_FAIL_SET_REQ> EndGS_WORK_USER_COMPLETE_FAIL_SET_REQ(FlatBufferBuilder builder) {
		int o = builder.EndObject();
		return new Offset<GS_WORK_USER_COMPLETE_FAIL_SET_REQ>(o);
	}
	public static void FinishGS_WORK_USER_COMPLETE_FAIL_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_WORK_USER_COMPLETE_FAIL_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
