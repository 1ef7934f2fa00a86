/*
 * Reads and builds a FlatBuffers table with the same UID and item fields as GS_FORGE_DELETE_ACK
 * but no Result, so every field sits one slot lower: UID in slot 0 through ItemCountSub in slot 3.
 * Readers get 0 for any absent field.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FORGE_DELETE_REQ : Table {
  public static GS_FORGE_DELETE_REQ GetRootAsGS_FORGE_DELETE_REQ(ByteBuffer _bb) { return GetRootAsGS_FORGE_DELETE_REQ(_bb, new GS_FORGE_DELETE_REQ()); }
  /// <summary>
  /// Reinitializes obj instead of allocating, so a caller can reread many messages with one
  /// instance.
  /// </summary>
  public static GS_FORGE_DELETE_REQ GetRootAsGS_FORGE_DELETE_REQ(ByteBuffer _bb, GS_FORGE_DELETE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FORGE_DELETE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCountCur { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 3 sits at vtable offset 4 + 2 × 3 = 10.
  /// </summary>
  public int ItemCountSub { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FORGE_DELETE_REQ> CreateGS_FORGE_DELETE_REQ(FlatBufferBuilder builder,
      long UID = 0,
      int ItemKind = 0,
      int ItemCount_Cur = 0,
      int ItemCount_Sub = 0) {
    builder.StartObject(4);
    // The eight-byte UID is added before the ints to reduce alignment padding.
    AddUID(builder, UID);
    AddItemCountSub(builder, ItemCount_Sub);
    AddItemCountCur(builder, ItemCount_Cur);
    AddItemKind(builder, ItemKind);
    return EndGS_FORGE_DELETE_REQ(builder);
  }

  public static void StartGS_FORGE_DELETE_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(1, ItemKind, 0); }
  public static void AddItemCountCur(FlatBufferBuilder builder, int ItemCountCur) { builder.AddInt(2, ItemCountCur, 0); }
  /// <summary>
  /// Zero is treated as the default and is not written.
  /// </summary>
  public static void AddItemCountSub(FlatBufferBuilder builder, int ItemCountSub) { builder.AddInt(3, ItemCountSub, 0); }
  public static Offset<GS_FORGE_DELETE_REQ> EndGS_FORGE_DELETE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FORGE_DELETE_REQ>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_FORGE_DELETE_REQ later reads at the buffer's
  /// Position.
  /// </summary>
  public static void FinishGS_FORGE_DELETE_REQBuffer(FlatBufferBuilder builder, Offset<GS_FORGE_DELETE_REQ> offset) { builder.Finish(offset.Value); }
};

}
