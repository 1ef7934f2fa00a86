/*
 * Defines a FlatBuffers table with no fields. It can only be built and located as a root, so a
 * finished buffer carries an empty table.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BOOKMARK_LIST_GET_REQ : Table {
  public static GS_BOOKMARK_LIST_GET_REQ GetRootAsGS_BOOKMARK_LIST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_BOOKMARK_LIST_GET_REQ(_bb, new GS_BOOKMARK_LIST_GET_REQ()); }
  public static GS_BOOKMARK_LIST_GET_REQ GetRootAsGS_BOOKMARK_LIST_GET_REQ(ByteBuffer _bb, GS_BOOKMARK_LIST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BOOKMARK_LIST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// StartObject(0) reserves no field slots, so EndGS_BOOKMARK_LIST_GET_REQ may follow straight
  /// away.
  /// </summary>
  public static void StartGS_BOOKMARK_LIST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_BOOKMARK_LIST_GET_REQ> EndGS_BOOKMARK_LIST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BOOKMARK_LIST_GET_REQ>(o);
  }
  /// <summary>
  /// Finish is still needed so that GetRootAsGS_BOOKMARK_LIST_GET_REQ can find the empty table
  /// through the root offset.
  /// </summary>
  public static void FinishGS_BOOKMARK_LIST_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_BOOKMARK_LIST_GET_REQ> offset) { builder.Finish(offset.Value); }
}


}
