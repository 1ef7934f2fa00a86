/*
 * Reads and builds one FlatBuffers table: a result code, two long indices, a command type, three
 * ints, a short position, seven long values such as Food, Gold and the two times, two extra longs
 * and a vector of ITEM tables. A reader calls a GetRoot method on a finished buffer and reads
 * properties, each of which looks its field up through the table's vtable and falls back to zero
 * when the field is absent. A writer builds any ITEM vector first, then calls Create, or Start,
 * the Add methods and End, and finally Finish. Readers and writers must agree on field ids 0 to
 * 17.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

	public sealed class GS_COMMAND_CARRIER_ACK : Table {
	  public static GS_COMMAND_CARRIER_ACK GetRootAsGS_COMMAND_CARRIER_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_CARRIER_ACK(_bb, new GS_COMMAND_CARRIER_ACK()); }
	  /// <summary>
	  /// The four bytes at the buffer's Position hold the root table's offset relative to that
	  /// Position, so with Position 0 and a stored 12 the table starts at byte 12; this works only
	  /// on a buffer completed by Finish.
	  /// </summary>
	  public static GS_COMMAND_CARRIER_ACK GetRootAsGS_COMMAND_CARRIER_ACK(ByteBuffer _bb, GS_COMMAND_CARRIER_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	  public GS_COMMAND_CARRIER_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	  /// <summary> true : 성공, false : 실패 </summary>
	  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  /// <summary> 임무대상자</summary>
	  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  /// <summary> @brief 임무담당자</summary>
	  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  /// <summary>
	  /// Each property reads vtable slot 4 + 2 × field id, so CommandType, id 3, reads slot 10;
	  /// __offset gives 0 when the slot is missing or empty and the property then returns 0, so a
	  /// stored zero and an absent field read the same.
	  /// </summary>
	  public sbyte CommandType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
	  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  public int Cnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  public int Level { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  /// <summary> 위치 인덱스</summary>
	  public short PosIndex { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
	  public long Food { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public long Iron { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public long Oil { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public long Silver { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public long Gold { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public long StartTime { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public long CompleteTime { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public long Value1 { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public long Value2 { get { int o = __offset(36); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public ITEM GetCostItem(int j) { return GetCostItem(new ITEM(), j); }
	  /// <summary>
	  /// Slot 38 is field id 17; each element is a 4-byte relative offset, so element j sits at the
	  /// vector start + j × 4 and __indirect follows it to the ITEM table. Returns null when the
	  /// vector was never written, and j must stay below CostItemLength because no bound is checked
	  /// here.
	  /// </summary>
	  public ITEM GetCostItem(ITEM obj, int j) { int o = __offset(38); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
	  public int CostItemLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }

	  public static Offset<GS_COMMAND_CARRIER_ACK> CreateGS_COMMAND_CARRIER_ACK(FlatBufferBuilder builder,
	      int Result = 0,
	      long TARGETIDX = 0,
	      long WORKIDX = 0,
	      sbyte CommandType = 0,
	      int Kind = 0,
	      int Cnt = 0,
	      int Level = 0,
	      short PosIndex = 0,
	      long Food = 0,
	      long Iron = 0,
	      long Oil = 0,
	      long Silver = 0,
	      long Gold = 0,
	      long StartTime = 0,
	      long CompleteTime = 0,
	      long Value1 = 0,
	      long Value2 = 0,
	      VectorOffset CostItemOffset = default(VectorOffset)) {
	    builder.StartObject(18);
	    // Fields go in eight-byte values first, then four-byte values and the vector offset, then
	    // the short and the sbyte, which keeps alignment padding low; the order changes only the
	    // layout, not what a reader gets back.
	    GS_COMMAND_CARRIER_ACK.AddValue2(builder, Value2);
	    GS_COMMAND_CARRIER_ACK.AddValue1(builder, Value1);
	    GS_COMMAND_CARRIER_ACK.AddCompleteTime(builder, CompleteTime);
	    GS_COMMAND_CARRIER_ACK.AddStartTime(builder, StartTime);
	    GS_COMMAND_CARRIER_ACK.AddGold(builder, Gold);
	    GS_COMMAND_CARRIER_ACK.AddSilver(builder, Silver);
	    GS_COMMAND_CARRIER_ACK.AddOil(builder, Oil);
	    GS_COMMAND_CARRIER_ACK.AddIron(builder, Iron);
	    GS_COMMAND_CARRIER_ACK.AddFood(builder, Food);
	    GS_COMMAND_CARRIER_ACK.AddWORKIDX(builder, WORKIDX);
	    GS_COMMAND_CARRIER_ACK.AddTARGETIDX(builder, TARGETIDX);
	    GS_COMMAND_CARRIER_ACK.AddCostItem(builder, CostItemOffset);
	    GS_COMMAND_CARRIER_ACK.AddLevel(builder, Level);
	    GS_COMMAND_CARRIER_ACK.AddCnt(builder, Cnt);
	    GS_COMMAND_CARRIER_ACK.AddKind(builder, Kind);
	    GS_COMMAND_CARRIER_ACK.AddResult(builder, Result);
	    GS_COMMAND_CARRIER_ACK.AddPosIndex(builder, PosIndex);
	    GS_COMMAND_CARRIER_ACK.AddCommandType(builder, CommandType);
	    return GS_COMMAND_CARRIER_ACK.EndGS_COMMAND_CARRIER_ACK(builder);
	  }

	  public static void StartGS_COMMAND_CARRIER_ACK(FlatBufferBuilder builder) { builder.StartObject(18); }
	  /// <summary>
	  /// The builder skips a value equal to the default 0 unless it forces defaults, so
	  /// AddResult(builder, 0) writes nothing and Result still reads back as 0.
	  /// </summary>
	  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
	  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
	  public static void AddWORKIDX(FlatBufferBuilder builder, long WORKIDX) { builder.AddLong(2, WORKIDX, 0); }
	  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(3, CommandType, 0); }
	  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(4, Kind, 0); }
	  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(5, Cnt, 0); }
	  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(6, Level, 0); }
	  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(7, PosIndex, 0); }
	  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(8, Food, 0); }
	  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(9, Iron, 0); }
	  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(10, Oil, 0); }
	  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(11, Silver, 0); }
	  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(12, Gold, 0); }
	  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(13, StartTime, 0); }
	  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(14, CompleteTime, 0); }
	  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(15, Value1, 0); }
	  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(16, Value2, 0); }
	  public static void AddCostItem(FlatBufferBuilder builder, VectorOffset CostItemOffset) { builder.AddOffset(17, CostItemOffset.Value, 0); }
	  /// <summary>
	  /// Offsets go in from last to first because the builder fills its buffer from the back, so
	  /// data[0] ends up as element 0; each offset must name an ITEM already finished in the same
	  /// builder.
	  /// </summary>
	  public static VectorOffset CreateCostItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
	  public static void StartCostItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
	  public static Offset<GS_COMMAND_CARRIER_ACK> EndGS_COMMAND_CARRIER_ACK(FlatBufferBuilder builder) {
	    int o = builder.EndObject();
	    return new Offset<GS_COMMAND_CARRIER_ACK>(o);
	  }
	  /// <summary>
	  /// Writes the root offset that GetRootAsGS_COMMAND_CARRIER_ACK later reads; call it once,
	  /// after End, before the bytes are sent.
	  /// </summary>
	  public static void FinishGS_COMMAND_CARRIER_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_CARRIER_ACK> offset) { builder.Finish(offset.Value); }
	};


}
