/*
 * Reads and writes a 13-field FlatBuffers table of scalars: two long IDs, a kind, a level and a
 * durability as ints, cell coordinates and a progress value as shorts, an sbyte Status, and four
 * more longs. A receiver calls GetRootAs and reads the properties, which return 0 for absent
 * slots. A sender uses Create, or calls Start, the Add methods, End and Finish. Here GuildID is
 * field 0 at slot 4, whereas in the matching acknowledgement table it is field 2 at slot 8, so the
 * two layouts are not interchangeable.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::System.Collections.Generic;
  using global::FlatBuffers;

  public sealed class GS_GUILD_BUILD_UPDATE_REQ : Table {
    public static GS_GUILD_BUILD_UPDATE_REQ GetRootAsGS_GUILD_BUILD_UPDATE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUILD_UPDATE_REQ(_bb, new GS_GUILD_BUILD_UPDATE_REQ()); }
    /// <summary>
    /// The buffer's first int, at its current position, is the root offset relative to that
    /// position; adding them locates the table.
    /// </summary>
    public static GS_GUILD_BUILD_UPDATE_REQ GetRootAsGS_GUILD_BUILD_UPDATE_REQ(ByteBuffer _bb, GS_GUILD_BUILD_UPDATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_GUILD_BUILD_UPDATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// The vtable slot is 4 + 2 × field index; for example, DisposeTime is index 12, so it reads
    /// slot 28.
    /// </summary>
    public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long FieldObjectID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public int BuildKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public short CellX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short CellY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public int Level { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int Durability { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// Status is read as a signed byte and so holds only values from -128 to 127.
    /// </summary>
    public sbyte Status { get { int o = __offset(18); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
    public short Progress { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public long Value1 { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long Value2 { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long Value3 { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long DisposeTime { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

    /// <summary>
    /// The Cell_X and Cell_Y parameters feed AddCellX and AddCellY, which write field indexes 3 and
    /// 4.
    /// </summary>
    public static Offset<GS_GUILD_BUILD_UPDATE_REQ> CreateGS_GUILD_BUILD_UPDATE_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long FieldObjectID = 0,
      int BuildKind = 0,
      short Cell_X = 0,
      short Cell_Y = 0,
      int Level = 0,
      int Durability = 0,
      sbyte Status = 0,
      short Progress = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long DisposeTime = 0) {
      // The 13 covers field indexes 0 to 12; any field added later needs this count, and the one
      // in Start, raised to match.
      builder.StartObject(13);
      // The Add calls run largest first: the six longs, then three ints, three shorts and the
      // sbyte. This order keeps alignment padding low; the table reads the same whatever the
      // order.
      GS_GUILD_BUILD_UPDATE_REQ.AddDisposeTime(builder, DisposeTime);
      GS_GUILD_BUILD_UPDATE_REQ.AddValue3(builder, Value3);
      GS_GUILD_BUILD_UPDATE_REQ.AddValue2(builder, Value2);
      GS_GUILD_BUILD_UPDATE_REQ.AddValue1(builder, Value1);
      GS_GUILD_BUILD_UPDATE_REQ.AddFieldObjectID(builder, FieldObjectID);
      GS_GUILD_BUILD_UPDATE_REQ.AddGuildID(builder, GuildID);
      GS_GUILD_BUILD_UPDATE_REQ.AddDurability(builder, Durability);
      GS_GUILD_BUILD_UPDATE_REQ.AddLevel(builder, Level);
      GS_GUILD_BUILD_UPDATE_REQ.AddBuildKind(builder, BuildKind);
      GS_GUILD_BUILD_UPDATE_REQ.AddProgress(builder, Progress);
      GS_GUILD_BUILD_UPDATE_REQ.AddCellY(builder, Cell_Y);
      GS_GUILD_BUILD_UPDATE_REQ.AddCellX(builder, Cell_X);
      // Status is the single one-byte field, so it is placed after all the wider values.
      GS_GUILD_BUILD_UPDATE_REQ.AddStatus(builder, Status);
      return GS_GUILD_BUILD_UPDATE_REQ.EndGS_GUILD_BUILD_UPDATE_REQ(builder);
    }

    public static void StartGS_GUILD_BUILD_UPDATE_REQ(FlatBufferBuilder builder) { builder.StartObject(13); }
    /// <summary>
    /// The default 0 means a zero GuildID is not stored, and the getter's fallback returns 0 for
    /// that missing slot.
    /// </summary>
    public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
    public static void AddFieldObjectID(FlatBufferBuilder builder, long FieldObjectID) { builder.AddLong(1, FieldObjectID, 0); }
    public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(2, BuildKind, 0); }
    public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(3, CellX, 0); }
    public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(4, CellY, 0); }
    public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(5, Level, 0); }
    public static void AddDurability(FlatBufferBuilder builder, int Durability) { builder.AddInt(6, Durability, 0); }
    public static void AddStatus(FlatBufferBuilder builder, sbyte Status) { builder.AddSbyte(7, Status, 0); }
    public static void AddProgress(FlatBufferBuilder builder, short Progress) { builder.AddShort(8, Progress, 0); }
    public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(9, Value1, 0); }
    public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(10, Value2, 0); }
    public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(11, Value3, 0); }
    public static void AddDisposeTime(FlatBufferBuilder builder, long DisposeTime) { builder.AddLong(12, DisposeTime, 0); }
    /// <summary>
    /// EndObject closes the table opened by Start and writes its vtable; the returned offset is
    /// what Finish or a parent table needs.
    /// </summary>
    public static Offset<GS_GUILD_BUILD_UPDATE_REQ> EndGS_GUILD_BUILD_UPDATE_REQ(FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new Offset<GS_GUILD_BUILD_UPDATE_REQ>(o);
    }
    /// <summary>
    /// Finish records the root offset that GetRootAs reads back, so it comes after End and before
    /// the bytes are sent.
    /// </summary>
    public static void FinishGS_GUILD_BUILD_UPDATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUILD_UPDATE_REQ> offset) { builder.Finish(offset.Value); }
  };
}
