// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read view over a table with ten slots, whose vtable offsets run from 4 to 22 in steps of 2.
/// </summary>
public sealed class GS_WORK_HOSPITAL_SET_REQ : Table {
  public static GS_WORK_HOSPITAL_SET_REQ GetRootAsGS_WORK_HOSPITAL_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_WORK_HOSPITAL_SET_REQ(_bb, new GS_WORK_HOSPITAL_SET_REQ()); }
  public static GS_WORK_HOSPITAL_SET_REQ GetRootAsGS_WORK_HOSPITAL_SET_REQ(ByteBuffer _bb, GS_WORK_HOSPITAL_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_HOSPITAL_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The six long fields use slots 0 to 5, at vtable offsets 4 to 14. Each reads 8 bytes at bb_pos
  /// plus the stored field offset, and returns 0 when the field is absent.
  /// </summary>
  public long Idx { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Food { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Immediately is a single signed byte in slot 6 (vtable offset 16), and reads as 0 when absent.
  /// </summary>
  public sbyte Immediately { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// UnitKind is slot 7 (vtable offset 18). Here UnitKind comes before UnitCount, the reverse of
  /// the slot order in GS_WORK_HOSPITAL_COMPLETE_ACK, so the two tables' slots do not line up.
  /// </summary>
  public int UnitKindLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public int GetUnitKind(int j) { int o = __offset(18); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetUnitKindBytes() { return __vector_as_arraysegment(18); }
  /// <summary>
  /// UnitCount is slot 8 (vtable offset 20). It is stored separately from UnitKind, and its length
  /// is read on its own.
  /// </summary>
  public int UnitCountLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public int GetUnitCount(int j) { int o = __offset(20); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetUnitCountBytes() { return __vector_as_arraysegment(20); }
  /// <summary>
  /// Asset allocates a new ASSET accessor on every read, while GetAsset(obj) reuses one. The field
  /// is in slot 9, at vtable offset 4 + 2*9 = 22, and returns null when absent.
  /// </summary>
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  public ASSET GetAsset(ASSET obj) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_WORK_HOSPITAL_SET_REQ> CreateGS_WORK_HOSPITAL_SET_REQ(FlatBufferBuilder builder,
      long Idx = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long Gold = 0,
      sbyte Immediately = 0,
      VectorOffset UnitKindOffset = default(VectorOffset),
      VectorOffset UnitCountOffset = default(VectorOffset),
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    // Fields are added widest first: the 8-byte longs, then the 4-byte offsets, then the 1-byte
    // sbyte. The builder pads each value to its own size, so this order keeps padding small. Slots
    // come from the Add methods, not from this order. Both vectors and the ASSET table must be
    // built before StartObject.
    builder.StartObject(10);
    GS_WORK_HOSPITAL_SET_REQ.AddIdx(builder, Idx);
    GS_WORK_HOSPITAL_SET_REQ.AddFood(builder, Food);
    GS_WORK_HOSPITAL_SET_REQ.AddIron(builder, Iron);
    GS_WORK_HOSPITAL_SET_REQ.AddOil(builder, Oil);
    GS_WORK_HOSPITAL_SET_REQ.AddSilver(builder, Silver);
    GS_WORK_HOSPITAL_SET_REQ.AddGold(builder, Gold);
    GS_WORK_HOSPITAL_SET_REQ.AddUnitKind(builder, UnitKindOffset);
    GS_WORK_HOSPITAL_SET_REQ.AddUnitCount(builder, UnitCountOffset);
    GS_WORK_HOSPITAL_SET_REQ.AddAsset(builder, AssetOffset);
    GS_WORK_HOSPITAL_SET_REQ.AddImmediately(builder, Immediately);
    return GS_WORK_HOSPITAL_SET_REQ.EndGS_WORK_HOSPITAL_SET_REQ(builder);
  }

  public static void StartGS_WORK_HOSPITAL_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddIdx(FlatBufferBuilder builder, long Idx) { builder.AddLong(0, Idx, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(1, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(2, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(3, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(4, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(5, Gold, 0); }
  /// <summary>
  /// The sbyte is skipped when it equals the default 0, so a 0 Immediately leaves slot 6 absent.
  /// </summary>
  public static void AddImmediately(FlatBufferBuilder builder, sbyte Immediately) { builder.AddSbyte(6, Immediately, 0); }
  public static void AddUnitKind(FlatBufferBuilder builder, VectorOffset UnitKindOffset) { builder.AddOffset(7, UnitKindOffset.Value, 0); }
  /// <summary>
  /// Ints are pushed last to first because the builder grows toward the front. For example, {3, 4}
  /// is added as 4, 3, so GetUnitKind(0) returns 3.
  /// </summary>
  public static VectorOffset CreateUnitKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartUnitKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddUnitCount(FlatBufferBuilder builder, VectorOffset UnitCountOffset) { builder.AddOffset(8, UnitCountOffset.Value, 0); }
  public static VectorOffset CreateUnitCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartUnitCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// A default AssetOffset of 0 matches the field default, so the field is omitted and Asset reads
  /// null.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(9, AssetOffset.Value, 0); }
  /// <summary>
  /// Returns the table's offset, which the caller passes to builder.Finish to make it the root, or
  /// stores in another table.
  /// </summary>
  public static Offset<GS_WORK_HOSPITAL_SET_REQ> EndGS_WORK_HOSPITAL_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_HOSPITAL_SET_REQ>(o);
  }
};


}
