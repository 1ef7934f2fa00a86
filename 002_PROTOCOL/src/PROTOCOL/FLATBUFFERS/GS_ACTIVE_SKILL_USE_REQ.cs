// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACTIVE_SKILL_USE_REQ : Table {
  public static GS_ACTIVE_SKILL_USE_REQ GetRootAsGS_ACTIVE_SKILL_USE_REQ(ByteBuffer _bb) { return GetRootAsGS_ACTIVE_SKILL_USE_REQ(_bb, new GS_ACTIVE_SKILL_USE_REQ()); }
  public static GS_ACTIVE_SKILL_USE_REQ GetRootAsGS_ACTIVE_SKILL_USE_REQ(ByteBuffer _bb, GS_ACTIVE_SKILL_USE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACTIVE_SKILL_USE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Kind reads as 0 both when it was sent as 0 and when it was not sent at all, since AddInt drops
  /// values equal to the default.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ACTIVE_SKILL_USE_REQ> CreateGS_ACTIVE_SKILL_USE_REQ(FlatBufferBuilder builder,
      int Kind = 0) {
    builder.StartObject(1);
    GS_ACTIVE_SKILL_USE_REQ.AddKind(builder, Kind);
    return GS_ACTIVE_SKILL_USE_REQ.EndGS_ACTIVE_SKILL_USE_REQ(builder);
  }

  public static void StartGS_ACTIVE_SKILL_USE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  /// <summary>
  /// EndObject writes the vtable for the open table and returns its offset.
  /// StartGS_ACTIVE_SKILL_USE_REQ must have been called first, with all fields added in between.
  /// </summary>
  public static Offset<GS_ACTIVE_SKILL_USE_REQ> EndGS_ACTIVE_SKILL_USE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACTIVE_SKILL_USE_REQ>(o);
  }
};


}
