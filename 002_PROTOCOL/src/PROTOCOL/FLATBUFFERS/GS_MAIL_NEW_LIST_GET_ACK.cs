// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a vector of MAILTITLE tables in slot 0 and an integer NewCount in slot 1. To write it,
/// build each MAILTITLE first, pass their offsets to CreateTitlesVector, give the resulting vector
/// offset to CreateGS_MAIL_NEW_LIST_GET_ACK, and seal with FinishGS_MAIL_NEW_LIST_GET_ACKBuffer. To
/// read it, loop j from 0 to TitlesLength - 1 and call GetTitles.
/// </summary>
public sealed class GS_MAIL_NEW_LIST_GET_ACK : Table {
  public static GS_MAIL_NEW_LIST_GET_ACK GetRootAsGS_MAIL_NEW_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_MAIL_NEW_LIST_GET_ACK(_bb, new GS_MAIL_NEW_LIST_GET_ACK()); }
  public static GS_MAIL_NEW_LIST_GET_ACK GetRootAsGS_MAIL_NEW_LIST_GET_ACK(ByteBuffer _bb, GS_MAIL_NEW_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_NEW_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int TitlesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public MAILTITLE GetTitles(int j) { return GetTitles(new MAILTITLE(), j); }
  /// <summary>
  /// Each element is a 4-byte offset, so element j sits at vector start + j × 4 and is followed to
  /// its table. Callers must keep j below TitlesLength, because no check is made here. A passed obj
  /// is re-pointed and returned instead of allocating a new one.
  /// </summary>
  public MAILTITLE GetTitles(MAILTITLE obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int NewCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MAIL_NEW_LIST_GET_ACK> CreateGS_MAIL_NEW_LIST_GET_ACK(FlatBufferBuilder builder,
      VectorOffset TitlesOffset = default(VectorOffset),
      int NewCount = 0) {
    builder.StartObject(2);
    GS_MAIL_NEW_LIST_GET_ACK.AddNewCount(builder, NewCount);
    GS_MAIL_NEW_LIST_GET_ACK.AddTitles(builder, TitlesOffset);
    return GS_MAIL_NEW_LIST_GET_ACK.EndGS_MAIL_NEW_LIST_GET_ACK(builder);
  }

  public static void StartGS_MAIL_NEW_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddTitles(FlatBufferBuilder builder, VectorOffset TitlesOffset) { builder.AddOffset(0, TitlesOffset.Value, 0); }
  public static void AddNewCount(FlatBufferBuilder builder, int NewCount) { builder.AddInt(1, NewCount, 0); }
  /// <summary>
  /// The builder fills its buffer from the back, so elements are added from last to first to keep
  /// their order: for titles [a, b, c] it adds c, b, a, and GetTitles(0) returns a.
  /// </summary>
  public static VectorOffset CreateTitlesVector(FlatBufferBuilder builder, Offset<MAILTITLE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTitlesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_MAIL_NEW_LIST_GET_ACK> EndGS_MAIL_NEW_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_NEW_LIST_GET_ACK>(o);
  }
  public static void FinishGS_MAIL_NEW_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MAIL_NEW_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
