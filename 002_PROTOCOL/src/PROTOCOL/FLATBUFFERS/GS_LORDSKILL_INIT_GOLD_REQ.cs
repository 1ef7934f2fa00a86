// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a two-field table holding a 64-bit Gold and a 32-bit Value6. Receivers wrap a
/// buffer with GetRootAs and read each property straight from the bytes, while senders call Create,
/// or call Start, the Add methods and End in that order on one builder.
/// </summary>
public sealed class GS_LORDSKILL_INIT_GOLD_REQ : Table {
  public static GS_LORDSKILL_INIT_GOLD_REQ GetRootAsGS_LORDSKILL_INIT_GOLD_REQ(ByteBuffer _bb) { return GetRootAsGS_LORDSKILL_INIT_GOLD_REQ(_bb, new GS_LORDSKILL_INIT_GOLD_REQ()); }
  /// <summary>
  /// The root table starts at the 32-bit offset stored at the buffer's Position plus that Position.
  /// A Position of 0 that holds 16 gives a table at byte 16.
  /// </summary>
  public static GS_LORDSKILL_INIT_GOLD_REQ GetRootAsGS_LORDSKILL_INIT_GOLD_REQ(ByteBuffer _bb, GS_LORDSKILL_INIT_GOLD_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORDSKILL_INIT_GOLD_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset yields 0 when Gold was never written, so a missing value reads as 0.
  /// </summary>
  public long Gold { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Value6 { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_LORDSKILL_INIT_GOLD_REQ> CreateGS_LORDSKILL_INIT_GOLD_REQ(FlatBufferBuilder builder,
      long Gold = 0,
      int Value6 = 0) {
    builder.StartObject(2);
    GS_LORDSKILL_INIT_GOLD_REQ.AddGold(builder, Gold);
    GS_LORDSKILL_INIT_GOLD_REQ.AddValue6(builder, Value6);
    return GS_LORDSKILL_INIT_GOLD_REQ.EndGS_LORDSKILL_INIT_GOLD_REQ(builder);
  }

  public static void StartGS_LORDSKILL_INIT_GOLD_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(0, Gold, 0); }
  public static void AddValue6(FlatBufferBuilder builder, int Value6) { builder.AddInt(1, Value6, 0); }
  public static Offset<GS_LORDSKILL_INIT_GOLD_REQ> EndGS_LORDSKILL_INIT_GOLD_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORDSKILL_INIT_GOLD_REQ>(o);
  }
};


}
