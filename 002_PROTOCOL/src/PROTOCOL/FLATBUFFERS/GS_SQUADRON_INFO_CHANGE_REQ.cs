/*
 * Defines a table with no fields. It has root-binding, start, end and finish helpers, but no
 * getters and no Create method.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_SQUADRON_INFO_CHANGE_REQ : Table {
  public static GS_SQUADRON_INFO_CHANGE_REQ GetRootAsGS_SQUADRON_INFO_CHANGE_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_INFO_CHANGE_REQ(_bb, new GS_SQUADRON_INFO_CHANGE_REQ()); }
  public static GS_SQUADRON_INFO_CHANGE_REQ GetRootAsGS_SQUADRON_INFO_CHANGE_REQ(ByteBuffer _bb, GS_SQUADRON_INFO_CHANGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_INFO_CHANGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// StartObject(0) opens a table with an empty vtable. End and then Finish still produce a valid
  /// buffer that holds nothing to read.
  /// </summary>
  public static void StartGS_SQUADRON_INFO_CHANGE_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_SQUADRON_INFO_CHANGE_REQ> EndGS_SQUADRON_INFO_CHANGE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_INFO_CHANGE_REQ>(o);
  }
  public static void FinishGS_SQUADRON_INFO_CHANGE_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_INFO_CHANGE_REQ> offset) { builder.Finish(offset.Value); }
};


}
