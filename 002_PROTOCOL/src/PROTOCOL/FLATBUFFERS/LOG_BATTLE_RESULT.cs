// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table without fields whose only content on the wire is a vtable reference; it is read for its
/// presence and type.
/// </summary>
public sealed class LOG_BATTLE_RESULT : Table {
  public static LOG_BATTLE_RESULT GetRootAsLOG_BATTLE_RESULT(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_RESULT(_bb, new LOG_BATTLE_RESULT()); }
  /// <summary>
  /// The table start is found by adding the 32-bit offset stored at Position to Position itself.
  /// </summary>
  public static LOG_BATTLE_RESULT GetRootAsLOG_BATTLE_RESULT(ByteBuffer _bb, LOG_BATTLE_RESULT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_RESULT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// Zero slots means EndObject writes a minimal vtable and the returned offset points at a table
  /// with no field data.
  /// </summary>
  public static Offset<LOG_BATTLE_RESULT> CreateLOG_BATTLE_RESULT(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return LOG_BATTLE_RESULT.EndLOG_BATTLE_RESULT(builder);
  }

  /// <summary>
  /// Opens an object with no field slots; only EndLOG_BATTLE_RESULT may follow before another
  /// object or vector is started.
  /// </summary>
  public static void StartLOG_BATTLE_RESULT(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<LOG_BATTLE_RESULT> EndLOG_BATTLE_RESULT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_RESULT>(o);
  }
};


}
