// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUFF_SET_REQ : Table {
  public static GS_GUILD_BUFF_SET_REQ GetRootAsGS_GUILD_BUFF_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUFF_SET_REQ(_bb, new GS_GUILD_BUFF_SET_REQ()); }
  public static GS_GUILD_BUFF_SET_REQ GetRootAsGS_GUILD_BUFF_SET_REQ(ByteBuffer _bb, GS_GUILD_BUFF_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUFF_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Value0 { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Buffkind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Cell_x { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Cell_y { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GUILD_BUFF_SET_REQ> CreateGS_GUILD_BUFF_SET_REQ(FlatBufferBuilder builder,
      int Value0 = 0,
      int Buffkind = 0,
      short Cell_x = 0,
      short Cell_y = 0) {
    builder.StartObject(4);
    GS_GUILD_BUFF_SET_REQ.AddBuffkind(builder, Buffkind);
    GS_GUILD_BUFF_SET_REQ.AddValue0(builder, Value0);
    GS_GUILD_BUFF_SET_REQ.AddCell_y(builder, Cell_y);
    GS_GUILD_BUFF_SET_REQ.AddCell_x(builder, Cell_x);
    return GS_GUILD_BUFF_SET_REQ.EndGS_GUILD_BUFF_SET_REQ(builder);
  }

  public static void StartGS_GUILD_BUFF_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddValue0(FlatBufferBuilder builder, int Value0) { builder.AddInt(0, Value0, 0); }
  public static void AddBuffkind(FlatBufferBuilder builder, int Buffkind) { builder.AddInt(1, Buffkind, 0); }
  public static void AddCell_x(FlatBufferBuilder builder, short Cell_x) { builder.AddShort(2, Cell_x, 0); }
  public static void AddCell_y(FlatBufferBuilder builder, short Cell_y) { builder.AddShort(3, Cell_y, 0); }
  public static Offset<GS_GUILD_BUFF_SET_REQ> EndGS_GUILD_BUFF_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUFF_SET_REQ>(o);
  }
};


}
