/*
 * Reads and builds a FlatBuffers table with a result code, a 64-bit UID and three 32-bit item
 * values: ItemKind, ItemCountCur and ItemCountSub. Each property reads 0 when its field is
 * missing. Building happens between StartObject(5) and EndObject, either through Create or through
 * Start, the Add calls and End.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FORGE_DELETE_ACK : Table {
  public static GS_FORGE_DELETE_ACK GetRootAsGS_FORGE_DELETE_ACK(ByteBuffer _bb) { return GetRootAsGS_FORGE_DELETE_ACK(_bb, new GS_FORGE_DELETE_ACK()); }
  public static GS_FORGE_DELETE_ACK GetRootAsGS_FORGE_DELETE_ACK(ByteBuffer _bb, GS_FORGE_DELETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FORGE_DELETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCountCur { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A field whose Add call was skipped or given 0 is absent from the vtable, so an omitted
  /// ItemCountSub reads 0 through vtable offset 12.
  /// </summary>
  public int ItemCountSub { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The parameters ItemCount_Cur and ItemCount_Sub feed AddItemCountCur and AddItemCountSub, which
  /// write slots 3 and 4.
  /// </summary>
  public static Offset<GS_FORGE_DELETE_ACK> CreateGS_FORGE_DELETE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UID = 0,
      int ItemKind = 0,
      int ItemCount_Cur = 0,
      int ItemCount_Sub = 0) {
    builder.StartObject(5);
    // UID, the only eight-byte field, is added first, and the four ints follow in reverse slot
    // order. Readers find each field through its slot.
    AddUID(builder, UID);
    AddItemCountSub(builder, ItemCount_Sub);
    AddItemCountCur(builder, ItemCount_Cur);
    AddItemKind(builder, ItemKind);
    AddResult(builder, Result);
    return EndGS_FORGE_DELETE_ACK(builder);
  }

  public static void StartGS_FORGE_DELETE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(1, UID, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(2, ItemKind, 0); }
  public static void AddItemCountCur(FlatBufferBuilder builder, int ItemCountCur) { builder.AddInt(3, ItemCountCur, 0); }
  public static void AddItemCountSub(FlatBufferBuilder builder, int ItemCountSub) { builder.AddInt(4, ItemCountSub, 0); }
  public static Offset<GS_FORGE_DELETE_ACK> EndGS_FORGE_DELETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FORGE_DELETE_ACK>(o);
  }
  public static void FinishGS_FORGE_DELETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FORGE_DELETE_ACK> offset) { builder.Finish(offset.Value); }
};

}
