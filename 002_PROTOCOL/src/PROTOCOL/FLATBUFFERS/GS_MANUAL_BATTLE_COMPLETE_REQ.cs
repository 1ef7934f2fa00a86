/*
 * Holds the manual-battle completion request: a win flag, battle and ship-group IDs, a vector of
 * per-turn tables, a vector of SHIP_DURABILITY tables, and two more flags. The nested tables and
 * the two vectors holding them must be built first, because the builder cannot start another
 * object while this table is open. Their offsets are then passed to Create, or to the Add calls
 * between Start and End. Readers index the vectors with the Get methods, bounded by the Length
 * properties.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// // Manual Battle
/// //
/// // 수동전투 완료 REQ
public sealed class GS_MANUAL_BATTLE_COMPLETE_REQ : Table {
  public static GS_MANUAL_BATTLE_COMPLETE_REQ GetRootAsGS_MANUAL_BATTLE_COMPLETE_REQ(ByteBuffer _bb) { return GetRootAsGS_MANUAL_BATTLE_COMPLETE_REQ(_bb, new GS_MANUAL_BATTLE_COMPLETE_REQ()); }
  public static GS_MANUAL_BATTLE_COMPLETE_REQ GetRootAsGS_MANUAL_BATTLE_COMPLETE_REQ(ByteBuffer _bb, GS_MANUAL_BATTLE_COMPLETE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MANUAL_BATTLE_COMPLETE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public bool IsWin { get { int o = __offset(4); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  /// <summary>
  /// IDs are 8-byte longs. An ID of 0 reads the same as an unset field, because by default the
  /// builder omits any field equal to its default.
  /// </summary>
  public long BattleID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ShipGroupID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public MANUAL_BATTLE_TURN_DATA GetManualBattleTurnData(int j) { return GetManualBattleTurnData(new MANUAL_BATTLE_TURN_DATA(), j); }
  /// <summary>
  /// The slot holds a relative offset to the vector, and __vector gives the position of its first
  /// element. Each element is a 4-byte offset, so element j sits at j * 4, and __indirect follows
  /// it to the turn table. j is used as given, so it must stay below ManualBattleTurnDataLength.
  /// When the field is absent, the method returns null.
  /// </summary>
  public MANUAL_BATTLE_TURN_DATA GetManualBattleTurnData(MANUAL_BATTLE_TURN_DATA obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 both when the field is absent and when the vector is empty.
  /// </summary>
  public int ManualBattleTurnDataLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP_DURABILITY GetResultShipInfo(int j) { return GetResultShipInfo(new SHIP_DURABILITY(), j); }
  /// <summary>
  /// Uses the same layout as the turn vector: 4-byte offsets to SHIP_DURABILITY tables. Returns
  /// null when the field is absent.
  /// </summary>
  public SHIP_DURABILITY GetResultShipInfo(SHIP_DURABILITY obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ResultShipInfoLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public bool IsZeroTurnWin { get { int o = __offset(14); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool IsUserRetreat { get { int o = __offset(16); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<GS_MANUAL_BATTLE_COMPLETE_REQ> CreateGS_MANUAL_BATTLE_COMPLETE_REQ(FlatBufferBuilder builder,
      bool IsWin = false,
      long BattleID = 0,
      long ShipGroupID = 0,
      VectorOffset ManualBattleTurnDataOffset = default(VectorOffset),
      VectorOffset ResultShipInfoOffset = default(VectorOffset),
      bool IsZeroTurnWin = false,
      bool IsUserRetreat = false) {
    // Seven slots are reserved, matching slots 0 through 6 used by the Add methods.
    builder.StartObject(7);
    // The longs go in first, then the two 4-byte vector offsets, then the one-byte bools, so wider
    // values are not preceded by padding.
    GS_MANUAL_BATTLE_COMPLETE_REQ.AddShipGroupID(builder, ShipGroupID);
    GS_MANUAL_BATTLE_COMPLETE_REQ.AddBattleID(builder, BattleID);
    GS_MANUAL_BATTLE_COMPLETE_REQ.AddResultShipInfo(builder, ResultShipInfoOffset);
    GS_MANUAL_BATTLE_COMPLETE_REQ.AddManualBattleTurnData(builder, ManualBattleTurnDataOffset);
    GS_MANUAL_BATTLE_COMPLETE_REQ.AddIsUserRetreat(builder, IsUserRetreat);
    GS_MANUAL_BATTLE_COMPLETE_REQ.AddIsZeroTurnWin(builder, IsZeroTurnWin);
    GS_MANUAL_BATTLE_COMPLETE_REQ.AddIsWin(builder, IsWin);
    return GS_MANUAL_BATTLE_COMPLETE_REQ.EndGS_MANUAL_BATTLE_COMPLETE_REQ(builder);
  }

  public static void StartGS_MANUAL_BATTLE_COMPLETE_REQ(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddIsWin(FlatBufferBuilder builder, bool IsWin) { builder.AddBool(0, IsWin, false); }
  public static void AddBattleID(FlatBufferBuilder builder, long BattleID) { builder.AddLong(1, BattleID, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(2, ShipGroupID, 0); }
  public static void AddManualBattleTurnData(FlatBufferBuilder builder, VectorOffset ManualBattleTurnDataOffset) { builder.AddOffset(3, ManualBattleTurnDataOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so the loop adds the last offset first and element 0 ends up
  /// at the start of the vector. Every entry in data must be an offset already built in this
  /// builder.
  /// </summary>
  public static VectorOffset CreateManualBattleTurnDataVector(FlatBufferBuilder builder, Offset<MANUAL_BATTLE_TURN_DATA>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartManualBattleTurnDataVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddResultShipInfo(FlatBufferBuilder builder, VectorOffset ResultShipInfoOffset) { builder.AddOffset(4, ResultShipInfoOffset.Value, 0); }
  public static VectorOffset CreateResultShipInfoVector(FlatBufferBuilder builder, Offset<SHIP_DURABILITY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartResultShipInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddIsZeroTurnWin(FlatBufferBuilder builder, bool IsZeroTurnWin) { builder.AddBool(5, IsZeroTurnWin, false); }
  public static void AddIsUserRetreat(FlatBufferBuilder builder, bool IsUserRetreat) { builder.AddBool(6, IsUserRetreat, false); }
  public static Offset<GS_MANUAL_BATTLE_COMPLETE_REQ> EndGS_MANUAL_BATTLE_COMPLETE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MANUAL_BATTLE_COMPLETE_REQ>(o);
  }
  public static void FinishGS_MANUAL_BATTLE_COMPLETE_REQBuffer(FlatBufferBuilder builder, Offset<GS_MANUAL_BATTLE_COMPLETE_REQ> offset) { builder.Finish(offset.Value); }
};


}
