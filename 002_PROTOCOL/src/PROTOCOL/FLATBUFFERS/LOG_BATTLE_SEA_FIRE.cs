// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds no fields; the view keeps only bb and bb_pos, so the table conveys meaning only by its
/// type.
/// </summary>
public sealed class LOG_BATTLE_SEA_FIRE : Table {
  public static LOG_BATTLE_SEA_FIRE GetRootAsLOG_BATTLE_SEA_FIRE(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_SEA_FIRE(_bb, new LOG_BATTLE_SEA_FIRE()); }
  /// <summary>
  /// The buffer's first 32 bits, taken relative to Position, locate this table; the buffer must
  /// have been finished with it as root.
  /// </summary>
  public static LOG_BATTLE_SEA_FIRE GetRootAsLOG_BATTLE_SEA_FIRE(ByteBuffer _bb, LOG_BATTLE_SEA_FIRE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_SEA_FIRE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// StartObject(0) followed at once by End gives a table whose vtable lists no fields.
  /// </summary>
  public static Offset<LOG_BATTLE_SEA_FIRE> CreateLOG_BATTLE_SEA_FIRE(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return LOG_BATTLE_SEA_FIRE.EndLOG_BATTLE_SEA_FIRE(builder);
  }

  /// <summary>
  /// Zero slots are reserved, so no Add call can follow; close with EndLOG_BATTLE_SEA_FIRE before
  /// starting anything else.
  /// </summary>
  public static void StartLOG_BATTLE_SEA_FIRE(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<LOG_BATTLE_SEA_FIRE> EndLOG_BATTLE_SEA_FIRE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_SEA_FIRE>(o);
  }
};


}
