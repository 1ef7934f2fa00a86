// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a single int slot, Result (0), which defaults to 0.
/// </summary>
public sealed class GS_TRADECITY_TROOP_CANCLE_ACK : Table {
  public static GS_TRADECITY_TROOP_CANCLE_ACK GetRootAsGS_TRADECITY_TROOP_CANCLE_ACK(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_TROOP_CANCLE_ACK(_bb, new GS_TRADECITY_TROOP_CANCLE_ACK()); }
  /// <summary>
  /// The table start is the int at Position plus Position. Passing obj avoids an allocation.
  /// </summary>
  public static GS_TRADECITY_TROOP_CANCLE_ACK GetRootAsGS_TRADECITY_TROOP_CANCLE_ACK(ByteBuffer _bb, GS_TRADECITY_TROOP_CANCLE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_TROOP_CANCLE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A Result of 0 is never written, because it equals the default, so an absent field and a 0 both
  /// read as 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TRADECITY_TROOP_CANCLE_ACK> CreateGS_TRADECITY_TROOP_CANCLE_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    // Opens a one-slot table. Result is the only field, so End follows right after it.
    builder.StartObject(1);
    GS_TRADECITY_TROOP_CANCLE_ACK.AddResult(builder, Result);
    return GS_TRADECITY_TROOP_CANCLE_ACK.EndGS_TRADECITY_TROOP_CANCLE_ACK(builder);
  }

  public static void StartGS_TRADECITY_TROOP_CANCLE_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Writes Result at slot 0, which matches the reader at vtable offset 4.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_TRADECITY_TROOP_CANCLE_ACK> EndGS_TRADECITY_TROOP_CANCLE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_TROOP_CANCLE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset so that GetRootAsGS_TRADECITY_TROOP_CANCLE_ACK can find the table.
  /// </summary>
  public static void FinishGS_TRADECITY_TROOP_CANCLE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_TROOP_CANCLE_ACK> offset) { builder.Finish(offset.Value); }
};


}
