/*
 * Reads and writes one FlatBuffers table with five scalar fields: a byte, an int, two shorts and a
 * long. A receiver calls GetRootAs on the incoming ByteBuffer and then reads the properties. Each
 * property looks up its slot in the table's vtable and returns zero when that slot is absent. A
 * sender either calls the Create helper, or calls Start, then the Add methods, then End, and
 * finally Finish to write the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::System.Collections.Generic;
  using global::FlatBuffers;

  public sealed class GS_GUILD_BUILD_RADAR_INFO_ACK : Table {
    public static GS_GUILD_BUILD_RADAR_INFO_ACK GetRootAsGS_GUILD_BUILD_RADAR_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUILD_RADAR_INFO_ACK(_bb, new GS_GUILD_BUILD_RADAR_INFO_ACK()); }
    /// <summary>
    /// The four bytes at the buffer's current position hold the root offset relative to that
    /// position, so adding the two gives the table start; for example, position 0 holding 12 puts
    /// the table at byte 12.
    /// </summary>
    public static GS_GUILD_BUILD_RADAR_INFO_ACK GetRootAsGS_GUILD_BUILD_RADAR_INFO_ACK(ByteBuffer _bb, GS_GUILD_BUILD_RADAR_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_GUILD_BUILD_RADAR_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// The argument to __offset is the vtable slot, 4 + 2 × field index, and it matches the index
    /// passed to the Add method; for example, ReLoadTime is index 4, so its slot is 4 + 8 = 12.
    /// </summary>
    public byte OwerType { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
    public int RadarLevel { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public short PosX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short PosY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public long ReLoadTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

    public static Offset<GS_GUILD_BUILD_RADAR_INFO_ACK> CreateGS_GUILD_BUILD_RADAR_INFO_ACK(FlatBufferBuilder builder,
      byte OwerType = 0,
      int RadarLevel = 0,
      short PosX = 0,
      short PosY = 0,
      long ReLoadTime = 0) {
      // The count 5 must cover every field index used below (0 to 4). Adding the long first, then
      // the int, shorts and byte, lets the builder pack the fields with less alignment padding.
      builder.StartObject(5);
      GS_GUILD_BUILD_RADAR_INFO_ACK.AddReLoadTime(builder, ReLoadTime);
      GS_GUILD_BUILD_RADAR_INFO_ACK.AddRadarLevel(builder, RadarLevel);
      GS_GUILD_BUILD_RADAR_INFO_ACK.AddPosY(builder, PosY);
      GS_GUILD_BUILD_RADAR_INFO_ACK.AddPosX(builder, PosX);
      GS_GUILD_BUILD_RADAR_INFO_ACK.AddOwerType(builder, OwerType);
      return GS_GUILD_BUILD_RADAR_INFO_ACK.EndGS_GUILD_BUILD_RADAR_INFO_ACK(builder);
    }

    public static void StartGS_GUILD_BUILD_RADAR_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
    /// <summary>
    /// The trailing 0 is the default, so a zero OwerType is not stored; its getter then finds no
    /// slot and returns 0, and readers see the same value either way.
    /// </summary>
    public static void AddOwerType(FlatBufferBuilder builder, byte OwerType) { builder.AddByte(0, OwerType, 0); }
    public static void AddRadarLevel(FlatBufferBuilder builder, int RadarLevel) { builder.AddInt(1, RadarLevel, 0); }
    public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(2, PosX, 0); }
    public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(3, PosY, 0); }
    public static void AddReLoadTime(FlatBufferBuilder builder, long ReLoadTime) { builder.AddLong(4, ReLoadTime, 0); }
    public static Offset<GS_GUILD_BUILD_RADAR_INFO_ACK> EndGS_GUILD_BUILD_RADAR_INFO_ACK(FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new Offset<GS_GUILD_BUILD_RADAR_INFO_ACK>(o);
    }
    public static void FinishGS_GUILD_BUILD_RADAR_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUILD_RADAR_INFO_ACK> offset) { builder.Finish(offset.Value); }
  };
}
