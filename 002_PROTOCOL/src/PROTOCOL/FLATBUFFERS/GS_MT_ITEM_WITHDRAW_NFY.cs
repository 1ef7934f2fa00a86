// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Two ints in slots 0 and 1, both defaulting to 0.
/// </summary>
public sealed class GS_MT_ITEM_WITHDRAW_NFY : Table {
  public static GS_MT_ITEM_WITHDRAW_NFY GetRootAsGS_MT_ITEM_WITHDRAW_NFY(ByteBuffer _bb) { return GetRootAsGS_MT_ITEM_WITHDRAW_NFY(_bb, new GS_MT_ITEM_WITHDRAW_NFY()); }
  public static GS_MT_ITEM_WITHDRAW_NFY GetRootAsGS_MT_ITEM_WITHDRAW_NFY(ByteBuffer _bb, GS_MT_ITEM_WITHDRAW_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MT_ITEM_WITHDRAW_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 → vtable offset 4 and slot 1 → 6; each getter repeats the vtable lookup on every call,
  /// so reading the value once into a local saves repeated lookups in loops.
  /// </summary>
  public int ItemCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MT_ITEM_WITHDRAW_NFY> CreateGS_MT_ITEM_WITHDRAW_NFY(FlatBufferBuilder builder,
      int ItemCount = 0,
      int ItemKind = 0) {
    // With an ItemCount of 0 and an ItemKind of 0 the table stores no fields, only a vtable, and
    // readers still get 0 for both.
    builder.StartObject(2);
    GS_MT_ITEM_WITHDRAW_NFY.AddItemKind(builder, ItemKind);
    GS_MT_ITEM_WITHDRAW_NFY.AddItemCount(builder, ItemCount);
    return GS_MT_ITEM_WITHDRAW_NFY.EndGS_MT_ITEM_WITHDRAW_NFY(builder);
  }

  public static void StartGS_MT_ITEM_WITHDRAW_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(0, ItemCount, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(1, ItemKind, 0); }
  public static Offset<GS_MT_ITEM_WITHDRAW_NFY> EndGS_MT_ITEM_WITHDRAW_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MT_ITEM_WITHDRAW_NFY>(o);
  }
  /// <summary>
  /// Writes the 4-byte root offset at the front, which GetRootAsGS_MT_ITEM_WITHDRAW_NFY reads to
  /// find where the table starts.
  /// </summary>
  public static void FinishGS_MT_ITEM_WITHDRAW_NFYBuffer(FlatBufferBuilder builder, Offset<GS_MT_ITEM_WITHDRAW_NFY> offset) { builder.Finish(offset.Value); }
};


}
