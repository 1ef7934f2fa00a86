namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and builds a two-field FlatBuffers table holding an int and a byte. It uses the same
/// GetRootAs, Start/Add/End and Finish sequence as the other tables here. A value equal to its
/// default is not stored, so a reader cannot tell 0 from a missing field.
/// </summary>
public sealed class GS_TUTORIAL_UPDATE_REQ : Table {
  public static GS_TUTORIAL_UPDATE_REQ GetRootAsGS_TUTORIAL_UPDATE_REQ(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_UPDATE_REQ(_bb, new GS_TUTORIAL_UPDATE_REQ()); }
  public static GS_TUTORIAL_UPDATE_REQ GetRootAsGS_TUTORIAL_UPDATE_REQ(ByteBuffer _bb, GS_TUTORIAL_UPDATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TUTORIAL_UPDATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 6 is field index 1 (4 + 2 × 1). The value is read as an unsigned byte, so it ranges from
  /// 0 to 255.
  /// </summary>
  public byte Status { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_TUTORIAL_UPDATE_REQ> CreateGS_TUTORIAL_UPDATE_REQ(FlatBufferBuilder builder,
      int Kind = 0,
      byte Status = 0) {
    // The count given to StartObject is the highest field index plus one: Kind is at 0 and Status
    // is at 1.
    builder.StartObject(2);
    GS_TUTORIAL_UPDATE_REQ.AddKind(builder, Kind);
    // The byte is added after the int because the smallest field goes last, which avoids extra
    // padding.
    GS_TUTORIAL_UPDATE_REQ.AddStatus(builder, Status);
    return GS_TUTORIAL_UPDATE_REQ.EndGS_TUTORIAL_UPDATE_REQ(builder);
  }

  public static void StartGS_TUTORIAL_UPDATE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  /// <summary>
  /// AddByte skips the write when Status is 0, unless the builder's ForceDefaults is set.
  /// </summary>
  public static void AddStatus(FlatBufferBuilder builder, byte Status) { builder.AddByte(1, Status, 0); }
  public static Offset<GS_TUTORIAL_UPDATE_REQ> EndGS_TUTORIAL_UPDATE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TUTORIAL_UPDATE_REQ>(o);
  }
  public static void FinishGS_TUTORIAL_UPDATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_UPDATE_REQ> offset) { builder.Finish(offset.Value); }
};


}
