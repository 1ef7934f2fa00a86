/*
 * Encodes the request to hire an extra work slot as a two-field FlatBuffers table holding the
 * longs GoldCur and HireTime, both defaulting to 0. Build it with CreateGS_WORKSLOT_HIRE_REQ, or
 * with Start, AddGoldCur, AddHireTime and End, and then Finish. Read it with
 * GetRootAsGS_WORKSLOT_HIRE_REQ, whose getters read from the buffer without copying it.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 일감용역 추가고용하기
/// </summary>
public sealed class GS_WORKSLOT_HIRE_REQ : Table {
	public static GS_WORKSLOT_HIRE_REQ GetRootAsGS_WORKSLOT_HIRE_REQ(ByteBuffer _bb) { return GetRootAsGS_WORKSLOT_HIRE_REQ(_bb, new GS_WORKSLOT_HIRE_REQ()); }
	public static GS_WORKSLOT_HIRE_REQ GetRootAsGS_WORKSLOT_HIRE_REQ(ByteBuffer _bb, GS_WORKSLOT_HIRE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	public GS_WORKSLOT_HIRE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	public long GoldCur { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	/// <summary>
	/// HireTime is slot 1, so its vtable entry is at 4 + 2 × 1 = 6. If the sender passed 0, nothing
	/// was written and this getter returns 0.
	/// </summary>
	public long HireTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

	public static Offset<GS_WORKSLOT_HIRE_REQ> CreateGS_WORKSLOT_HIRE_REQ(FlatBufferBuilder builder,
	    long GoldCur = 0,
	    long HireTime = 0) {
		builder.StartObject(2);
		GS_WORKSLOT_HIRE_REQ.AddHireTime(builder, HireTime);
		GS_WORKSLOT_HIRE_REQ.AddGoldCur(builder, GoldCur);
		return GS_WORKSLOT_HIRE_REQ.EndGS_WORKSLOT_HIRE_REQ(builder);
	}

	/// <summary>
	/// The 2 passed to StartObject is the slot count, so every slot number used by the Add methods
	/// must stay below 2.
	/// </summary>
	public static void StartGS_WORKSLOT_HIRE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
	public static void AddGoldCur(FlatBufferBuilder builder, long GoldCur) { builder.AddLong(0, GoldCur, 0); }
	public static void AddHireTime(FlatBufferBuilder builder, long HireTime) { builder.AddLong(1, HireTime, 0); }
	public static Offset<GS_WORKSLOT_HIRE_REQ> EndGS_WORKSLOT_HIRE_REQ(FlatBufferBuilder builder) {
		int o = builder.EndObject();
		return new Offset<GS_WORKSLOT_HIRE_REQ>(o);
	}
	public static void FinishGS_WORKSLOT_HIRE_REQBuffer(FlatBufferBuilder builder, Offset<GS_WORKSLOT_HIRE_REQ> offset) { builder.Finish(offset.Value); }
};


}
