namespace PROTOCOL.FLATBUFFERS {
using global::System;
using global::FlatBuffers;

public sealed class GS_SQUADRON_CREATE_ACK : Table {
  public static GS_SQUADRON_CREATE_ACK GetRootAsGS_SQUADRON_CREATE_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_CREATE_ACK(_bb, new GS_SQUADRON_CREATE_ACK()); }
  public static GS_SQUADRON_CREATE_ACK GetRootAsGS_SQUADRON_CREATE_ACK(ByteBuffer _bb, GS_SQUADRON_CREATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_CREATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_SQUADRON_GET_ACK Data { get { return GetData(new GS_SQUADRON_GET_ACK()); } }
  /// <summary>
  /// Returns null when Data was not written. Otherwise it follows the relative offset at slot 6 to
  /// the nested table inside the same buffer.
  /// </summary>
  public GS_SQUADRON_GET_ACK GetData(GS_SQUADRON_GET_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_SQUADRON_CREATE_ACK> CreateGS_SQUADRON_CREATE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_SQUADRON_GET_ACK> DataOffset = default(Offset<GS_SQUADRON_GET_ACK>)) {
    // The nested table's offset must come from this builder and must be complete before
    // StartObject(2) is called.
    builder.StartObject(2);
    GS_SQUADRON_CREATE_ACK.AddData(builder, DataOffset);
    GS_SQUADRON_CREATE_ACK.AddResult(builder, Result);
    return GS_SQUADRON_CREATE_ACK.EndGS_SQUADRON_CREATE_ACK(builder);
  }

  public static void StartGS_SQUADRON_CREATE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// A default Offset has Value 0, which equals the default passed here, so the field is left out
  /// and GetData returns null.
  /// </summary>
  public static void AddData(FlatBufferBuilder builder, Offset<GS_SQUADRON_GET_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_SQUADRON_CREATE_ACK> EndGS_SQUADRON_CREATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_CREATE_ACK>(o);
  }
  public static void FinishGS_SQUADRON_CREATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_CREATE_ACK> offset) { builder.Finish(offset.Value); }
};


}
