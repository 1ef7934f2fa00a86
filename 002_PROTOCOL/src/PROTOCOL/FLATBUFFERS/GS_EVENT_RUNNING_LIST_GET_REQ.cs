/*
 * Defines a FlatBuffers table with no fields, so the message carries nothing beyond its type.
 * There is no Create helper. A writer calls Start, End and Finish in that order, and a reader
 * calls GetRootAs only to get a wrapper positioned on the table.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_EVENT_RUNNING_LIST_GET_REQ : Table {
  public static GS_EVENT_RUNNING_LIST_GET_REQ GetRootAsGS_EVENT_RUNNING_LIST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_EVENT_RUNNING_LIST_GET_REQ(_bb, new GS_EVENT_RUNNING_LIST_GET_REQ()); }
  public static GS_EVENT_RUNNING_LIST_GET_REQ GetRootAsGS_EVENT_RUNNING_LIST_GET_REQ(ByteBuffer _bb, GS_EVENT_RUNNING_LIST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_RUNNING_LIST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// StartObject(0) opens a table whose vtable has no field slots.
  /// </summary>
  public static void StartGS_EVENT_RUNNING_LIST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_EVENT_RUNNING_LIST_GET_REQ> EndGS_EVENT_RUNNING_LIST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_RUNNING_LIST_GET_REQ>(o);
  }
  public static void FinishGS_EVENT_RUNNING_LIST_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_RUNNING_LIST_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
