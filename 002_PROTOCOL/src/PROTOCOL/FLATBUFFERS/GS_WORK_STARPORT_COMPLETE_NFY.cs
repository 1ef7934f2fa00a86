/*
 * Carries a starport work-completion notice made of an int Result, a long WorkID and a nested
 * SQUADRON table. Its fields resemble those of GS_WORK_SQUADRON_COMPLETE_NFY without WorkType, but
 * they use different slot numbers. The two layouts therefore cannot be read with each other's
 * class. The SQUADRON must be built first, and its offset is then passed to Create or AddSquadron.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 스쿼드론의 작업이 완료되었다.
/// 만약 시간초과로 인한 상태 체크가 아닌 스쿼드론의 작업 완료에 대한 요청으로 인함 이라면 작업 보상에 대한 처리를 한다.
/// </summary>
public sealed class GS_WORK_STARPORT_COMPLETE_NFY : Table {
	public static GS_WORK_STARPORT_COMPLETE_NFY GetRootAsGS_WORK_STARPORT_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_STARPORT_COMPLETE_NFY(_bb, new GS_WORK_STARPORT_COMPLETE_NFY()); }
	public static GS_WORK_STARPORT_COMPLETE_NFY GetRootAsGS_WORK_STARPORT_COMPLETE_NFY(ByteBuffer _bb, GS_WORK_STARPORT_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	public GS_WORK_STARPORT_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	/// <summary>
	/// WorkID is slot 1 here (offset 6), whereas the squadron notice puts it in slot 2.
	/// </summary>
	public long WorkID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	public SQUADRON Squadron { get { return GetSquadron(new SQUADRON()); } }
	/// <summary>
	/// Squadron is slot 2 here (vtable offset 8), not slot 1 as in the squadron notice. An
	/// unwritten slot returns null.
	/// </summary>
	public SQUADRON GetSquadron(SQUADRON obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

	public static Offset<GS_WORK_STARPORT_COMPLETE_NFY> CreateGS_WORK_STARPORT_COMPLETE_NFY(FlatBufferBuilder builder,
	    int Result = 0,
	    long WorkID = 0,
	    Offset<SQUADRON> SquadronOffset = default(Offset<SQUADRON>)) {
		builder.StartObject(3);
		// WorkID, the only 8-byte field, is added first and the two 4-byte entries follow, which
		// keeps padding down.
		GS_WORK_STARPORT_COMPLETE_NFY.AddWorkID(builder, WorkID);
		GS_WORK_STARPORT_COMPLETE_NFY.AddSquadron(builder, SquadronOffset);
		GS_WORK_STARPORT_COMPLETE_NFY.AddResult(builder, Result);
		return GS_WORK_STARPORT_COMPLETE_NFY.EndGS_WORK_STARPORT_COMPLETE_NFY(builder);
	}

	public static void StartGS_WORK_STARPORT_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
	public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
	public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(1, WorkID, 0); }
	public static void AddSquadron(FlatBufferBuilder builder, Offset<SQUADRON> SquadronOffset) { builder.AddOffset(2, SquadronOffset.Value, 0); }
	public static Offset<GS_WORK_STARPORT_COMPLETE_NFY> EndGS_WORK_STARPORT_COMPLETE_NFY(FlatBufferBuilder builder) {
		int o = builder.EndObject();
		return new Offset<GS_WORK_STARPORT_COMPLETE_NFY>(o);
	}
	/// <summary>
	/// Finish writes the root offset in front of the table. GetRootAsGS_WORK_STARPORT_COMPLETE_NFY
	/// reads that same offset back, so a buffer that skipped this step cannot be read as a root.
	/// </summary>
	public static void FinishGS_WORK_STARPORT_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_STARPORT_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
