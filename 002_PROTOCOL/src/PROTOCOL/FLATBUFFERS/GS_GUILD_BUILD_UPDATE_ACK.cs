/*
 * Reads and writes an 18-field FlatBuffers table of scalars: an int Result, IDs and times as
 * longs, cell coordinates and other values as shorts, and a signed-byte Status. A receiver calls
 * GetRootAs on the incoming buffer and reads properties; each property maps a field index to
 * vtable slot 4 + 2 × index and returns 0 when the slot is absent. A sender uses Create, or calls
 * Start, the Add methods, End and Finish. Field indexes and slots differ from those of the request
 * table with similar names, so the two layouts cannot be read with each other's accessors.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::System.Collections.Generic;
  using global::FlatBuffers;

  public sealed class GS_GUILD_BUILD_UPDATE_ACK : Table {
    public static GS_GUILD_BUILD_UPDATE_ACK GetRootAsGS_GUILD_BUILD_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUILD_UPDATE_ACK(_bb, new GS_GUILD_BUILD_UPDATE_ACK()); }
    /// <summary>
    /// The first int at the buffer position is the offset to the table, relative to that position;
    /// bb_pos therefore becomes that position plus the stored value.
    /// </summary>
    public static GS_GUILD_BUILD_UPDATE_ACK GetRootAsGS_GUILD_BUILD_UPDATE_ACK(ByteBuffer _bb, GS_GUILD_BUILD_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_GUILD_BUILD_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// Result is field index 0 and so uses slot 4. Each following property moves up by 2, ending
    /// with UserID at index 17 and slot 38.
    /// </summary>
    public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public long FieldObjectID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long GuildID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public int BuildKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public short CellX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short CellY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public int Level { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int Durability { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// Status is read as a signed byte, so stored values range from -128 to 127.
    /// </summary>
    public sbyte Status { get { int o = __offset(20); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
    public short Progress { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public long Value1 { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long Value2 { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long Value3 { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long DisposeTime { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public int RelocationPoint { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public long RelocationTime { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public short AssetIndex { get { int o = __offset(36); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public long UserID { get { int o = __offset(38); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

    /// <summary>
    /// The parameters are named Cell_X and Cell_Y, but they are passed to AddCellX and AddCellY,
    /// which write field indexes 4 and 5.
    /// </summary>
    public static Offset<GS_GUILD_BUILD_UPDATE_ACK> CreateGS_GUILD_BUILD_UPDATE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long FieldObjectID = 0,
      long GuildID = 0,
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
      long DisposeTime = 0,
      int RelocationPoint = 0,
      long RelocationTime = 0,
      short AssetIndex = 0,
      long UserID = 0) {
      // The 18 must equal the highest field index (17) plus one; if a field is added without
      // raising it, the builder has no slot for the new index.
      builder.StartObject(18);
      // The eight longs come first, then the five ints, the four shorts and finally the sbyte;
      // this largest-first order reduces alignment padding in the table.
      GS_GUILD_BUILD_UPDATE_ACK.AddUserID(builder, UserID);
      GS_GUILD_BUILD_UPDATE_ACK.AddRelocationTime(builder, RelocationTime);
      GS_GUILD_BUILD_UPDATE_ACK.AddDisposeTime(builder, DisposeTime);
      GS_GUILD_BUILD_UPDATE_ACK.AddValue3(builder, Value3);
      GS_GUILD_BUILD_UPDATE_ACK.AddValue2(builder, Value2);
      GS_GUILD_BUILD_UPDATE_ACK.AddValue1(builder, Value1);
      GS_GUILD_BUILD_UPDATE_ACK.AddGuildID(builder, GuildID);
      GS_GUILD_BUILD_UPDATE_ACK.AddFieldObjectID(builder, FieldObjectID);
      GS_GUILD_BUILD_UPDATE_ACK.AddRelocationPoint(builder, RelocationPoint);
      GS_GUILD_BUILD_UPDATE_ACK.AddDurability(builder, Durability);
      GS_GUILD_BUILD_UPDATE_ACK.AddLevel(builder, Level);
      GS_GUILD_BUILD_UPDATE_ACK.AddBuildKind(builder, BuildKind);
      // Result is written like any other scalar with default 0, so a zero result is not stored and
      // reads back as 0 from the missing slot.
      GS_GUILD_BUILD_UPDATE_ACK.AddResult(builder, Result);
      GS_GUILD_BUILD_UPDATE_ACK.AddAssetIndex(builder, AssetIndex);
      GS_GUILD_BUILD_UPDATE_ACK.AddProgress(builder, Progress);
      GS_GUILD_BUILD_UPDATE_ACK.AddCellY(builder, Cell_Y);
      GS_GUILD_BUILD_UPDATE_ACK.AddCellX(builder, Cell_X);
      // Status is the only one-byte field, so it is added last, after all wider values.
      GS_GUILD_BUILD_UPDATE_ACK.AddStatus(builder, Status);
      return GS_GUILD_BUILD_UPDATE_ACK.EndGS_GUILD_BUILD_UPDATE_ACK(builder);
    }

    /// <summary>
    /// Start and the Add methods are the step-by-step form of Create; every Add call must fall
    /// between this call and the matching End.
    /// </summary>
    public static void StartGS_GUILD_BUILD_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(18); }
    /// <summary>
    /// Each Add passes 0 as the default, so any field whose value is 0 is left out of the buffer
    /// and its getter returns 0.
    /// </summary>
    public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
    public static void AddFieldObjectID(FlatBufferBuilder builder, long FieldObjectID) { builder.AddLong(1, FieldObjectID, 0); }
    public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(2, GuildID, 0); }
    public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(3, BuildKind, 0); }
    public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(4, CellX, 0); }
    public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(5, CellY, 0); }
    public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(6, Level, 0); }
    public static void AddDurability(FlatBufferBuilder builder, int Durability) { builder.AddInt(7, Durability, 0); }
    public static void AddStatus(FlatBufferBuilder builder, sbyte Status) { builder.AddSbyte(8, Status, 0); }
    public static void AddProgress(FlatBufferBuilder builder, short Progress) { builder.AddShort(9, Progress, 0); }
    public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(10, Value1, 0); }
    public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(11, Value2, 0); }
    public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(12, Value3, 0); }
    public static void AddDisposeTime(FlatBufferBuilder builder, long DisposeTime) { builder.AddLong(13, DisposeTime, 0); }
    public static void AddRelocationPoint(FlatBufferBuilder builder, int RelocationPoint) { builder.AddInt(14, RelocationPoint, 0); }
    public static void AddRelocationTime(FlatBufferBuilder builder, long RelocationTime) { builder.AddLong(15, RelocationTime, 0); }
    public static void AddAssetIndex(FlatBufferBuilder builder, short AssetIndex) { builder.AddShort(16, AssetIndex, 0); }
    public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(17, UserID, 0); }
    /// <summary>
    /// EndObject writes the vtable for the fields added since Start and returns the table's offset,
    /// which is wrapped here for Finish or for nesting in another table.
    /// </summary>
    public static Offset<GS_GUILD_BUILD_UPDATE_ACK> EndGS_GUILD_BUILD_UPDATE_ACK(FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new Offset<GS_GUILD_BUILD_UPDATE_ACK>(o);
    }
    /// <summary>
    /// Finish writes the root offset that GetRootAs later reads, so it must be called once, after
    /// End, before the buffer is sent.
    /// </summary>
    public static void FinishGS_GUILD_BUILD_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUILD_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
  };
}
