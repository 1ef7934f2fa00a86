/*
 * Encodes and decodes a FlatBuffers table whose single slot is an int named Dummy. Readers get 0
 * when it is missing. Writers use Create, or use Start, AddDummy, End and then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_MILSPT_REQUEST_GET_REQ : Table {
  public static GS_MILSPT_REQUEST_GET_REQ GetRootAsGS_MILSPT_REQUEST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_MILSPT_REQUEST_GET_REQ(_bb, new GS_MILSPT_REQUEST_GET_REQ()); }
  public static GS_MILSPT_REQUEST_GET_REQ GetRootAsGS_MILSPT_REQUEST_GET_REQ(ByteBuffer _bb, GS_MILSPT_REQUEST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MILSPT_REQUEST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// If Dummy keeps its default of 0, AddDummy writes no field and the table's vtable lists no
  /// slots, yet this getter still returns 0.
  /// </summary>
  public int Dummy { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MILSPT_REQUEST_GET_REQ> CreateGS_MILSPT_REQUEST_GET_REQ(FlatBufferBuilder builder,
      int Dummy = 0) {
    builder.StartObject(1);
    GS_MILSPT_REQUEST_GET_REQ.AddDummy(builder, Dummy);
    return GS_MILSPT_REQUEST_GET_REQ.EndGS_MILSPT_REQUEST_GET_REQ(builder);
  }

  public static void StartGS_MILSPT_REQUEST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddDummy(FlatBufferBuilder builder, int Dummy) { builder.AddInt(0, Dummy, 0); }
  public static Offset<GS_MILSPT_REQUEST_GET_REQ> EndGS_MILSPT_REQUEST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MILSPT_REQUEST_GET_REQ>(o);
  }
  public static void FinishGS_MILSPT_REQUEST_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_MILSPT_REQUEST_GET_REQ> offset) { builder.Finish(offset.Value); }
};

}
