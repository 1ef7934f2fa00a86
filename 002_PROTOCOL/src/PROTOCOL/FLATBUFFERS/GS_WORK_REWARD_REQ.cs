// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_REWARD_REQ : Table {
  public static GS_WORK_REWARD_REQ GetRootAsGS_WORK_REWARD_REQ(ByteBuffer _bb) { return GetRootAsGS_WORK_REWARD_REQ(_bb, new GS_WORK_REWARD_REQ()); }
  public static GS_WORK_REWARD_REQ GetRootAsGS_WORK_REWARD_REQ(ByteBuffer _bb, GS_WORK_REWARD_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_REWARD_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// UID is in slot 0 (vtable offset 4) and WorkIDX in slot 1 (vtable offset 6). Both are 8-byte
  /// longs read at bb_pos plus the stored field offset, and each reads 0 when absent.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WorkIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_WORK_REWARD_REQ> CreateGS_WORK_REWARD_REQ(FlatBufferBuilder builder,
      long UID = 0,
      long WorkIDX = 0) {
    // Both fields are 8 bytes wide, so the order of the Add calls does not affect padding or slot
    // numbers.
    builder.StartObject(2);
    GS_WORK_REWARD_REQ.AddUID(builder, UID);
    GS_WORK_REWARD_REQ.AddWorkIDX(builder, WorkIDX);
    return GS_WORK_REWARD_REQ.EndGS_WORK_REWARD_REQ(builder);
  }

  public static void StartGS_WORK_REWARD_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddWorkIDX(FlatBufferBuilder builder, long WorkIDX) { builder.AddLong(1, WorkIDX, 0); }
  /// <summary>
  /// Returns the table's offset. To make the table readable through GetRootAsGS_WORK_REWARD_REQ,
  /// the caller passes this offset to builder.Finish.
  /// </summary>
  public static Offset<GS_WORK_REWARD_REQ> EndGS_WORK_REWARD_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_REWARD_REQ>(o);
  }
};


}
