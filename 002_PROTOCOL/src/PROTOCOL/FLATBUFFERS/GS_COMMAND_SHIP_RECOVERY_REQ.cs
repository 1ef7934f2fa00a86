/*
 * Reads and writes a FlatBuffers table of seven scalar fields plus one reference to a nested ASSET
 * table. A reader locates the table with GetRootAsGS_COMMAND_SHIP_RECOVERY_REQ and reads fields
 * through vtable slots, getting 0 or null for any field left out. A writer must finish the ASSET
 * on the same builder first and pass its offset to CreateGS_COMMAND_SHIP_RECOVERY_REQ or AddAsset,
 * because a nested table cannot be built while this one is open.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_COMMAND_SHIP_RECOVERY_REQ : Table {
  public static GS_COMMAND_SHIP_RECOVERY_REQ GetRootAsGS_COMMAND_SHIP_RECOVERY_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_SHIP_RECOVERY_REQ(_bb, new GS_COMMAND_SHIP_RECOVERY_REQ()); }
  public static GS_COMMAND_SHIP_RECOVERY_REQ GetRootAsGS_COMMAND_SHIP_RECOVERY_REQ(ByteBuffer _bb, GS_COMMAND_SHIP_RECOVERY_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_SHIP_RECOVERY_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Here CommandType is index 0, slot 4, unlike GS_COMMAND_SHIP_ACK, where it is index 3; the
  /// tables are not interchangeable.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long CostGold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ShipID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte ImmediateComplete { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// Allocates a new ASSET wrapper on every read; repeated readers can hold one instance and call
  /// GetAsset.
  /// </summary>
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// Slot 18 is field index 7. When the field is present, __indirect follows the stored offset to
  /// the ASSET table; when it is absent, the result is null rather than an empty ASSET.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(18); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_SHIP_RECOVERY_REQ> CreateGS_COMMAND_SHIP_RECOVERY_REQ(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      int Kind = 0,
      int Cnt = 0,
      short PosIndex = 0,
      long CostGold = 0,
      long ShipID = 0,
      sbyte ImmediateComplete = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    // Eight field indices, 0 to 7.
    builder.StartObject(8);
    // The longs go first, then the 4-byte asset offset and the ints, then the short and the two
    // sbytes, keeping padding small.
    GS_COMMAND_SHIP_RECOVERY_REQ.AddShipID(builder, ShipID);
    GS_COMMAND_SHIP_RECOVERY_REQ.AddCostGold(builder, CostGold);
    GS_COMMAND_SHIP_RECOVERY_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_SHIP_RECOVERY_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_SHIP_RECOVERY_REQ.AddKind(builder, Kind);
    GS_COMMAND_SHIP_RECOVERY_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_SHIP_RECOVERY_REQ.AddImmediateComplete(builder, ImmediateComplete);
    GS_COMMAND_SHIP_RECOVERY_REQ.AddCommandType(builder, CommandType);
    return GS_COMMAND_SHIP_RECOVERY_REQ.EndGS_COMMAND_SHIP_RECOVERY_REQ(builder);
  }

  public static void StartGS_COMMAND_SHIP_RECOVERY_REQ(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(3, PosIndex, 0); }
  public static void AddCostGold(FlatBufferBuilder builder, long CostGold) { builder.AddLong(4, CostGold, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(5, ShipID, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(6, ImmediateComplete, 0); }
  /// <summary>
  /// A default Offset carries Value 0, equal to the default here, so passing none leaves the field
  /// out and Asset reads null.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(7, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_SHIP_RECOVERY_REQ> EndGS_COMMAND_SHIP_RECOVERY_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_SHIP_RECOVERY_REQ>(o);
  }
  public static void FinishGS_COMMAND_SHIP_RECOVERY_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_SHIP_RECOVERY_REQ> offset) { builder.Finish(offset.Value); }
};


}
