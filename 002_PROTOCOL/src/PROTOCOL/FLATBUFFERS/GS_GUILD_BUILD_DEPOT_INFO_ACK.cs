/*
 * Holds a Result int, an OwerType byte, long CurAmount and MaxAmount, a DepotLevel int and short
 * PosX and PosY as one FlatBuffers table. Getters look each slot up in the vtable and return 0 for
 * any field that is not present. Building needs Start, the Add calls and End on a single builder,
 * or Create, followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUILD_DEPOT_INFO_ACK : Table {
  public static GS_GUILD_BUILD_DEPOT_INFO_ACK GetRootAsGS_GUILD_BUILD_DEPOT_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUILD_DEPOT_INFO_ACK(_bb, new GS_GUILD_BUILD_DEPOT_INFO_ACK()); }
  public static GS_GUILD_BUILD_DEPOT_INFO_ACK GetRootAsGS_GUILD_BUILD_DEPOT_INFO_ACK(ByteBuffer _bb, GS_GUILD_BUILD_DEPOT_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUILD_DEPOT_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte OwerType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// CurAmount and MaxAmount are separate slots read independently, so the table itself does not
  /// relate one to the other.
  /// </summary>
  public long CurAmount { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long MaxAmount { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DepotLevel { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosX { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// Parameters follow slot order, but the body adds them in size order, so an argument's position
  /// says nothing about where its value lands in the buffer.
  /// </summary>
  public static Offset<GS_GUILD_BUILD_DEPOT_INFO_ACK> CreateGS_GUILD_BUILD_DEPOT_INFO_ACK(FlatBufferBuilder builder,
      int Result = 0,
      byte OwerType = 0,
      long CurAmount = 0,
      long MaxAmount = 0,
      int DepotLevel = 0,
      short PosX = 0,
      short PosY = 0) {
    // Seven slots, 0 to 6, one per field. End must follow the last Add before another object or
    // vector is started on this builder.
    builder.StartObject(7);
    GS_GUILD_BUILD_DEPOT_INFO_ACK.AddMaxAmount(builder, MaxAmount);
    GS_GUILD_BUILD_DEPOT_INFO_ACK.AddCurAmount(builder, CurAmount);
    GS_GUILD_BUILD_DEPOT_INFO_ACK.AddDepotLevel(builder, DepotLevel);
    GS_GUILD_BUILD_DEPOT_INFO_ACK.AddResult(builder, Result);
    GS_GUILD_BUILD_DEPOT_INFO_ACK.AddPosY(builder, PosY);
    GS_GUILD_BUILD_DEPOT_INFO_ACK.AddPosX(builder, PosX);
    GS_GUILD_BUILD_DEPOT_INFO_ACK.AddOwerType(builder, OwerType);
    return GS_GUILD_BUILD_DEPOT_INFO_ACK.EndGS_GUILD_BUILD_DEPOT_INFO_ACK(builder);
  }

  public static void StartGS_GUILD_BUILD_DEPOT_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddOwerType(FlatBufferBuilder builder, byte OwerType) { builder.AddByte(1, OwerType, 0); }
  public static void AddCurAmount(FlatBufferBuilder builder, long CurAmount) { builder.AddLong(2, CurAmount, 0); }
  /// <summary>
  /// Slot 3 is vtable offset 4 + 2 × 3 = 10, the offset MaxAmount reads.
  /// </summary>
  public static void AddMaxAmount(FlatBufferBuilder builder, long MaxAmount) { builder.AddLong(3, MaxAmount, 0); }
  public static void AddDepotLevel(FlatBufferBuilder builder, int DepotLevel) { builder.AddInt(4, DepotLevel, 0); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(5, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(6, PosY, 0); }
  public static Offset<GS_GUILD_BUILD_DEPOT_INFO_ACK> EndGS_GUILD_BUILD_DEPOT_INFO_ACK(FlatBufferBuilder builder) {
    // EndObject writes the vtable, or reuses a matching earlier one, and returns the table's
    // offset. Wrapping it in a typed Offset means it can only be passed where this table type is
    // expected.
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUILD_DEPOT_INFO_ACK>(o);
  }
  public static void FinishGS_GUILD_BUILD_DEPOT_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUILD_DEPOT_INFO_ACK> offset) { builder.Finish(offset.Value); }
};


}
