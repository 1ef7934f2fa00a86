// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Two 16-bit fields, at slots 0 and 1.
/// </summary>
public sealed class GS_MONSTER_HOUSE_INFO_REQ : Table {
  public static GS_MONSTER_HOUSE_INFO_REQ GetRootAsGS_MONSTER_HOUSE_INFO_REQ(ByteBuffer _bb) { return GetRootAsGS_MONSTER_HOUSE_INFO_REQ(_bb, new GS_MONSTER_HOUSE_INFO_REQ()); }
  public static GS_MONSTER_HOUSE_INFO_REQ GetRootAsGS_MONSTER_HOUSE_INFO_REQ(ByteBuffer _bb, GS_MONSTER_HOUSE_INFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MONSTER_HOUSE_INFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 for PosX and 6 for PosY; an absent field, which includes any value of 0 the
  /// builder skipped, reads as 0.
  /// </summary>
  public short PosX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_MONSTER_HOUSE_INFO_REQ> CreateGS_MONSTER_HOUSE_INFO_REQ(FlatBufferBuilder builder,
      short PosX = 0,
      short PosY = 0) {
    // PosY is added before PosX; with two fields of the same size the order changes only where the
    // bytes land, not what a reader gets.
    builder.StartObject(2);
    GS_MONSTER_HOUSE_INFO_REQ.AddPosY(builder, PosY);
    GS_MONSTER_HOUSE_INFO_REQ.AddPosX(builder, PosX);
    return GS_MONSTER_HOUSE_INFO_REQ.EndGS_MONSTER_HOUSE_INFO_REQ(builder);
  }

  /// <summary>
  /// Used with AddPosX, AddPosY and EndGS_MONSTER_HOUSE_INFO_REQ when fields are added one by one;
  /// the create method does the same in a single call.
  /// </summary>
  public static void StartGS_MONSTER_HOUSE_INFO_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(0, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(1, PosY, 0); }
  public static Offset<GS_MONSTER_HOUSE_INFO_REQ> EndGS_MONSTER_HOUSE_INFO_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MONSTER_HOUSE_INFO_REQ>(o);
  }
};


}
