// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds one 64-bit field in slot 0; a buffer without it reads as 0.
/// </summary>
public sealed class GS_MASTER_TARGET_LIST_GET_REQ : Table {
  public static GS_MASTER_TARGET_LIST_GET_REQ GetRootAsGS_MASTER_TARGET_LIST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_MASTER_TARGET_LIST_GET_REQ(_bb, new GS_MASTER_TARGET_LIST_GET_REQ()); }
  public static GS_MASTER_TARGET_LIST_GET_REQ GetRootAsGS_MASTER_TARGET_LIST_GET_REQ(ByteBuffer _bb, GS_MASTER_TARGET_LIST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MASTER_TARGET_LIST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 → vtable offset 4; bb.GetLong reads 8 little-endian bytes at the field's position
  /// inside the table.
  /// </summary>
  public long TargetUserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Passing 0, the default, writes no field at all, so the finished table has an empty slot and
  /// readers get 0 through the fallback, the same value.
  /// </summary>
  public static Offset<GS_MASTER_TARGET_LIST_GET_REQ> CreateGS_MASTER_TARGET_LIST_GET_REQ(FlatBufferBuilder builder,
      long TargetUserID = 0) {
    builder.StartObject(1);
    GS_MASTER_TARGET_LIST_GET_REQ.AddTargetUserID(builder, TargetUserID);
    return GS_MASTER_TARGET_LIST_GET_REQ.EndGS_MASTER_TARGET_LIST_GET_REQ(builder);
  }

  /// <summary>
  /// Start, Add and End must run in that order, with nothing else built between Start and End.
  /// </summary>
  public static void StartGS_MASTER_TARGET_LIST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddTargetUserID(FlatBufferBuilder builder, long TargetUserID) { builder.AddLong(0, TargetUserID, 0); }
  public static Offset<GS_MASTER_TARGET_LIST_GET_REQ> EndGS_MASTER_TARGET_LIST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MASTER_TARGET_LIST_GET_REQ>(o);
  }
};


}
