// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Every getter reads straight from the shared buffer on each call, through the bb and bb_pos that
/// __init sets.
/// </summary>
public sealed class GS_DAILY_BONUS_REQ : Table {
  public static GS_DAILY_BONUS_REQ GetRootAsGS_DAILY_BONUS_REQ(ByteBuffer _bb) { return GetRootAsGS_DAILY_BONUS_REQ(_bb, new GS_DAILY_BONUS_REQ()); }
  /// <summary>
  /// The int at the buffer's Position holds the root table's offset relative to that Position, so
  /// adding Position gives the absolute start. For example, Position 0 holding 12 puts the table at
  /// 12. Passing obj reuses that instance instead of allocating a new one.
  /// </summary>
  public static GS_DAILY_BONUS_REQ GetRootAsGS_DAILY_BONUS_REQ(ByteBuffer _bb, GS_DAILY_BONUS_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_DAILY_BONUS_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) is vtable slot 0. It returns 0 when the field was never written, and the builder
  /// skips a value equal to the default, so 0 comes back either way.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Any nonzero stored byte reads as true.
  /// </summary>
  public bool Value1 { get { int o = __offset(6); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<GS_DAILY_BONUS_REQ> CreateGS_DAILY_BONUS_REQ(FlatBufferBuilder builder,
      long UID = 0,
      bool Value1 = false) {
    // The long goes in before the bool, widest first, which keeps alignment padding small; the
    // slot each value lands in comes from the Add method, not from the call order.
    builder.StartObject(2);
    GS_DAILY_BONUS_REQ.AddUID(builder, UID);
    GS_DAILY_BONUS_REQ.AddValue1(builder, Value1);
    return GS_DAILY_BONUS_REQ.EndGS_DAILY_BONUS_REQ(builder);
  }

  public static void StartGS_DAILY_BONUS_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddValue1(FlatBufferBuilder builder, bool Value1) { builder.AddBool(1, Value1, false); }
  public static Offset<GS_DAILY_BONUS_REQ> EndGS_DAILY_BONUS_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_DAILY_BONUS_REQ>(o);
  }
};


}
