// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps one GS_MAIL_COUNT_GET_ACK as a nested table in slot 0, so a notification carries the same
/// four counts as the count reply. The inner table must be finished, and its offset taken, before
/// CreateGS_MAIL_COUNT_NFY or StartGS_MAIL_COUNT_NFY is called, because the FlatBuffers builder
/// will not start one object while another is open.
/// </summary>
public sealed class GS_MAIL_COUNT_NFY : Table {
  public static GS_MAIL_COUNT_NFY GetRootAsGS_MAIL_COUNT_NFY(ByteBuffer _bb) { return GetRootAsGS_MAIL_COUNT_NFY(_bb, new GS_MAIL_COUNT_NFY()); }
  public static GS_MAIL_COUNT_NFY GetRootAsGS_MAIL_COUNT_NFY(ByteBuffer _bb, GS_MAIL_COUNT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_COUNT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns null when Data was never added, and otherwise a new view object on every read,
  /// pointing at the inner table reached by following the stored offset.
  /// </summary>
  public GS_MAIL_COUNT_GET_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_MAIL_COUNT_GET_ACK().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_MAIL_COUNT_NFY> CreateGS_MAIL_COUNT_NFY(FlatBufferBuilder builder,
      Offset<GS_MAIL_COUNT_GET_ACK> DataOffset = default(Offset<GS_MAIL_COUNT_GET_ACK>)) {
    builder.StartObject(1);
    GS_MAIL_COUNT_NFY.AddData(builder, DataOffset);
    return GS_MAIL_COUNT_NFY.EndGS_MAIL_COUNT_NFY(builder);
  }

  public static void StartGS_MAIL_COUNT_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_MAIL_COUNT_GET_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static Offset<GS_MAIL_COUNT_NFY> EndGS_MAIL_COUNT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_COUNT_NFY>(o);
  }
  public static void FinishGS_MAIL_COUNT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_MAIL_COUNT_NFY> offset) { builder.Finish(offset.Value); }
};


}
