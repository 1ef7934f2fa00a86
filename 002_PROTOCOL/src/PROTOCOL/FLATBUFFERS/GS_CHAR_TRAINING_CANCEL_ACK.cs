// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// An empty table: no getters and no Add methods, only the builder's Start and End.
/// </summary>
public sealed class GS_CHAR_TRAINING_CANCEL_ACK : Table {
  public static GS_CHAR_TRAINING_CANCEL_ACK GetRootAsGS_CHAR_TRAINING_CANCEL_ACK(ByteBuffer _bb) { return GetRootAsGS_CHAR_TRAINING_CANCEL_ACK(_bb, new GS_CHAR_TRAINING_CANCEL_ACK()); }
  /// <summary>
  /// Finds the table from the root offset at the buffer's Position. Passing obj avoids a new
  /// allocation.
  /// </summary>
  public static GS_CHAR_TRAINING_CANCEL_ACK GetRootAsGS_CHAR_TRAINING_CANCEL_ACK(ByteBuffer _bb, GS_CHAR_TRAINING_CANCEL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAR_TRAINING_CANCEL_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// Creates the empty table in one call. Use its offset with the builder's Finish before sending,
  /// so that readers calling GetRoot land on it.
  /// </summary>
  public static Offset<GS_CHAR_TRAINING_CANCEL_ACK> CreateGS_CHAR_TRAINING_CANCEL_ACK(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_CHAR_TRAINING_CANCEL_ACK.EndGS_CHAR_TRAINING_CANCEL_ACK(builder);
  }

  public static void StartGS_CHAR_TRAINING_CANCEL_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_CHAR_TRAINING_CANCEL_ACK> EndGS_CHAR_TRAINING_CANCEL_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAR_TRAINING_CANCEL_ACK>(o);
  }
};


}
