// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Field-less table; besides its type, a view over it holds nothing except the table's start
/// position.
/// </summary>
public sealed class LOG_BATTLE_LAND_HAND : Table {
  public static LOG_BATTLE_LAND_HAND GetRootAsLOG_BATTLE_LAND_HAND(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_LAND_HAND(_bb, new LOG_BATTLE_LAND_HAND()); }
  /// <summary>
  /// The root offset read at Position is relative to Position, so a buffer read from a non-zero
  /// Position still resolves to the correct table.
  /// </summary>
  public static LOG_BATTLE_LAND_HAND GetRootAsLOG_BATTLE_LAND_HAND(ByteBuffer _bb, LOG_BATTLE_LAND_HAND obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_LAND_HAND __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// There is nothing to add between start and end, so the offset comes straight from EndObject
  /// over an empty vtable.
  /// </summary>
  public static Offset<LOG_BATTLE_LAND_HAND> CreateLOG_BATTLE_LAND_HAND(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return LOG_BATTLE_LAND_HAND.EndLOG_BATTLE_LAND_HAND(builder);
  }

  /// <summary>
  /// Must be paired with EndLOG_BATTLE_LAND_HAND; Add calls have no slot to land in because the
  /// object has zero fields.
  /// </summary>
  public static void StartLOG_BATTLE_LAND_HAND(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<LOG_BATTLE_LAND_HAND> EndLOG_BATTLE_LAND_HAND(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_LAND_HAND>(o);
  }
};


}
