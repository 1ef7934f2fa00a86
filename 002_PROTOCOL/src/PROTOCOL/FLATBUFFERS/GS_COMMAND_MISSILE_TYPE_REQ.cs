/*
 * Reads and writes one FlatBuffers table with five scalar fields and one nested ASSET table.
 * Reading starts with GetRootAs, which finds the table inside a received ByteBuffer; each property
 * then looks up its field through the table's vtable and falls back to 0, or to null for Asset,
 * when the field is absent. Writing goes through the same FlatBufferBuilder in a fixed order:
 * build the ASSET first, then either call CreateGS_COMMAND_MISSILE_TYPE_REQ or run Start, the Add
 * calls and End by hand, and finally call Finish on the root.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_COMMAND_MISSILE_TYPE_REQ : Table {
  public static GS_COMMAND_MISSILE_TYPE_REQ GetRootAsGS_COMMAND_MISSILE_TYPE_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_MISSILE_TYPE_REQ(_bb, new GS_COMMAND_MISSILE_TYPE_REQ()); }
  /// <summary>
  /// The buffer holds a 4-byte offset at its current Position that points to the root table, so the
  /// table starts at that stored value plus Position; with Position 0 and a stored 12, the table
  /// begins at byte 12. Passing in an existing obj lets a caller re-point one wrapper instead of
  /// allocating a new one.
  /// </summary>
  public static GS_COMMAND_MISSILE_TYPE_REQ GetRootAsGS_COMMAND_MISSILE_TYPE_REQ(ByteBuffer _bb, GS_COMMAND_MISSILE_TYPE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_MISSILE_TYPE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset takes a vtable slot equal to 4 + 2 × field id, so CommandType (id 0) uses slot 4 and
  /// Asset (id 5) uses slot 14. A result of 0 means the field was never written, and the getter
  /// then returns the default 0.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public sbyte ImmediateComplete { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// The slot holds a relative offset, and __indirect follows it to the nested table. The Asset
  /// property allocates a new ASSET on every read; GetAsset(obj) reuses the one passed in and
  /// returns null when no asset was stored.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_MISSILE_TYPE_REQ> CreateGS_COMMAND_MISSILE_TYPE_REQ(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      int Kind = 0,
      int Cnt = 0,
      short PosIndex = 0,
      sbyte ImmediateComplete = 0,
      Offset<ASSET> AssetOffset = new Offset<ASSET>()) {
    // AssetOffset must already be finished, because the builder cannot start one table while
    // another is open. Fields are added from largest to smallest (offset and ints, then the short,
    // then the sbytes) to keep alignment padding small.
    builder.StartObject(6);
    GS_COMMAND_MISSILE_TYPE_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_MISSILE_TYPE_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_MISSILE_TYPE_REQ.AddKind(builder, Kind);
    GS_COMMAND_MISSILE_TYPE_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_MISSILE_TYPE_REQ.AddImmediateComplete(builder, ImmediateComplete);
    GS_COMMAND_MISSILE_TYPE_REQ.AddCommandType(builder, CommandType);
    return GS_COMMAND_MISSILE_TYPE_REQ.EndGS_COMMAND_MISSILE_TYPE_REQ(builder);
  }

  public static void StartGS_COMMAND_MISSILE_TYPE_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
  /// <summary>
  /// The last argument is the default, so a value of 0 is normally not written at all; a reader
  /// then gets 0 back from the getter's fallback anyway.
  /// </summary>
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(3, PosIndex, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(4, ImmediateComplete, 0); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(5, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_MISSILE_TYPE_REQ> EndGS_COMMAND_MISSILE_TYPE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_MISSILE_TYPE_REQ>(o);
  }
  public static void FinishGS_COMMAND_MISSILE_TYPE_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_MISSILE_TYPE_REQ> offset) { builder.Finish(offset.Value); }
};


}
