// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_MOVE_ISLE_REQ : Table {
  public static GS_FIELD_MOVE_ISLE_REQ GetRootAsGS_FIELD_MOVE_ISLE_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_MOVE_ISLE_REQ(_bb, new GS_FIELD_MOVE_ISLE_REQ()); }
  public static GS_FIELD_MOVE_ISLE_REQ GetRootAsGS_FIELD_MOVE_ISLE_REQ(ByteBuffer _bb, GS_FIELD_MOVE_ISLE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_MOVE_ISLE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short Cell_X { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Cell_Y { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int MoveItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value3 { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Num { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_MOVE_ISLE_REQ> CreateGS_FIELD_MOVE_ISLE_REQ(FlatBufferBuilder builder,
      short Cell_X = 0,
      short Cell_Y = 0,
      int MoveItemKind = 0,
      int Value3 = 0,
      int Num = 0) {
    builder.StartObject(5);
    GS_FIELD_MOVE_ISLE_REQ.AddNum(builder, Num);
    GS_FIELD_MOVE_ISLE_REQ.AddValue3(builder, Value3);
    GS_FIELD_MOVE_ISLE_REQ.AddMoveItemKind(builder, MoveItemKind);
    GS_FIELD_MOVE_ISLE_REQ.AddCell_Y(builder, Cell_Y);
    GS_FIELD_MOVE_ISLE_REQ.AddCell_X(builder, Cell_X);
    return GS_FIELD_MOVE_ISLE_REQ.EndGS_FIELD_MOVE_ISLE_REQ(builder);
  }

  public static void StartGS_FIELD_MOVE_ISLE_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddCell_X(FlatBufferBuilder builder, short Cell_X) { builder.AddShort(0, Cell_X, 0); }
  public static void AddCell_Y(FlatBufferBuilder builder, short Cell_Y) { builder.AddShort(1, Cell_Y, 0); }
  public static void AddMoveItemKind(FlatBufferBuilder builder, int MoveItemKind) { builder.AddInt(2, MoveItemKind, 0); }
  public static void AddValue3(FlatBufferBuilder builder, int Value3) { builder.AddInt(3, Value3, 0); }
  public static void AddNum(FlatBufferBuilder builder, int Num) { builder.AddInt(4, Num, 0); }
  public static Offset<GS_FIELD_MOVE_ISLE_REQ> EndGS_FIELD_MOVE_ISLE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_MOVE_ISLE_REQ>(o);
  }
};


}
