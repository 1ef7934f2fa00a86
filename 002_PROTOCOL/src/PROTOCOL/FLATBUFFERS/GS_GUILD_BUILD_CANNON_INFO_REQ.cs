/*
 * Packs a PosX and PosY, two signed 16-bit values, into a FlatBuffers table and reads them back
 * from a ByteBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUILD_CANNON_INFO_REQ : Table {
  public static GS_GUILD_BUILD_CANNON_INFO_REQ GetRootAsGS_GUILD_BUILD_CANNON_INFO_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUILD_CANNON_INFO_REQ(_bb, new GS_GUILD_BUILD_CANNON_INFO_REQ()); }
  public static GS_GUILD_BUILD_CANNON_INFO_REQ GetRootAsGS_GUILD_BUILD_CANNON_INFO_REQ(ByteBuffer _bb, GS_GUILD_BUILD_CANNON_INFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Only the table's start and the buffer are stored; nothing is read until a property is used.
  /// Later writes to the same buffer therefore change what the properties return.
  /// </summary>
  public GS_GUILD_BUILD_CANNON_INFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short PosX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GUILD_BUILD_CANNON_INFO_REQ> CreateGS_GUILD_BUILD_CANNON_INFO_REQ(FlatBufferBuilder builder,
      short PosX = 0,
      short PosY = 0) {
    // Two slots are reserved. PosY is added before PosX, which makes no difference here because
    // both are two bytes wide and each Add names its own slot.
    builder.StartObject(2);
    GS_GUILD_BUILD_CANNON_INFO_REQ.AddPosY(builder, PosY);
    GS_GUILD_BUILD_CANNON_INFO_REQ.AddPosX(builder, PosX);
    return GS_GUILD_BUILD_CANNON_INFO_REQ.EndGS_GUILD_BUILD_CANNON_INFO_REQ(builder);
  }

  public static void StartGS_GUILD_BUILD_CANNON_INFO_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// Slot 0 becomes vtable offset 4, the offset the PosX getter checks.
  /// </summary>
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(0, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(1, PosY, 0); }
  public static Offset<GS_GUILD_BUILD_CANNON_INFO_REQ> EndGS_GUILD_BUILD_CANNON_INFO_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUILD_CANNON_INFO_REQ>(o);
  }
  public static void FinishGS_GUILD_BUILD_CANNON_INFO_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUILD_CANNON_INFO_REQ> offset) { builder.Finish(offset.Value); }
};


}
