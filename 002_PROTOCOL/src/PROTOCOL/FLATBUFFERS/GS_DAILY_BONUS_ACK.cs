// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with twelve slots: two vectors of tables, Rewards (ITEM, slot 0) and Units (UNIT, slot
/// 1), followed by ten scalar fields in slots 2 to 11.
/// </summary>
public sealed class GS_DAILY_BONUS_ACK : Table {
  public static GS_DAILY_BONUS_ACK GetRootAsGS_DAILY_BONUS_ACK(ByteBuffer _bb) { return GetRootAsGS_DAILY_BONUS_ACK(_bb, new GS_DAILY_BONUS_ACK()); }
  public static GS_DAILY_BONUS_ACK GetRootAsGS_DAILY_BONUS_ACK(ByteBuffer _bb, GS_DAILY_BONUS_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_DAILY_BONUS_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The element count of Rewards, or 0 when it is absent. Use it to bound GetRewards.
  /// </summary>
  public int RewardsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ITEM GetRewards(int j) { return GetRewards(new ITEM(), j); }
  /// <summary>
  /// Each Rewards element is a 4-byte offset at __vector(o) + j × 4, and __indirect resolves it to
  /// an ITEM. j is not checked, so keep 0 ≤ j &lt; RewardsLength. The result is null when the
  /// vector is absent.
  /// </summary>
  public ITEM GetRewards(ITEM obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UnitsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new UNIT accessor per call. In loops, reuse one through the overload below.
  /// </summary>
  public UNIT GetUnits(int j) { return GetUnits(new UNIT(), j); }
  /// <summary>
  /// Units is the vector in slot 1, at vtable entry 6. Element j is resolved the same way as in
  /// GetRewards and is not bounds-checked, so keep j below UnitsLength.
  /// </summary>
  public UNIT GetUnits(UNIT obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// The scalar fields sit at vtable entries 8 to 26, which are slots 2 to 11 by entry = 4 + 2 ×
  /// slot. For example, ShipUpgradePoint at 26 is slot 11, matching AddShipUpgradePoint.
  /// </summary>
  public long NumOfDate { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// A 2-byte value read with GetShort. It returns 0 when absent, like every scalar here.
  /// </summary>
  public short NumOfday { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long NumOfServerDate { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short NumOfweek { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int PositionIndex { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A 4-byte int at vtable entry 20, which is slot 8, the slot that AddShipDuarbility writes.
  /// </summary>
  public int ShipDuarbility { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipKind { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The last slot, 11, at vtable entry 26.
  /// </summary>
  public int ShipUpgradePoint { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_DAILY_BONUS_ACK> CreateGS_DAILY_BONUS_ACK(FlatBufferBuilder builder,
      VectorOffset RewardsOffset = default(VectorOffset),
      VectorOffset UnitsOffset = default(VectorOffset),
      long NumOfDate = 0,
      short NumOfday = 0,
      long NumOfServerDate = 0,
      short NumOfweek = 0,
      int PositionIndex = 0,
      int Result = 0,
      int ShipDuarbility = 0,
      long ShipID = 0,
      int ShipKind = 0,
      int ShipUpgradePoint = 0) {
    // StartObject(12) reserves slots 0 to 11. The count must cover the highest slot used, 11, or
    // those Add calls fall outside the table.
    builder.StartObject(12);
    // The three 8-byte fields (ShipID, NumOfServerDate, NumOfDate) are added first, which keeps
    // them aligned without padding between them. The add order affects only byte placement,
    // because readers locate every field through the vtable.
    GS_DAILY_BONUS_ACK.AddShipID(builder, ShipID);
    GS_DAILY_BONUS_ACK.AddNumOfServerDate(builder, NumOfServerDate);
    GS_DAILY_BONUS_ACK.AddNumOfDate(builder, NumOfDate);
    // The five 4-byte ints come next, then the two shorts, and the two vector offsets go last.
    GS_DAILY_BONUS_ACK.AddShipUpgradePoint(builder, ShipUpgradePoint);
    GS_DAILY_BONUS_ACK.AddShipKind(builder, ShipKind);
    GS_DAILY_BONUS_ACK.AddShipDuarbility(builder, ShipDuarbility);
    GS_DAILY_BONUS_ACK.AddResult(builder, Result);
    GS_DAILY_BONUS_ACK.AddPositionIndex(builder, PositionIndex);
    GS_DAILY_BONUS_ACK.AddNumOfweek(builder, NumOfweek);
    GS_DAILY_BONUS_ACK.AddNumOfday(builder, NumOfday);
    // Both vector offsets must come from vectors built on this builder before StartObject. A
    // default offset leaves the vector absent, so its Length reads 0.
    GS_DAILY_BONUS_ACK.AddUnits(builder, UnitsOffset);
    GS_DAILY_BONUS_ACK.AddRewards(builder, RewardsOffset);
    return GS_DAILY_BONUS_ACK.EndGS_DAILY_BONUS_ACK(builder);
  }

  /// <summary>
  /// When building by hand, call this, then the Add methods in any order, then End, with no other
  /// table or vector started in between.
  /// </summary>
  public static void StartGS_DAILY_BONUS_ACK(FlatBufferBuilder builder) { builder.StartObject(12); }
  public static void AddRewards(FlatBufferBuilder builder, VectorOffset RewardsOffset) { builder.AddOffset(0, RewardsOffset.Value, 0); }
  public static void AddUnits(FlatBufferBuilder builder, VectorOffset UnitsOffset) { builder.AddOffset(1, UnitsOffset.Value, 0); }
  public static void AddNumOfDate(FlatBufferBuilder builder, long NumOfDate) { builder.AddLong(2, NumOfDate, 0); }
  /// <summary>
  /// A short in slot 3. A value of 0 equals the default and is not written.
  /// </summary>
  public static void AddNumOfday(FlatBufferBuilder builder, short NumOfday) { builder.AddShort(3, NumOfday, 0); }
  public static void AddNumOfServerDate(FlatBufferBuilder builder, long NumOfServerDate) { builder.AddLong(4, NumOfServerDate, 0); }
  public static void AddNumOfweek(FlatBufferBuilder builder, short NumOfweek) { builder.AddShort(5, NumOfweek, 0); }
  public static void AddPositionIndex(FlatBufferBuilder builder, int PositionIndex) { builder.AddInt(6, PositionIndex, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(7, Result, 0); }
  public static void AddShipDuarbility(FlatBufferBuilder builder, int ShipDuarbility) { builder.AddInt(8, ShipDuarbility, 0); }
  /// <summary>
  /// Slot 9 holds a long, so it is written with AddLong. It must be read back with GetLong at
  /// vtable entry 22 to stay in step.
  /// </summary>
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(9, ShipID, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, int ShipKind) { builder.AddInt(10, ShipKind, 0); }
  public static void AddShipUpgradePoint(FlatBufferBuilder builder, int ShipUpgradePoint) { builder.AddInt(11, ShipUpgradePoint, 0); }
  /// <summary>
  /// Adds the ITEM offsets from last to first, because the builder writes backwards. For [a, b], it
  /// adds b, then a, and GetRewards(0) returns a. Every offset must come from this same builder.
  /// </summary>
  public static VectorOffset CreateRewardsVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this, call AddOffset numElems times in reverse order, then EndVector, all before
  /// StartObject.
  /// </summary>
  public static void StartRewardsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Builds the Units vector of UNIT offsets the same way as the Rewards vector.
  /// </summary>
  public static VectorOffset CreateUnitsVector(FlatBufferBuilder builder, Offset<UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartUnitsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject writes the vtable for the slots added since StartObject, and the table offset it
  /// returns feeds Finish.
  /// </summary>
  public static Offset<GS_DAILY_BONUS_ACK> EndGS_DAILY_BONUS_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_DAILY_BONUS_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset so that GetRoot can read this table from the buffer's Position. It must
  /// be the final call.
  /// </summary>
  public static void FinishGS_DAILY_BONUS_ACKBuffer(FlatBufferBuilder builder, Offset<GS_DAILY_BONUS_ACK> offset) { builder.Finish(offset.Value); }
};


}
