/*
 * Reads and writes a three-field FlatBuffers table: two shorts, CellX and CellY, and an int
 * CannonAngle. A receiver calls GetRootAs on the incoming buffer and reads the properties, each of
 * which returns 0 when its slot is absent. A sender uses Create, or calls Start, the three Add
 * methods, End and Finish in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::System.Collections.Generic;
  using global::FlatBuffers;

  public sealed class GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ : Table {
    public static GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ GetRootAsGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ(_bb, new GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ()); }
    /// <summary>
    /// The buffer's first int at its current position is the offset to the table relative to that
    /// position, so adding them gives bb_pos.
    /// </summary>
    public static GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ GetRootAsGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ(ByteBuffer _bb, GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// The vtable slot is 4 + 2 × field index; CellX is index 0 at slot 4, CellY index 1 at slot 6,
    /// and CannonAngle index 2 at slot 8.
    /// </summary>
    public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public int CannonAngle { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

    /// <summary>
    /// Cell_X and Cell_Y are passed to AddCellX and AddCellY, which write field indexes 0 and 1.
    /// </summary>
    public static Offset<GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ> CreateGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ(FlatBufferBuilder builder,
      short Cell_X = 0,
      short Cell_Y = 0,
      int CannonAngle = 0) {
      // The 3 reserves slots for field indexes 0 to 2. The four-byte CannonAngle is added before
      // the two shorts so the builder needs less alignment padding.
      builder.StartObject(3);
      GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ.AddCannonAngle(builder, CannonAngle);
      GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ.AddCellY(builder, Cell_Y);
      GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ.AddCellX(builder, Cell_X);
      return GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ.EndGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ(builder);
    }

    public static void StartGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
    /// <summary>
    /// With default 0, a CellX of 0 is not stored, and the getter returns 0 for the missing slot,
    /// so readers see the same value.
    /// </summary>
    public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
    public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
    /// <summary>
    /// A CannonAngle of 0 is likewise omitted and reads back as 0.
    /// </summary>
    public static void AddCannonAngle(FlatBufferBuilder builder, int CannonAngle) { builder.AddInt(2, CannonAngle, 0); }
    /// <summary>
    /// EndObject writes the vtable for the three fields and returns this table's offset for Finish.
    /// </summary>
    public static Offset<GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ> EndGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ(FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new Offset<GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ>(o);
    }
    /// <summary>
    /// Finish writes the root offset that GetRootAs reads back, so it comes once, after End, before
    /// the bytes are sent.
    /// </summary>
    public static void FinishGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ> offset) { builder.Finish(offset.Value); }
  };
}
