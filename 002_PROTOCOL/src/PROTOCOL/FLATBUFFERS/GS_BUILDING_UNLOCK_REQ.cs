// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// A request with BuildKind as an int in slot 0 and PosIndex as a short in slot 1. It shares field
/// names with GS_BUILDING_UNLOCK_ACK, but its slots are shifted: BuildKind sits at vtable entry 4
/// here instead of 6.
/// </summary>
public sealed class GS_BUILDING_UNLOCK_REQ : Table {
  public static GS_BUILDING_UNLOCK_REQ GetRootAsGS_BUILDING_UNLOCK_REQ(ByteBuffer _bb) { return GetRootAsGS_BUILDING_UNLOCK_REQ(_bb, new GS_BUILDING_UNLOCK_REQ()); }
  public static GS_BUILDING_UNLOCK_REQ GetRootAsGS_BUILDING_UNLOCK_REQ(ByteBuffer _bb, GS_BUILDING_UNLOCK_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BUILDING_UNLOCK_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int BuildKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Returns 0 when the field is absent, the same as a sent value of 0.
  /// </summary>
  public short PosIndex { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_BUILDING_UNLOCK_REQ> CreateGS_BUILDING_UNLOCK_REQ(FlatBufferBuilder builder,
      int BuildKind = 0,
      short PosIndex = 0) {
    // The int goes in before the short, which avoids padding between them.
    builder.StartObject(2);
    GS_BUILDING_UNLOCK_REQ.AddBuildKind(builder, BuildKind);
    GS_BUILDING_UNLOCK_REQ.AddPosIndex(builder, PosIndex);
    return GS_BUILDING_UNLOCK_REQ.EndGS_BUILDING_UNLOCK_REQ(builder);
  }

  public static void StartGS_BUILDING_UNLOCK_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(0, BuildKind, 0); }
  /// <summary>
  /// Slot 1 must match the __offset(6) used by PosIndex, since 6 = 4 + 2 × 1. Changing one without
  /// the other makes the getter read the wrong field or nothing.
  /// </summary>
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(1, PosIndex, 0); }
  public static Offset<GS_BUILDING_UNLOCK_REQ> EndGS_BUILDING_UNLOCK_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BUILDING_UNLOCK_REQ>(o);
  }
  /// <summary>
  /// Marks the table as the buffer's root. The offset passed must be the one End returned for this
  /// builder.
  /// </summary>
  public static void FinishGS_BUILDING_UNLOCK_REQBuffer(FlatBufferBuilder builder, Offset<GS_BUILDING_UNLOCK_REQ> offset) { builder.Finish(offset.Value); }
};


}
