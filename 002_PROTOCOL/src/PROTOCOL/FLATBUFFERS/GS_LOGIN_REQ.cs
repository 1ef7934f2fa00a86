namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_LOGIN_REQ : Table {
  public static GS_LOGIN_REQ GetRootAsGS_LOGIN_REQ(ByteBuffer _bb) { return GetRootAsGS_LOGIN_REQ(_bb, new GS_LOGIN_REQ()); }
  public static GS_LOGIN_REQ GetRootAsGS_LOGIN_REQ(ByteBuffer _bb, GS_LOGIN_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LOGIN_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte GetID(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int IDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIDBytes() { int o = __offset(4); return o != 0 ? __vector_as_span(o) : new Span<byte>(); }
#else
  public ArraySegment<byte>? GetIDBytes() { return __vector_as_arraysegment(4); }
#endif
  public byte GetAccessToken(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int AccessTokenLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetAccessTokenBytes() { int o = __offset(6); return o != 0 ? __vector_as_span(o) : new Span<byte>(); }
#else
  public ArraySegment<byte>? GetAccessTokenBytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<GS_LOGIN_REQ> CreateGS_LOGIN_REQ(FlatBufferBuilder builder,
      VectorOffset IDOffset = default(VectorOffset),
      VectorOffset AccessTokenOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_LOGIN_REQ.AddAccessToken(builder, AccessTokenOffset);
    GS_LOGIN_REQ.AddID(builder, IDOffset);
    return GS_LOGIN_REQ.EndGS_LOGIN_REQ(builder);
  }

  public static void StartGS_LOGIN_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddID(FlatBufferBuilder builder, VectorOffset IDOffset) { builder.AddOffset(0, IDOffset.Value, 0); }
  public static VectorOffset CreateIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddAccessToken(FlatBufferBuilder builder, VectorOffset AccessTokenOffset) { builder.AddOffset(1, AccessTokenOffset.Value, 0); }
  public static VectorOffset CreateAccessTokenVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartAccessTokenVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_LOGIN_REQ> EndGS_LOGIN_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LOGIN_REQ>(o);
  }
  public static void FinishGS_LOGIN_REQBuffer(FlatBufferBuilder builder, Offset<GS_LOGIN_REQ> offset) { builder.Finish(offset.Value); }
};


}
