// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_QUEST_DAILY_VALUE_SET_NFY : Table {
  public static GS_QUEST_DAILY_VALUE_SET_NFY GetRootAsGS_QUEST_DAILY_VALUE_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_QUEST_DAILY_VALUE_SET_NFY(_bb, new GS_QUEST_DAILY_VALUE_SET_NFY()); }
  public static GS_QUEST_DAILY_VALUE_SET_NFY GetRootAsGS_QUEST_DAILY_VALUE_SET_NFY(ByteBuffer _bb, GS_QUEST_DAILY_VALUE_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_DAILY_VALUE_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_QUEST_DAILY_VALUE_SET_NFY> CreateGS_QUEST_DAILY_VALUE_SET_NFY(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_QUEST_DAILY_VALUE_SET_NFY.EndGS_QUEST_DAILY_VALUE_SET_NFY(builder);
  }

  public static void StartGS_QUEST_DAILY_VALUE_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_QUEST_DAILY_VALUE_SET_NFY> EndGS_QUEST_DAILY_VALUE_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_DAILY_VALUE_SET_NFY>(o);
  }
  public static void FinishGS_QUEST_DAILY_VALUE_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_QUEST_DAILY_VALUE_SET_NFY> offset) { builder.Finish(offset.Value); }
};


}
