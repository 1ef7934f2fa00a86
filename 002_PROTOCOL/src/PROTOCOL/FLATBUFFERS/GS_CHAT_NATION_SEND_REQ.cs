// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_CHAT_NATION_SEND_REQ : Table {
  public static GS_CHAT_NATION_SEND_REQ GetRootAsGS_CHAT_NATION_SEND_REQ(ByteBuffer _bb) { return GetRootAsGS_CHAT_NATION_SEND_REQ(_bb, new GS_CHAT_NATION_SEND_REQ()); }
  public static GS_CHAT_NATION_SEND_REQ GetRootAsGS_CHAT_NATION_SEND_REQ(ByteBuffer _bb, GS_CHAT_NATION_SEND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_NATION_SEND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte ECHATEQUIP { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int TalkV { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ParamLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetParam(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetParamBytes() { return __vector_as_arraysegment(8); }
  public int MessageLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetMessage(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetMessageBytes() { return __vector_as_arraysegment(10); }

  public static Offset<GS_CHAT_NATION_SEND_REQ> CreateGS_CHAT_NATION_SEND_REQ(FlatBufferBuilder builder,
      byte ECHATEQUIP = 0,
      int TalkV = 0,
      VectorOffset ParamOffset = default(VectorOffset),
      VectorOffset MessageOffset = default(VectorOffset)) {
    builder.StartObject(4);
    GS_CHAT_NATION_SEND_REQ.AddMessage(builder, MessageOffset);
    GS_CHAT_NATION_SEND_REQ.AddParam(builder, ParamOffset);
    GS_CHAT_NATION_SEND_REQ.AddTalkV(builder, TalkV);
    GS_CHAT_NATION_SEND_REQ.AddECHATEQUIP(builder, ECHATEQUIP);
    return GS_CHAT_NATION_SEND_REQ.EndGS_CHAT_NATION_SEND_REQ(builder);
  }

  public static void StartGS_CHAT_NATION_SEND_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddECHATEQUIP(FlatBufferBuilder builder, byte ECHATEQUIP) { builder.AddByte(0, ECHATEQUIP, 0); }
  public static void AddTalkV(FlatBufferBuilder builder, int TalkV) { builder.AddInt(1, TalkV, 0); }
  public static void AddParam(FlatBufferBuilder builder, VectorOffset ParamOffset) { builder.AddOffset(2, ParamOffset.Value, 0); }
  public static void AddMessage(FlatBufferBuilder builder, VectorOffset MessageOffset) { builder.AddOffset(3, MessageOffset.Value, 0); }
  public static VectorOffset CreateParamVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartParamVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateMessageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartMessageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_CHAT_NATION_SEND_REQ> EndGS_CHAT_NATION_SEND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_NATION_SEND_REQ>(o);
  }
};


}
