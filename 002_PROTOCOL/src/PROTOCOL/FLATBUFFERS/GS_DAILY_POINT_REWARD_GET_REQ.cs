// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The table has a single one-byte field, Level, in slot 0, read at __offset(4).
/// </summary>
public sealed class GS_DAILY_POINT_REWARD_GET_REQ : Table {
  public static GS_DAILY_POINT_REWARD_GET_REQ GetRootAsGS_DAILY_POINT_REWARD_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_DAILY_POINT_REWARD_GET_REQ(_bb, new GS_DAILY_POINT_REWARD_GET_REQ()); }
  public static GS_DAILY_POINT_REWARD_GET_REQ GetRootAsGS_DAILY_POINT_REWARD_GET_REQ(ByteBuffer _bb, GS_DAILY_POINT_REWARD_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_DAILY_POINT_REWARD_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The range is 0 to 255. A Level of 0 is not stored, so it reads back as 0 through the
  /// absent-field path.
  /// </summary>
  public byte Level { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_DAILY_POINT_REWARD_GET_REQ> CreateGS_DAILY_POINT_REWARD_GET_REQ(FlatBufferBuilder builder,
      byte Level = 0) {
    // StartObject(1) reserves one slot; AddLevel writes slot 0.
    builder.StartObject(1);
    GS_DAILY_POINT_REWARD_GET_REQ.AddLevel(builder, Level);
    return GS_DAILY_POINT_REWARD_GET_REQ.EndGS_DAILY_POINT_REWARD_GET_REQ(builder);
  }

  /// <summary>
  /// This is the step-by-step form of Create. To make the table a buffer's root, pass the offset
  /// from EndGS_DAILY_POINT_REWARD_GET_REQ to builder.Finish.
  /// </summary>
  public static void StartGS_DAILY_POINT_REWARD_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddLevel(FlatBufferBuilder builder, byte Level) { builder.AddByte(0, Level, 0); }
  public static Offset<GS_DAILY_POINT_REWARD_GET_REQ> EndGS_DAILY_POINT_REWARD_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_DAILY_POINT_REWARD_GET_REQ>(o);
  }
};


}
