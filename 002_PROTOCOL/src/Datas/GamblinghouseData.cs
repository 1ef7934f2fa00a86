// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table for one entry with four fields: a long CostAdd and the ints CostBase, Kind
/// and MaxPlayCount. Getters read fields in place and return 0 for any field the buffer omits.
/// CreateGamblinghouseData builds the entry in one call. Otherwise StartGamblinghouseData, the Add
/// methods and EndGamblinghouseData must run in order, and the offset goes into a
/// GamblinghouseDatas vector.
/// </summary>
public sealed class GamblinghouseData : Table {
  public static GamblinghouseData GetRootAsGamblinghouseData(ByteBuffer _bb) { return GetRootAsGamblinghouseData(_bb, new GamblinghouseData()); }
  public static GamblinghouseData GetRootAsGamblinghouseData(ByteBuffer _bb, GamblinghouseData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GamblinghouseData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// CostAdd is an 8-byte long and the other three fields are 4-byte ints. Each getter's width must
  /// match its Add method, or the read takes the wrong bytes.
  /// </summary>
  public long CostAdd { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int CostBase { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxPlayCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GamblinghouseData> CreateGamblinghouseData(FlatBufferBuilder builder,
      long costAdd = 0,
      int costBase = 0,
      int kind = 0,
      int maxPlayCount = 0) {
    builder.StartObject(4);
    // CostAdd, the only 8-byte field, goes in first so the builder aligns for it before the ints.
    // The ints follow in descending slot order, which changes only the layout.
    GamblinghouseData.AddCostAdd(builder, costAdd);
    GamblinghouseData.AddMaxPlayCount(builder, maxPlayCount);
    GamblinghouseData.AddKind(builder, kind);
    GamblinghouseData.AddCostBase(builder, costBase);
    return GamblinghouseData.EndGamblinghouseData(builder);
  }

  /// <summary>
  /// The 4 given to StartObject is the field count. It must cover the highest slot used, here slot
  /// 3 in AddMaxPlayCount.
  /// </summary>
  public static void StartGamblinghouseData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddCostAdd(FlatBufferBuilder builder, long costAdd) { builder.AddLong(0, costAdd, 0); }
  public static void AddCostBase(FlatBufferBuilder builder, int costBase) { builder.AddInt(1, costBase, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(2, kind, 0); }
  public static void AddMaxPlayCount(FlatBufferBuilder builder, int maxPlayCount) { builder.AddInt(3, maxPlayCount, 0); }
  public static Offset<GamblinghouseData> EndGamblinghouseData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GamblinghouseData>(o);
  }
};


}
