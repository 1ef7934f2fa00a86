/*
 * Reads and writes a FlatBuffers reply table of fourteen slots: thirteen scalars and a vector of
 * ITEM tables. Reading goes through GetRootAs and lazy accessors over the shared buffer. When
 * writing, every ITEM table and then the Items vector must be built before StartObject, because
 * the builder cannot begin one object while another is open. After that come the scalars and the
 * vector offset, then End and Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_IMMEDIATE_COMMAND_RSSKILL_ACK : Table {
  public static GS_IMMEDIATE_COMMAND_RSSKILL_ACK GetRootAsGS_IMMEDIATE_COMMAND_RSSKILL_ACK(ByteBuffer _bb) { return GetRootAsGS_IMMEDIATE_COMMAND_RSSKILL_ACK(_bb, new GS_IMMEDIATE_COMMAND_RSSKILL_ACK()); }
  /// <summary>
  /// Passing an existing obj lets a caller reuse one wrapper across messages instead of allocating
  /// a new one. __init only repoints it at the new buffer and table position.
  /// </summary>
  public static GS_IMMEDIATE_COMMAND_RSSKILL_ACK GetRootAsGS_IMMEDIATE_COMMAND_RSSKILL_ACK(ByteBuffer _bb, GS_IMMEDIATE_COMMAND_RSSKILL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_IMMEDIATE_COMMAND_RSSKILL_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Level is in slot 4, so its vtable entry is at 4 + 2 * 4 = 12. If a slot number changed on the
  /// writing side but not on the reading side, reads would land on the wrong field.
  /// </summary>
  public int Level { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Food { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ITEM GetItems(int j) { return GetItems(new ITEM(), j); }
  /// <summary>
  /// The field holds a relative offset to the vector, and __vector gives the start of its elements.
  /// Each element is a 4-byte offset, so item j sits at start + j * 4, and __indirect follows it to
  /// the ITEM table. The method returns null when no vector was written. j is expected to stay
  /// below ItemsLength.
  /// </summary>
  public ITEM GetItems(ITEM obj, int j) { int o = __offset(30); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 both for a missing vector and for an empty one.
  /// </summary>
  public int ItemsLength { get { int o = __offset(30); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_IMMEDIATE_COMMAND_RSSKILL_ACK> CreateGS_IMMEDIATE_COMMAND_RSSKILL_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long TARGETIDX = 0,
      int Kind = 0,
      int Cnt = 0,
      int Level = 0,
      short PosIndex = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long Gold = 0,
      long Value1 = 0,
      long Value2 = 0,
      VectorOffset ItemsOffset = default(VectorOffset)) {
    // The longs are added first, then the 4-byte vector offset and the ints, and the short comes
    // last, to reduce alignment padding. ItemsOffset must already have been created in this same
    // builder.
    builder.StartObject(14);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddValue2(builder, Value2);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddValue1(builder, Value1);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddGold(builder, Gold);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddSilver(builder, Silver);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddOil(builder, Oil);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddIron(builder, Iron);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddFood(builder, Food);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddItems(builder, ItemsOffset);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddLevel(builder, Level);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddCnt(builder, Cnt);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddKind(builder, Kind);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddResult(builder, Result);
    GS_IMMEDIATE_COMMAND_RSSKILL_ACK.AddPosIndex(builder, PosIndex);
    return GS_IMMEDIATE_COMMAND_RSSKILL_ACK.EndGS_IMMEDIATE_COMMAND_RSSKILL_ACK(builder);
  }

  public static void StartGS_IMMEDIATE_COMMAND_RSSKILL_ACK(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(2, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(3, Cnt, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(4, Level, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(5, PosIndex, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(6, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(7, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(8, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(9, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(10, Gold, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(11, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(12, Value2, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default here, so the field is left out.
  /// Readers then see ItemsLength 0 and GetItems returning null.
  /// </summary>
  public static void AddItems(FlatBufferBuilder builder, VectorOffset ItemsOffset) { builder.AddOffset(13, ItemsOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so offsets are added from the last element down, and element
  /// 0 ends up first in memory. For three items the calls run data[2], data[1], data[0], each as a
  /// 4-byte entry with 4-byte alignment.
  /// </summary>
  public static VectorOffset CreateItemsVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Callers that build the vector without an array follow this call with one builder.AddOffset per
  /// item in reverse order, then builder.EndVector.
  /// </summary>
  public static void StartItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_IMMEDIATE_COMMAND_RSSKILL_ACK> EndGS_IMMEDIATE_COMMAND_RSSKILL_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_IMMEDIATE_COMMAND_RSSKILL_ACK>(o);
  }
  public static void FinishGS_IMMEDIATE_COMMAND_RSSKILL_ACKBuffer(FlatBufferBuilder builder, Offset<GS_IMMEDIATE_COMMAND_RSSKILL_ACK> offset) { builder.Finish(offset.Value); }
}


}
