// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_CHAT_PERSONAL_GET_REQ : Table {
  public static GS_CHAT_PERSONAL_GET_REQ GetRootAsGS_CHAT_PERSONAL_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_CHAT_PERSONAL_GET_REQ(_bb, new GS_CHAT_PERSONAL_GET_REQ()); }
  public static GS_CHAT_PERSONAL_GET_REQ GetRootAsGS_CHAT_PERSONAL_GET_REQ(ByteBuffer _bb, GS_CHAT_PERSONAL_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_PERSONAL_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID_Receive { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Value2 { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CHAT_PERSONAL_GET_REQ> CreateGS_CHAT_PERSONAL_GET_REQ(FlatBufferBuilder builder,
      long UserID_Receive = 0,
      long Value1 = 0,
      int Value2 = 0) {
    builder.StartObject(3);
    GS_CHAT_PERSONAL_GET_REQ.AddValue1(builder, Value1);
    GS_CHAT_PERSONAL_GET_REQ.AddUserID_Receive(builder, UserID_Receive);
    GS_CHAT_PERSONAL_GET_REQ.AddValue2(builder, Value2);
    return GS_CHAT_PERSONAL_GET_REQ.EndGS_CHAT_PERSONAL_GET_REQ(builder);
  }

  public static void StartGS_CHAT_PERSONAL_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUserID_Receive(FlatBufferBuilder builder, long UserID_Receive) { builder.AddLong(0, UserID_Receive, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(1, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, int Value2) { builder.AddInt(2, Value2, 0); }
  public static Offset<GS_CHAT_PERSONAL_GET_REQ> EndGS_CHAT_PERSONAL_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_PERSONAL_GET_REQ>(o);
  }
};


}
