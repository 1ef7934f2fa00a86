using System;
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACCOUNTLINK_GET_REQ : Table {
  public GS_ACCOUNTLINK_GET_REQ() {}
  public static GS_ACCOUNTLINK_GET_REQ GetRootAsGS_ACCOUNTLINK_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_ACCOUNTLINK_GET_REQ(_bb, new GS_ACCOUNTLINK_GET_REQ()); }
  public static GS_ACCOUNTLINK_GET_REQ GetRootAsGS_ACCOUNTLINK_GET_REQ(ByteBuffer _bb, GS_ACCOUNTLINK_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACCOUNTLINK_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte GetID1(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ID1Length { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetID1Bytes() { return __vector_as_span(4); }
#else
  public ArraySegment<byte>? GetID1Bytes() { return __vector_as_arraysegment(4); }
#endif
  public byte GetID2(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ID2Length { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetID2Bytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetID2Bytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<GS_ACCOUNTLINK_GET_REQ> CreateGS_ACCOUNTLINK_GET_REQ(FlatBufferBuilder builder,
      VectorOffset ID1Offset = default(VectorOffset),
      VectorOffset ID2Offset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_ACCOUNTLINK_GET_REQ.AddID2(builder, ID2Offset);
    GS_ACCOUNTLINK_GET_REQ.AddID1(builder, ID1Offset);
    return GS_ACCOUNTLINK_GET_REQ.EndGS_ACCOUNTLINK_GET_REQ(builder);
  }

  public static void StartGS_ACCOUNTLINK_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddID1(FlatBufferBuilder builder, VectorOffset ID1Offset) { builder.AddOffset(0, ID1Offset.Value, 0); }
  public static VectorOffset CreateID1Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartID1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddID2(FlatBufferBuilder builder, VectorOffset ID2Offset) { builder.AddOffset(1, ID2Offset.Value, 0); }
  public static VectorOffset CreateID2Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartID2Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_ACCOUNTLINK_GET_REQ> EndGS_ACCOUNTLINK_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACCOUNTLINK_GET_REQ>(o);
  }
  public static void FinishGS_ACCOUNTLINK_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_ACCOUNTLINK_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
