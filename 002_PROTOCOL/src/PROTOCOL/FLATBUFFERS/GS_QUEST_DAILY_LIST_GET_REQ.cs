// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a table with no fields, so the message carries only its identity. Reading it just locates
/// the table, and building it opens and closes an empty object.
/// </summary>
public sealed class GS_QUEST_DAILY_LIST_GET_REQ : Table {
  public static GS_QUEST_DAILY_LIST_GET_REQ GetRootAsGS_QUEST_DAILY_LIST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_QUEST_DAILY_LIST_GET_REQ(_bb, new GS_QUEST_DAILY_LIST_GET_REQ()); }
  /// <summary>
  /// Reads the root offset stored at the buffer's current position and adds that position to get
  /// the table's absolute start; for example, Position 0 holding the value 8 puts the table at byte
  /// 8.
  /// </summary>
  public static GS_QUEST_DAILY_LIST_GET_REQ GetRootAsGS_QUEST_DAILY_LIST_GET_REQ(ByteBuffer _bb, GS_QUEST_DAILY_LIST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_DAILY_LIST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_QUEST_DAILY_LIST_GET_REQ> CreateGS_QUEST_DAILY_LIST_GET_REQ(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_QUEST_DAILY_LIST_GET_REQ.EndGS_QUEST_DAILY_LIST_GET_REQ(builder);
  }

  public static void StartGS_QUEST_DAILY_LIST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_QUEST_DAILY_LIST_GET_REQ> EndGS_QUEST_DAILY_LIST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_DAILY_LIST_GET_REQ>(o);
  }
};


}
