/*
 * Reads and writes the six-field ship-type command request table. Five scalars are stored inline,
 * and Asset holds an offset to a separate ASSET table. Writers build any ASSET first, then this
 * table, then finish the buffer. Readers enter through GetRootAsGS_COMMAND_SHIP_TYPE_REQ and
 * decode fields on demand from the shared ByteBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_COMMAND_SHIP_TYPE_REQ : Table {
  public static GS_COMMAND_SHIP_TYPE_REQ GetRootAsGS_COMMAND_SHIP_TYPE_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_SHIP_TYPE_REQ(_bb, new GS_COMMAND_SHIP_TYPE_REQ()); }
  /// <summary>
  /// Follows the root offset stored at the buffer's Position to this table.
  /// </summary>
  public static GS_COMMAND_SHIP_TYPE_REQ GetRootAsGS_COMMAND_SHIP_TYPE_REQ(ByteBuffer _bb, GS_COMMAND_SHIP_TYPE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_SHIP_TYPE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Slot 12 is field index 4, matching AddImmediateComplete; absent or 0 both read as 0.
  /// </summary>
  public sbyte ImmediateComplete { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// Allocates a new ASSET wrapper on each access; GetAsset with a reused object avoids that.
  /// </summary>
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// Returns null when slot 14 is absent. Otherwise __indirect follows the relative offset stored
  /// at the field to the ASSET table's start.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_SHIP_TYPE_REQ> CreateGS_COMMAND_SHIP_TYPE_REQ(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      int Kind = 0,
      int Cnt = 0,
      short PosIndex = 0,
      sbyte ImmediateComplete = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    // Any ASSET offset passed in must already be built, because the builder cannot start another
    // object while this one is open.
    builder.StartObject(6);
    // A default Offset<ASSET> has value 0, which equals the default given to AddOffset, so nothing
    // is written and Asset reads back as null.
    GS_COMMAND_SHIP_TYPE_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_SHIP_TYPE_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_SHIP_TYPE_REQ.AddKind(builder, Kind);
    GS_COMMAND_SHIP_TYPE_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_SHIP_TYPE_REQ.AddImmediateComplete(builder, ImmediateComplete);
    GS_COMMAND_SHIP_TYPE_REQ.AddCommandType(builder, CommandType);
    return GS_COMMAND_SHIP_TYPE_REQ.EndGS_COMMAND_SHIP_TYPE_REQ(builder);
  }

  public static void StartGS_COMMAND_SHIP_TYPE_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(3, PosIndex, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(4, ImmediateComplete, 0); }
  /// <summary>
  /// Field index 5 is slot 14, which GetAsset reads.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(5, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_SHIP_TYPE_REQ> EndGS_COMMAND_SHIP_TYPE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_SHIP_TYPE_REQ>(o);
  }
  public static void FinishGS_COMMAND_SHIP_TYPE_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_SHIP_TYPE_REQ> offset) { builder.Finish(offset.Value); }
}


}
