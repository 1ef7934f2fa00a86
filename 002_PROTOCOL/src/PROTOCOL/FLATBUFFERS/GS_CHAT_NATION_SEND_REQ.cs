// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with a byte, ChatType, in slot 0 and two byte vectors, Message in slot 1 and Param in
/// slot 2.
/// </summary>
public sealed class GS_CHAT_NATION_SEND_REQ : Table {
  public static GS_CHAT_NATION_SEND_REQ GetRootAsGS_CHAT_NATION_SEND_REQ(ByteBuffer _bb) { return GetRootAsGS_CHAT_NATION_SEND_REQ(_bb, new GS_CHAT_NATION_SEND_REQ()); }
  public static GS_CHAT_NATION_SEND_REQ GetRootAsGS_CHAT_NATION_SEND_REQ(ByteBuffer _bb, GS_CHAT_NATION_SEND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_NATION_SEND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A single byte at entry 4. It returns 0 when absent, so 0 cannot be told apart from not set.
  /// </summary>
  public byte ChatType { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int MessageLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The element size is 1, so element j is at __vector(o) + j. j is not bounds-checked, so keep it
  /// below MessageLength.
  /// </summary>
  public byte GetMessage(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the Message bytes as a segment of the underlying array without copying them byte by
  /// byte. It is null when Message is absent. The bytes carry no encoding marker, so the sender and
  /// receiver must agree on one.
  /// </summary>
  public ArraySegment<byte>? GetMessageBytes() { return __vector_as_arraysegment(6); }
  public int ParamLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetParam(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Param's raw bytes, or null when the field is absent. They are read the same way as
  /// GetMessageBytes, with vtable entry 8 instead of 6.
  /// </summary>
  public ArraySegment<byte>? GetParamBytes() { return __vector_as_arraysegment(8); }

  public static Offset<GS_CHAT_NATION_SEND_REQ> CreateGS_CHAT_NATION_SEND_REQ(FlatBufferBuilder builder,
      byte ChatType = 0,
      VectorOffset MessageOffset = default(VectorOffset),
      VectorOffset ParamOffset = default(VectorOffset)) {
    builder.StartObject(3);
    // The two 4-byte offsets go in before the 1-byte ChatType. Both vectors must be created before
    // StartObject, because the builder cannot write a vector while a table is open.
    GS_CHAT_NATION_SEND_REQ.AddMessage(builder, MessageOffset);
    GS_CHAT_NATION_SEND_REQ.AddParam(builder, ParamOffset);
    GS_CHAT_NATION_SEND_REQ.AddChatType(builder, ChatType);
    return GS_CHAT_NATION_SEND_REQ.EndGS_CHAT_NATION_SEND_REQ(builder);
  }

  public static void StartGS_CHAT_NATION_SEND_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddChatType(FlatBufferBuilder builder, byte ChatType) { builder.AddByte(0, ChatType, 0); }
  public static void AddMessage(FlatBufferBuilder builder, VectorOffset MessageOffset) { builder.AddOffset(1, MessageOffset.Value, 0); }
  /// <summary>
  /// Writes the bytes from last to first, because the builder fills backwards. For {1, 2, 3}, the
  /// bytes are added as 3, 2, 1 and GetMessage(0) returns 1.
  /// </summary>
  public static VectorOffset CreateMessageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For a manual build, call AddByte numElems times in reverse order, then EndVector, before
  /// StartObject.
  /// </summary>
  public static void StartMessageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddParam(FlatBufferBuilder builder, VectorOffset ParamOffset) { builder.AddOffset(2, ParamOffset.Value, 0); }
  /// <summary>
  /// Builds the Param vector the same way as the Message vector, with a 1-byte element size and
  /// 1-byte alignment.
  /// </summary>
  public static VectorOffset CreateParamVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartParamVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_CHAT_NATION_SEND_REQ> EndGS_CHAT_NATION_SEND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_NATION_SEND_REQ>(o);
  }
};


}
