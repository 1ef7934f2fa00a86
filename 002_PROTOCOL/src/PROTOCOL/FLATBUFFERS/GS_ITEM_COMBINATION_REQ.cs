/*
 * Serializes and reads a two-field FlatBuffers table holding int CombKind and CombCount. It is
 * written through Create or through Start, the Add methods and End in that order, and read back
 * after GetRootAs locates the table.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_ITEM_COMBINATION_REQ : Table {
  public GS_ITEM_COMBINATION_REQ() { }
  public static GS_ITEM_COMBINATION_REQ GetRootAsGS_ITEM_COMBINATION_REQ(ByteBuffer _bb) { return GetRootAsGS_ITEM_COMBINATION_REQ(_bb, new GS_ITEM_COMBINATION_REQ()); }
  public static GS_ITEM_COMBINATION_REQ GetRootAsGS_ITEM_COMBINATION_REQ(ByteBuffer _bb, GS_ITEM_COMBINATION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ITEM_COMBINATION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 maps to field index 0 and slot 6 to index 1. The builder skips a field equal to
  /// its default 0, so it reads back as 0 and cannot be told apart from a missing field.
  /// </summary>
  public int CombKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CombCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ITEM_COMBINATION_REQ> CreateGS_ITEM_COMBINATION_REQ(FlatBufferBuilder builder,
      int CombKind = 0,
      int CombCount = 0) {
    builder.StartObject(2);
    GS_ITEM_COMBINATION_REQ.AddCombCount(builder, CombCount);
    GS_ITEM_COMBINATION_REQ.AddCombKind(builder, CombKind);
    return GS_ITEM_COMBINATION_REQ.EndGS_ITEM_COMBINATION_REQ(builder);
  }

  public static void StartGS_ITEM_COMBINATION_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddCombKind(FlatBufferBuilder builder, int CombKind) { builder.AddInt(0, CombKind, 0); }
  public static void AddCombCount(FlatBufferBuilder builder, int CombCount) { builder.AddInt(1, CombCount, 0); }
  public static Offset<GS_ITEM_COMBINATION_REQ> EndGS_ITEM_COMBINATION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ITEM_COMBINATION_REQ>(o);
  }
  /// <summary>
  /// Finish must follow End, because it writes the root offset that GetRootAs reads.
  /// </summary>
  public static void FinishGS_ITEM_COMBINATION_REQBuffer(FlatBufferBuilder builder, Offset<GS_ITEM_COMBINATION_REQ> offset) { builder.Finish(offset.Value); }
};


}
