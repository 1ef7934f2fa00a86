/*
 * Reads and writes a FlatBuffers table with two short fields, PosX and PosY. A receiver starts at
 * GetRootAs on the incoming buffer and reads both properties, each of which is 0 when its slot is
 * absent. A sender uses Create, or calls Start, both Add methods, End and Finish in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::System.Collections.Generic;
  using global::FlatBuffers;

  public sealed class GS_GUILD_BUILD_RADAR_INFO_REQ : Table {
    public static GS_GUILD_BUILD_RADAR_INFO_REQ GetRootAsGS_GUILD_BUILD_RADAR_INFO_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUILD_RADAR_INFO_REQ(_bb, new GS_GUILD_BUILD_RADAR_INFO_REQ()); }
    /// <summary>
    /// This overload fills a caller-supplied instance, so repeated reads can reuse one object
    /// instead of allocating a new one each time.
    /// </summary>
    public static GS_GUILD_BUILD_RADAR_INFO_REQ GetRootAsGS_GUILD_BUILD_RADAR_INFO_REQ(ByteBuffer _bb, GS_GUILD_BUILD_RADAR_INFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_GUILD_BUILD_RADAR_INFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public short PosX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short PosY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

    public static Offset<GS_GUILD_BUILD_RADAR_INFO_REQ> CreateGS_GUILD_BUILD_RADAR_INFO_REQ(FlatBufferBuilder builder,
      short PosX = 0,
      short PosY = 0) {
      // The 2 reserves slots for field indexes 0 and 1; both values are shorts, so the order of
      // the two Add calls does not change the padding.
      builder.StartObject(2);
      GS_GUILD_BUILD_RADAR_INFO_REQ.AddPosY(builder, PosY);
      GS_GUILD_BUILD_RADAR_INFO_REQ.AddPosX(builder, PosX);
      return GS_GUILD_BUILD_RADAR_INFO_REQ.EndGS_GUILD_BUILD_RADAR_INFO_REQ(builder);
    }

    public static void StartGS_GUILD_BUILD_RADAR_INFO_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
    /// <summary>
    /// A PosX of 0 equals the default and is not written, and the getter for a missing slot returns
    /// 0, so readers cannot tell the two cases apart.
    /// </summary>
    public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(0, PosX, 0); }
    public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(1, PosY, 0); }
    public static Offset<GS_GUILD_BUILD_RADAR_INFO_REQ> EndGS_GUILD_BUILD_RADAR_INFO_REQ(FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new Offset<GS_GUILD_BUILD_RADAR_INFO_REQ>(o);
    }
    public static void FinishGS_GUILD_BUILD_RADAR_INFO_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUILD_RADAR_INFO_REQ> offset) { builder.Finish(offset.Value); }
  };
}
