/*
 * Reads and builds a FlatBuffers table with a result code, two long indices, a command type,
 * carrier kind, count and level, a short position, seven longs such as Food, Gold and the two
 * times, two extra longs and an ITEM vector. Properties resolve their field through the vtable at
 * bb_pos and return zero for anything not written. Building starts with the ITEM vector, then
 * Create or the Start, Add and End sequence, then Finish, which records the root offset that
 * GetRoot reads back. The field ids 0 to 17 used by the Add methods fix the slots the properties
 * read, so both must change together.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

	/// <summary>
	/// An instance is only a view: bb and bb_pos, set through __init, are its whole state, so the
	/// underlying buffer must stay unchanged while properties are read.
	/// </summary>
	public sealed class GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK : Table {
	  public static GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK GetRootAsGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(_bb, new GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK()); }
	  /// <summary>
	  /// Passing an existing instance repoints it at this buffer instead of allocating, which lets
	  /// one object be reused across many messages.
	  /// </summary>
	  public static GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK GetRootAsGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(ByteBuffer _bb, GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
	  public GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

	  /// <summary> true : 성공, false : 실패 </summary>
	  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  /// <summary> 임무대상자</summary>
	  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  /// <summary> @brief 임무담당자</summary>
	  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
	  public sbyte CommandType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
	  /// <summary>
	  /// CarrierKind is field id 4, so its slot is 4 + 2 × 4 = 12; the int sits at bb_pos plus the
	  /// offset stored in that slot, not at a fixed position.
	  /// </summary>
	  public int CarrierKind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  public int Cnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  public int CarrierLevel { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
	  public short CarrierPosIndex { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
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
	  /// Reusing obj avoids one allocation per element; the call still returns null when slot 38 is
	  /// empty, and j must be below CostItemLength since the index is not checked.
	  /// </summary>
	  public ITEM GetCostItem(ITEM obj, int j) { int o = __offset(38); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
	  /// <summary>
	  /// Returns 0 both when the vector is absent and when it was written empty.
	  /// </summary>
	  public int CostItemLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }

	  /// <summary>
	  /// Any ITEM vector must already be built with CreateCostItemVector, because the builder
	  /// cannot start a vector while this table is open.
	  /// </summary>
	  public static Offset<GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK> CreateGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(FlatBufferBuilder builder,
	      int Result = 0,
	      long TARGETIDX = 0,
	      long WORKIDX = 0,
	      sbyte CommandType = 0,
	      int CarrierKind = 0,
	      int Cnt = 0,
	      int CarrierLevel = 0,
	      short CarrierPosIndex = 0,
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
	    // Opens a table with 18 vtable slots, one for each field id from 0 to 17.
	    builder.StartObject(18);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddValue2(builder, Value2);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddValue1(builder, Value1);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddCompleteTime(builder, CompleteTime);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddStartTime(builder, StartTime);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddGold(builder, Gold);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddSilver(builder, Silver);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddOil(builder, Oil);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddIron(builder, Iron);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddFood(builder, Food);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddWORKIDX(builder, WORKIDX);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddTARGETIDX(builder, TARGETIDX);
	    // The vector offset is added with the four-byte values; a default VectorOffset has Value 0
	    // and is skipped, leaving CostItemLength at 0.
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddCostItem(builder, CostItemOffset);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddCarrierLevel(builder, CarrierLevel);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddCnt(builder, Cnt);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddCarrierKind(builder, CarrierKind);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddResult(builder, Result);
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddCarrierPosIndex(builder, CarrierPosIndex);
	    // The one-byte field goes last so no padding is needed after the larger fields.
	    GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.AddCommandType(builder, CommandType);
	    return GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK.EndGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(builder);
	  }

	  /// <summary>
	  /// When building by hand, call this, then any Add methods in any order, then End; each field
	  /// should be added at most once per table.
	  /// </summary>
	  public static void StartGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(FlatBufferBuilder builder) { builder.StartObject(18); }
	  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
	  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
	  public static void AddWORKIDX(FlatBufferBuilder builder, long WORKIDX) { builder.AddLong(2, WORKIDX, 0); }
	  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(3, CommandType, 0); }
	  public static void AddCarrierKind(FlatBufferBuilder builder, int CarrierKind) { builder.AddInt(4, CarrierKind, 0); }
	  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(5, Cnt, 0); }
	  public static void AddCarrierLevel(FlatBufferBuilder builder, int CarrierLevel) { builder.AddInt(6, CarrierLevel, 0); }
	  public static void AddCarrierPosIndex(FlatBufferBuilder builder, short CarrierPosIndex) { builder.AddShort(7, CarrierPosIndex, 0); }
	  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(8, Food, 0); }
	  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(9, Iron, 0); }
	  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(10, Oil, 0); }
	  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(11, Silver, 0); }
	  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(12, Gold, 0); }
	  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(13, StartTime, 0); }
	  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(14, CompleteTime, 0); }
	  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(15, Value1, 0); }
	  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(16, Value2, 0); }
	  /// <summary>
	  /// The offset must come from a vector already ended in this builder, since it is stored
	  /// relative to where the field is written.
	  /// </summary>
	  public static void AddCostItem(FlatBufferBuilder builder, VectorOffset CostItemOffset) { builder.AddOffset(17, CostItemOffset.Value, 0); }
	  public static VectorOffset CreateCostItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
	  /// <summary>
	  /// The caller then adds numElems ITEM offsets in reverse order and calls builder.EndVector to
	  /// obtain the VectorOffset.
	  /// </summary>
	  public static void StartCostItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
	  /// <summary>
	  /// Closes the open table, writes or reuses a matching vtable, and returns the table's
	  /// position for Finish or for a parent table.
	  /// </summary>
	  public static Offset<GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK> EndGS_COMMAND_CARRIER_UPGRADE_TYPE_ACK(FlatBufferBuilder builder) {
	    int o = builder.EndObject();
	    return new Offset<GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK>(o);
	  }
	  public static void FinishGS_COMMAND_CARRIER_UPGRADE_TYPE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK> offset) { builder.Finish(offset.Value); }
	};


}
