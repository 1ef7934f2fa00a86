/*
 * Defines a FlatBuffers table with no fields, so a message of this type carries only its table
 * header. It is written with Start, End and Finish in that order. It is read through GetRoot,
 * which only records where the table sits.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_OBJECT_GET_REQ : Table {
  public GS_TERRITORY_OBJECT_GET_REQ() { }
  public static GS_TERRITORY_OBJECT_GET_REQ GetRootAsGS_TERRITORY_OBJECT_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_OBJECT_GET_REQ(_bb, new GS_TERRITORY_OBJECT_GET_REQ()); }
  public static GS_TERRITORY_OBJECT_GET_REQ GetRootAsGS_TERRITORY_OBJECT_GET_REQ(ByteBuffer _bb, GS_TERRITORY_OBJECT_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_OBJECT_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// StartObject(0) opens a table with an empty vtable. There is no Create shortcut, so End must
  /// follow directly.
  /// </summary>
  public static void StartGS_TERRITORY_OBJECT_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_TERRITORY_OBJECT_GET_REQ> EndGS_TERRITORY_OBJECT_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_OBJECT_GET_REQ>(o);
  }
  public static void FinishGS_TERRITORY_OBJECT_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_OBJECT_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
