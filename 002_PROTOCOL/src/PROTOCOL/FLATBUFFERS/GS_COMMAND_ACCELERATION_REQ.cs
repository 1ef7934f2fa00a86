/*
 * Reads and writes one accelerate-command request as a FlatBuffers table of twelve optional scalar
 * fields plus one nested ASSET table. Reading starts at GetRootAsGS_COMMAND_ACCELERATION_REQ,
 * which places the object over a received ByteBuffer; each property then looks up its slot in the
 * table's vtable and falls back to zero when the slot is absent. Writing either calls
 * CreateGS_COMMAND_ACCELERATION_REQ in one step or calls Start, the Add methods and End by hand.
 * FinishGS_COMMAND_ACCELERATION_REQBuffer must come last so the root offset is written.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_COMMAND_ACCELERATION_REQ : Table {
  public static GS_COMMAND_ACCELERATION_REQ GetRootAsGS_COMMAND_ACCELERATION_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_ACCELERATION_REQ(_bb, new GS_COMMAND_ACCELERATION_REQ()); }
  /// <summary>
  /// The first four bytes at the buffer's Position hold an offset relative to that Position. For
  /// example, with Position 0 and a stored value of 12, the table starts at byte 12. Passing in an
  /// existing obj rebinds it and avoids allocating a new one.
  /// </summary>
  public static GS_COMMAND_ACCELERATION_REQ GetRootAsGS_COMMAND_ACCELERATION_REQ(ByteBuffer _bb, GS_COMMAND_ACCELERATION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_ACCELERATION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter asks __offset for its vtable entry. Entry 4 is slot 0, and each later slot adds 2,
  /// so WorkID (slot 11) is at 4 + 2 × 11 = 26. A result of 0 means the field was never written, so
  /// the getter returns the zero default instead of reading the buffer.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long CostGold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte ImmediateComplete { get { int o = __offset(14); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int ItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCurCnt { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipID { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CarrierID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// If the Asset slot is missing, this returns null rather than an empty ASSET. The Asset property
  /// allocates a new ASSET on every read, while this overload lets a caller reuse one instance.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(24); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long WorkID { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_COMMAND_ACCELERATION_REQ> CreateGS_COMMAND_ACCELERATION_REQ(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      int Kind = 0,
      int Cnt = 0,
      short PosIndex = 0,
      long CostGold = 0,
      sbyte ImmediateComplete = 0,
      int ItemKind = 0,
      int ItemCurCnt = 0,
      long ShipID = 0,
      long CarrierID = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>),
      long WorkID = 0) {
    // Fields are added from largest to smallest: the 8-byte longs first, then the 4-byte offset
    // and ints, then the short, then the sbytes. This keeps alignment padding small. AssetOffset
    // must already have been built, because a nested table cannot be created while this object is
    // open.
    builder.StartObject(12);
    GS_COMMAND_ACCELERATION_REQ.AddWorkID(builder, WorkID);
    GS_COMMAND_ACCELERATION_REQ.AddCarrierID(builder, CarrierID);
    GS_COMMAND_ACCELERATION_REQ.AddShipID(builder, ShipID);
    GS_COMMAND_ACCELERATION_REQ.AddCostGold(builder, CostGold);
    GS_COMMAND_ACCELERATION_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_ACCELERATION_REQ.AddItemCurCnt(builder, ItemCurCnt);
    GS_COMMAND_ACCELERATION_REQ.AddItemKind(builder, ItemKind);
    GS_COMMAND_ACCELERATION_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_ACCELERATION_REQ.AddKind(builder, Kind);
    GS_COMMAND_ACCELERATION_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_ACCELERATION_REQ.AddImmediateComplete(builder, ImmediateComplete);
    GS_COMMAND_ACCELERATION_REQ.AddCommandType(builder, CommandType);
    return GS_COMMAND_ACCELERATION_REQ.EndGS_COMMAND_ACCELERATION_REQ(builder);
  }

  public static void StartGS_COMMAND_ACCELERATION_REQ(FlatBufferBuilder builder) { builder.StartObject(12); }
  /// <summary>
  /// The last argument is the default. The builder stores nothing when the value equals it, unless
  /// it is set to force defaults. The reader then gets 0 back through the absent-slot path, so a
  /// zero value still reads back correctly.
  /// </summary>
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(3, PosIndex, 0); }
  public static void AddCostGold(FlatBufferBuilder builder, long CostGold) { builder.AddLong(4, CostGold, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(5, ImmediateComplete, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(6, ItemKind, 0); }
  public static void AddItemCurCnt(FlatBufferBuilder builder, int ItemCurCnt) { builder.AddInt(7, ItemCurCnt, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(8, ShipID, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(9, CarrierID, 0); }
  /// <summary>
  /// A default Offset&lt;ASSET&gt; has Value 0, which matches the default here, so no Asset slot is
  /// written and GetAsset returns null.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(10, AssetOffset.Value, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(11, WorkID, 0); }
  public static Offset<GS_COMMAND_ACCELERATION_REQ> EndGS_COMMAND_ACCELERATION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_ACCELERATION_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_COMMAND_ACCELERATION_REQ later reads from the front of
  /// the buffer.
  /// </summary>
  public static void FinishGS_COMMAND_ACCELERATION_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_ACCELERATION_REQ> offset) { builder.Finish(offset.Value); }
}

}
