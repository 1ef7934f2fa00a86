// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A request table with two short coordinates, two ints and one 64-bit Gold. Gold is the only long
/// here, while the reply tables carry GoldCur as an int.
/// </summary>
public sealed class GS_FIELD_MOVE_ISLE_REQ : Table {
  public static GS_FIELD_MOVE_ISLE_REQ GetRootAsGS_FIELD_MOVE_ISLE_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_MOVE_ISLE_REQ(_bb, new GS_FIELD_MOVE_ISLE_REQ()); }
  public static GS_FIELD_MOVE_ISLE_REQ GetRootAsGS_FIELD_MOVE_ISLE_REQ(ByteBuffer _bb, GS_FIELD_MOVE_ISLE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_MOVE_ISLE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int MoveItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Gold is at index 3 (vtable offset 10) and is read as 8 bytes with GetLong, so a writer must
  /// store it with AddLong to match.
  /// </summary>
  public long Gold { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Num { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_MOVE_ISLE_REQ> CreateGS_FIELD_MOVE_ISLE_REQ(FlatBufferBuilder builder,
      short CellX = 0,
      short CellY = 0,
      int MoveItemKind = 0,
      long Gold = 0,
      int Num = 0) {
    // Gold is added ahead of the other fields, and the rest follow from index 4 down. The builder
    // aligns each scalar to its own size, so this order affects only how much padding lands
    // between fields.
    builder.StartObject(5);
    GS_FIELD_MOVE_ISLE_REQ.AddGold(builder, Gold);
    GS_FIELD_MOVE_ISLE_REQ.AddNum(builder, Num);
    GS_FIELD_MOVE_ISLE_REQ.AddMoveItemKind(builder, MoveItemKind);
    GS_FIELD_MOVE_ISLE_REQ.AddCellY(builder, CellY);
    GS_FIELD_MOVE_ISLE_REQ.AddCellX(builder, CellX);
    return GS_FIELD_MOVE_ISLE_REQ.EndGS_FIELD_MOVE_ISLE_REQ(builder);
  }

  /// <summary>
  /// To build by hand, call Start, then any of the Add methods, then End. The builder throws if a
  /// vector or another table is started between Start and End.
  /// </summary>
  public static void StartGS_FIELD_MOVE_ISLE_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
  public static void AddMoveItemKind(FlatBufferBuilder builder, int MoveItemKind) { builder.AddInt(2, MoveItemKind, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(3, Gold, 0); }
  public static void AddNum(FlatBufferBuilder builder, int Num) { builder.AddInt(4, Num, 0); }
  public static Offset<GS_FIELD_MOVE_ISLE_REQ> EndGS_FIELD_MOVE_ISLE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_MOVE_ISLE_REQ>(o);
  }
};


}
