// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Four scalar fields in slots 0 to 3: an int, two shorts and another int.
/// </summary>
public sealed class GS_MONSTER_HOUSE_INFO_NFY : Table {
  public static GS_MONSTER_HOUSE_INFO_NFY GetRootAsGS_MONSTER_HOUSE_INFO_NFY(ByteBuffer _bb) { return GetRootAsGS_MONSTER_HOUSE_INFO_NFY(_bb, new GS_MONSTER_HOUSE_INFO_NFY()); }
  public static GS_MONSTER_HOUSE_INFO_NFY GetRootAsGS_MONSTER_HOUSE_INFO_NFY(ByteBuffer _bb, GS_MONSTER_HOUSE_INFO_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MONSTER_HOUSE_INFO_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// PosX and PosY are 16-bit, so coordinates outside -32768 to 32767 cannot be carried; a caller's
  /// int must be cast to short before the Add call.
  /// </summary>
  public short PosX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Status { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MONSTER_HOUSE_INFO_NFY> CreateGS_MONSTER_HOUSE_INFO_NFY(FlatBufferBuilder builder,
      int Index = 0,
      short PosX = 0,
      short PosY = 0,
      int Status = 0) {
    // Status and Index (4 bytes each) go in before PosY and PosX (2 bytes each); slot numbers, not
    // this order, decide which reader property sees each value.
    builder.StartObject(4);
    GS_MONSTER_HOUSE_INFO_NFY.AddStatus(builder, Status);
    GS_MONSTER_HOUSE_INFO_NFY.AddIndex(builder, Index);
    GS_MONSTER_HOUSE_INFO_NFY.AddPosY(builder, PosY);
    GS_MONSTER_HOUSE_INFO_NFY.AddPosX(builder, PosX);
    return GS_MONSTER_HOUSE_INFO_NFY.EndGS_MONSTER_HOUSE_INFO_NFY(builder);
  }

  public static void StartGS_MONSTER_HOUSE_INFO_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  /// <summary>
  /// Slot 0 is Index even though the create method adds it second; a wrong slot number here would
  /// make readers see the value in a different property.
  /// </summary>
  public static void AddIndex(FlatBufferBuilder builder, int Index) { builder.AddInt(0, Index, 0); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(1, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(2, PosY, 0); }
  public static void AddStatus(FlatBufferBuilder builder, int Status) { builder.AddInt(3, Status, 0); }
  public static Offset<GS_MONSTER_HOUSE_INFO_NFY> EndGS_MONSTER_HOUSE_INFO_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MONSTER_HOUSE_INFO_NFY>(o);
  }
  /// <summary>
  /// Must come last; GetRootAsGS_MONSTER_HOUSE_INFO_NFY expects the root offset this writes at the
  /// buffer's start.
  /// </summary>
  public static void FinishGS_MONSTER_HOUSE_INFO_NFYBuffer(FlatBufferBuilder builder, Offset<GS_MONSTER_HOUSE_INFO_NFY> offset) { builder.Finish(offset.Value); }
};


}
