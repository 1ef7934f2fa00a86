// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Holds a response with three 32-bit ints (Result, DeleteItemKind, DeleteItemCount) and a 64-bit
/// GoldCur, each read from its own vtable slot and 0 when absent. Building goes through one
/// FlatBufferBuilder: StartObject(4), the Add calls, EndObject, then Finish when this is the root
/// message. Create bundles the first three steps into one call.
/// </summary>
public sealed class GS_ASSAULT_BLOCK_ACK : Table {
  public static GS_ASSAULT_BLOCK_ACK GetRootAsGS_ASSAULT_BLOCK_ACK(ByteBuffer _bb) { return GetRootAsGS_ASSAULT_BLOCK_ACK(_bb, new GS_ASSAULT_BLOCK_ACK()); }
  public static GS_ASSAULT_BLOCK_ACK GetRootAsGS_ASSAULT_BLOCK_ACK(ByteBuffer _bb, GS_ASSAULT_BLOCK_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ASSAULT_BLOCK_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offsets start at 4 and step by 2, so slot n sits at 4 + 2n: Result is slot 0 at offset
  /// 4, and GoldCur is slot 3 at offset 10.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DeleteItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DeleteItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GoldCur { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_ASSAULT_BLOCK_ACK> CreateGS_ASSAULT_BLOCK_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int Delete_Item_Kind = 0,
      int Delete_Item_Count = 0,
      long GoldCur = 0) {
    // The 8-byte GoldCur is added before the 4-byte ints, which keeps the padding small when the
    // builder aligns each scalar.
    builder.StartObject(4);
    GS_ASSAULT_BLOCK_ACK.AddGoldCur(builder, GoldCur);
    GS_ASSAULT_BLOCK_ACK.AddDeleteItemCount(builder, Delete_Item_Count);
    GS_ASSAULT_BLOCK_ACK.AddDeleteItemKind(builder, Delete_Item_Kind);
    GS_ASSAULT_BLOCK_ACK.AddResult(builder, Result);
    return GS_ASSAULT_BLOCK_ACK.EndGS_ASSAULT_BLOCK_ACK(builder);
  }

  public static void StartGS_ASSAULT_BLOCK_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  /// <summary>
  /// A value equal to the default 0 is skipped, so a zero Result and a missing one read back the
  /// same.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddDeleteItemKind(FlatBufferBuilder builder, int DeleteItemKind) { builder.AddInt(1, DeleteItemKind, 0); }
  public static void AddDeleteItemCount(FlatBufferBuilder builder, int DeleteItemCount) { builder.AddInt(2, DeleteItemCount, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, long GoldCur) { builder.AddLong(3, GoldCur, 0); }
  public static Offset<GS_ASSAULT_BLOCK_ACK> EndGS_ASSAULT_BLOCK_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ASSAULT_BLOCK_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs later reads at the buffer position.
  /// </summary>
  public static void FinishGS_ASSAULT_BLOCK_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ASSAULT_BLOCK_ACK> offset) { builder.Finish(offset.Value); }
};


}
