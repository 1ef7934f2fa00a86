/*
 * Holds the manual-battle start request: a user ID in slot 0 and a ship group ID in slot 1, both
 * longs. Create adds both and End closes the table. Finish must follow before the buffer is used,
 * because GetRootAs depends on the root offset it writes.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// // Manual Battle
/// //
/// // 수동전투 시작 REQ
public sealed class GS_MANUAL_BATTLE_START_REQ : Table {
  public static GS_MANUAL_BATTLE_START_REQ GetRootAsGS_MANUAL_BATTLE_START_REQ(ByteBuffer _bb) { return GetRootAsGS_MANUAL_BATTLE_START_REQ(_bb, new GS_MANUAL_BATTLE_START_REQ()); }
  public static GS_MANUAL_BATTLE_START_REQ GetRootAsGS_MANUAL_BATTLE_START_REQ(ByteBuffer _bb, GS_MANUAL_BATTLE_START_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MANUAL_BATTLE_START_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Reads 8 bytes at the field's position, or returns 0 when the slot is absent.
  /// </summary>
  public long ShipGroupID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_MANUAL_BATTLE_START_REQ> CreateGS_MANUAL_BATTLE_START_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      long ShipGroupID = 0) {
    builder.StartObject(2);
    // Both fields are 8 bytes wide, so the order here has no effect on padding. Readers still
    // locate ShipGroupID by slot 1.
    GS_MANUAL_BATTLE_START_REQ.AddShipGroupID(builder, ShipGroupID);
    GS_MANUAL_BATTLE_START_REQ.AddUserID(builder, UserID);
    return GS_MANUAL_BATTLE_START_REQ.EndGS_MANUAL_BATTLE_START_REQ(builder);
  }

  public static void StartGS_MANUAL_BATTLE_START_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(1, ShipGroupID, 0); }
  public static Offset<GS_MANUAL_BATTLE_START_REQ> EndGS_MANUAL_BATTLE_START_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MANUAL_BATTLE_START_REQ>(o);
  }
  public static void FinishGS_MANUAL_BATTLE_START_REQBuffer(FlatBufferBuilder builder, Offset<GS_MANUAL_BATTLE_START_REQ> offset) { builder.Finish(offset.Value); }
};


}
