// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Table with a single int field, Value0, at slot 4.
/// </summary>
public sealed class GS_KEEP_ALIVE_REQ : Table {
  public static GS_KEEP_ALIVE_REQ GetRootAsGS_KEEP_ALIVE_REQ(ByteBuffer _bb) { return GetRootAsGS_KEEP_ALIVE_REQ(_bb, new GS_KEEP_ALIVE_REQ()); }
  public static GS_KEEP_ALIVE_REQ GetRootAsGS_KEEP_ALIVE_REQ(ByteBuffer _bb, GS_KEEP_ALIVE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_KEEP_ALIVE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads 4 bytes at the field's position, or returns 0 if Value0 was never written.
  /// </summary>
  public int Value0 { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_KEEP_ALIVE_REQ> CreateGS_KEEP_ALIVE_REQ(FlatBufferBuilder builder,
      int Value0 = 0) {
    // One vtable slot, used by AddValue0 at index 0.
    builder.StartObject(1);
    GS_KEEP_ALIVE_REQ.AddValue0(builder, Value0);
    return GS_KEEP_ALIVE_REQ.EndGS_KEEP_ALIVE_REQ(builder);
  }

  public static void StartGS_KEEP_ALIVE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A Value0 of 0 matches the default, so it is not stored and reads back as 0.
  /// </summary>
  public static void AddValue0(FlatBufferBuilder builder, int Value0) { builder.AddInt(0, Value0, 0); }
  public static Offset<GS_KEEP_ALIVE_REQ> EndGS_KEEP_ALIVE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_KEEP_ALIVE_REQ>(o);
  }
};


}
