/*
 * Reads and writes a FlatBuffers table of three scalars in fields 0 to 2: an int ItemKind, an
 * sbyte PosType and an int ItemCount. Readers start from GetRootAsGS_GM_USERITEM_SEND_NFY and read
 * each property straight from the buffer. Writers use CreateGS_GM_USERITEM_SEND_NFY, or the Start,
 * Add and End calls, and then FinishGS_GM_USERITEM_SEND_NFYBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_GM_USERITEM_SEND_NFY : Table {
  public static GS_GM_USERITEM_SEND_NFY GetRootAsGS_GM_USERITEM_SEND_NFY(ByteBuffer _bb) { return GetRootAsGS_GM_USERITEM_SEND_NFY(_bb, new GS_GM_USERITEM_SEND_NFY()); }
  public static GS_GM_USERITEM_SEND_NFY GetRootAsGS_GM_USERITEM_SEND_NFY(ByteBuffer _bb, GS_GM_USERITEM_SEND_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GM_USERITEM_SEND_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ItemKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte PosType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int ItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GM_USERITEM_SEND_NFY> CreateGS_GM_USERITEM_SEND_NFY(FlatBufferBuilder builder,
      int ItemKind = 0,
      sbyte PosType = 0,
      int ItemCount = 0) {
    // Both 4-byte ints are added before the 1-byte PosType, largest first, so the sbyte does not
    // force padding between them. The order of the Add calls does not affect readers.
    builder.StartObject(3);
    GS_GM_USERITEM_SEND_NFY.AddItemCount(builder, ItemCount);
    GS_GM_USERITEM_SEND_NFY.AddItemKind(builder, ItemKind);
    GS_GM_USERITEM_SEND_NFY.AddPosType(builder, PosType);
    return GS_GM_USERITEM_SEND_NFY.EndGS_GM_USERITEM_SEND_NFY(builder);
  }

  public static void StartGS_GM_USERITEM_SEND_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(0, ItemKind, 0); }
  /// <summary>
  /// Passing 0 stores nothing, and PosType then reads back as 0 because its vtable entry is
  /// missing.
  /// </summary>
  public static void AddPosType(FlatBufferBuilder builder, sbyte PosType) { builder.AddSbyte(1, PosType, (sbyte)0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(2, ItemCount, 0); }
  public static Offset<GS_GM_USERITEM_SEND_NFY> EndGS_GM_USERITEM_SEND_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GM_USERITEM_SEND_NFY>(o);
  }
  public static void FinishGS_GM_USERITEM_SEND_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GM_USERITEM_SEND_NFY> offset) { builder.Finish(offset.Value); }
};


}
