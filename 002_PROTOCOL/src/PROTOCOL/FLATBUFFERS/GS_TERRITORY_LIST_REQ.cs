/*
 * Reads and writes a one-slot FlatBuffers table whose only field is an sbyte Type in slot 0. The
 * accessor wraps a ByteBuffer at the root position found by GetRoot. The write path is Create, or
 * Start, AddType and End, followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_LIST_REQ : Table {
  public GS_TERRITORY_LIST_REQ() { }
  public static GS_TERRITORY_LIST_REQ GetRootAsGS_TERRITORY_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_LIST_REQ(_bb, new GS_TERRITORY_LIST_REQ()); }
  public static GS_TERRITORY_LIST_REQ GetRootAsGS_TERRITORY_LIST_REQ(ByteBuffer _bb, GS_TERRITORY_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The byte is read unsigned and cast to sbyte. An absent slot, which is what writing 0 produces,
  /// reads as 0.
  /// </summary>
  public sbyte Type { get { int o = __offset(4); return o != 0 ? (sbyte)bb.Get(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_TERRITORY_LIST_REQ> CreateGS_TERRITORY_LIST_REQ(FlatBufferBuilder builder,
      sbyte type = 0) {
    builder.StartObject(1);
    GS_TERRITORY_LIST_REQ.AddType(builder, type);
    return GS_TERRITORY_LIST_REQ.EndGS_TERRITORY_LIST_REQ(builder);
  }

  public static void StartGS_TERRITORY_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddType(FlatBufferBuilder builder, sbyte type) { builder.AddSbyte(0, type, 0); }
  public static Offset<GS_TERRITORY_LIST_REQ> EndGS_TERRITORY_LIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_LIST_REQ>(o);
  }
  public static void FinishGS_TERRITORY_LIST_REQBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_LIST_REQ> offset) { builder.Finish(offset.Value); }
};


}
