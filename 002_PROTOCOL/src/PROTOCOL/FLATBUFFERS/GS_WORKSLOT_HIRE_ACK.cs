/*
 * Reads and writes the reply to an extra work-slot hire as a FlatBuffers table with three scalar
 * fields: an int Result and the longs ExpireTime and TotalGold. A sender either calls
 * CreateGS_WORKSLOT_HIRE_ACK or calls Start, the Add methods and End in that order, and then calls
 * FinishGS_WORKSLOT_HIRE_ACKBuffer. A receiver wraps the finished bytes with
 * GetRootAsGS_WORKSLOT_HIRE_ACK, and each getter reads its value straight from the shared
 * ByteBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 일감용역 추가고용하기
/// </summary>
public sealed class GS_WORKSLOT_HIRE_ACK : Table {
	public static GS_WORKSLOT_HIRE_ACK GetRootAsGS_WORKSLOT_HIRE_ACK(ByteBuffer _bb) { return GetRootAsGS_WORKSLOT_HIRE_ACK(_bb, new GS_WORKSLOT_HIRE_ACK()); }
	/// <summary>
	/// The int at Position is the root offset, counted from Position, so adding the two gives the
	/// table's absolute start. Passing obj lets a caller reuse one wrapper across messages.
	/// </summary>
	public static GS_WORKSLOT_HIRE_ACK GetRootAsGS_WORKSLOT_HIRE_ACK(ByteBuffer _bb, GS_WORKSLOT_HIRE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	public GS_WORKSLOT_HIRE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	/// <summary>
	/// Slot n sits at vtable offset 4 + 2 × n, so Result (slot 0) is at 4 and TotalGold (slot 2) is
	/// at 8. When __offset returns 0 the field was never written, and the getter returns 0.
	/// </summary>
	public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	public long ExpireTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	public long TotalGold { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

	public static Offset<GS_WORKSLOT_HIRE_ACK> CreateGS_WORKSLOT_HIRE_ACK(FlatBufferBuilder builder,
	    int Result = 0,
	    long ExpireTime = 0,
	    long TotalGold = 0) {
		builder.StartObject(3);
		// The longs go in before the int, largest first, to limit alignment padding. A value equal
		// to the default 0 is not stored, so a reader cannot tell 0 apart from an absent field.
		GS_WORKSLOT_HIRE_ACK.AddTotalGold(builder, TotalGold);
		GS_WORKSLOT_HIRE_ACK.AddExpireTime(builder, ExpireTime);
		GS_WORKSLOT_HIRE_ACK.AddResult(builder, Result);
		return GS_WORKSLOT_HIRE_ACK.EndGS_WORKSLOT_HIRE_ACK(builder);
	}

	public static void StartGS_WORKSLOT_HIRE_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
	public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
	public static void AddExpireTime(FlatBufferBuilder builder, long ExpireTime) { builder.AddLong(1, ExpireTime, 0); }
	public static void AddTotalGold(FlatBufferBuilder builder, long TotalGold) { builder.AddLong(2, TotalGold, 0); }
	public static Offset<GS_WORKSLOT_HIRE_ACK> EndGS_WORKSLOT_HIRE_ACK(FlatBufferBuilder builder) {
		int o = builder.EndObject();
		return new Offset<GS_WORKSLOT_HIRE_ACK>(o);
	}
	public static void FinishGS_WORKSLOT_HIRE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORKSLOT_HIRE_ACK> offset) { builder.Finish(offset.Value); }
};


}
