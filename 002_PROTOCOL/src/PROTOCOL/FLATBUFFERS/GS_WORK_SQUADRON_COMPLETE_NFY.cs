/*
 * Carries a squadron work-completion notice made of an int Result, a nested SQUADRON table, a long
 * WorkID and an sbyte WorkType. The SQUADRON is a separate table referenced by offset. A
 * FlatBufferBuilder builds one table at a time, so the sender must finish the SQUADRON before
 * StartGS_WORK_SQUADRON_COMPLETE_NFY or Create opens this one. Readers get the scalars directly
 * from the buffer and get the squadron through GetSquadron, which follows the stored offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 스쿼드론의 작업이 완료되었다.
/// 만약 시간초과로 인한 상태 체크가 아닌 스쿼드론의 작업 완료에 대한 요청으로 인함 이라면 작업 보상에 대한 처리를 한다.
/// </summary>
public sealed class GS_WORK_SQUADRON_COMPLETE_NFY : Table {
	public static GS_WORK_SQUADRON_COMPLETE_NFY GetRootAsGS_WORK_SQUADRON_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_SQUADRON_COMPLETE_NFY(_bb, new GS_WORK_SQUADRON_COMPLETE_NFY()); }
	public static GS_WORK_SQUADRON_COMPLETE_NFY GetRootAsGS_WORK_SQUADRON_COMPLETE_NFY(ByteBuffer _bb, GS_WORK_SQUADRON_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	public GS_WORK_SQUADRON_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	/// <summary>
	/// Each read allocates a new SQUADRON wrapper. Calling GetSquadron with a kept instance avoids
	/// that allocation in loops.
	/// </summary>
	public SQUADRON Squadron { get { return GetSquadron(new SQUADRON()); } }
	/// <summary>
	/// The slot holds a relative offset, and __indirect turns it into the nested table's absolute
	/// position. An unwritten slot yields null rather than an empty SQUADRON, so callers must check
	/// for null.
	/// </summary>
	public SQUADRON GetSquadron(SQUADRON obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
	public long WorkID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	/// <summary>
	/// WorkType is one signed byte in slot 3 (vtable offset 10), so it ranges from -128 to 127. A
	/// value of 0 is both the default and the result for an unwritten field.
	/// </summary>
	public sbyte WorkType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

	public static Offset<GS_WORK_SQUADRON_COMPLETE_NFY> CreateGS_WORK_SQUADRON_COMPLETE_NFY(FlatBufferBuilder builder,
	    int Result = 0,
	    Offset<SQUADRON> SquadronOffset = default(Offset<SQUADRON>),
	    long WorkID = 0,
	    sbyte WorkType = 0) {
		builder.StartObject(4);
		// The fields are added from largest to smallest: the long, then the 4-byte offset and the
		// int, then the sbyte. This limits padding, and the slot numbers, not the call order,
		// decide where readers look.
		GS_WORK_SQUADRON_COMPLETE_NFY.AddWorkID(builder, WorkID);
		// A default Offset<SQUADRON> has Value 0, which equals AddOffset's default, so nothing is
		// written and the Squadron getter later returns null.
		GS_WORK_SQUADRON_COMPLETE_NFY.AddSquadron(builder, SquadronOffset);
		GS_WORK_SQUADRON_COMPLETE_NFY.AddResult(builder, Result);
		GS_WORK_SQUADRON_COMPLETE_NFY.AddWorkType(builder, WorkType);
		return GS_WORK_SQUADRON_COMPLETE_NFY.EndGS_WORK_SQUADRON_COMPLETE_NFY(builder);
	}

	public static void StartGS_WORK_SQUADRON_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
	public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
	public static void AddSquadron(FlatBufferBuilder builder, Offset<SQUADRON> SquadronOffset) { builder.AddOffset(1, SquadronOffset.Value, 0); }
	public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(2, WorkID, 0); }
	public static void AddWorkType(FlatBufferBuilder builder, sbyte WorkType) { builder.AddSbyte(3, WorkType, 0); }
	public static Offset<GS_WORK_SQUADRON_COMPLETE_NFY> EndGS_WORK_SQUADRON_COMPLETE_NFY(FlatBufferBuilder builder) {
		int o = builder.EndObject();
		return new Offset<GS_WORK_SQUADRON_COMPLETE_NFY>(o);
	}
	public static void FinishGS_WORK_SQUADRON_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_SQUADRON_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
