/*
 * Defines a FlatBuffers table with no fields for a bunker list request. StartObject(0) opens the
 * empty table, End closes it into an offset, and Finish writes that offset as the buffer root,
 * which GetRootAs later follows to rebind a reader.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// 항구 유닛 보관소 얻기
public sealed class GS_UNIT_BUNKER_LIST_REQ : Table {
  public static GS_UNIT_BUNKER_LIST_REQ GetRootAsGS_UNIT_BUNKER_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_UNIT_BUNKER_LIST_REQ(_bb, new GS_UNIT_BUNKER_LIST_REQ()); }
  public static GS_UNIT_BUNKER_LIST_REQ GetRootAsGS_UNIT_BUNKER_LIST_REQ(ByteBuffer _bb, GS_UNIT_BUNKER_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_UNIT_BUNKER_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static void StartGS_UNIT_BUNKER_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_UNIT_BUNKER_LIST_REQ> EndGS_UNIT_BUNKER_LIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_UNIT_BUNKER_LIST_REQ>(o);
  }
  public static void FinishGS_UNIT_BUNKER_LIST_REQBuffer(FlatBufferBuilder builder, Offset<GS_UNIT_BUNKER_LIST_REQ> offset) { builder.Finish(offset.Value); }
};


}
