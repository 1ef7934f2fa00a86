/*
 * Maps a FlatBuffers table whose only field, slot 0, is a vector of offsets to ROLLING_DATA
 * tables. A writer builds every ROLLING_DATA first, packs their offsets with CreateContentsVector,
 * then builds this table and finishes the buffer. That order is required because the builder
 * cannot open a second object while another one is still open.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_ROLLING_MESSAGE_ACK : Table {
  public static GS_ROLLING_MESSAGE_ACK GetRootAsGS_ROLLING_MESSAGE_ACK(ByteBuffer _bb) { return GetRootAsGS_ROLLING_MESSAGE_ACK(_bb, new GS_ROLLING_MESSAGE_ACK()); }
  /// <summary>
  /// The int at the buffer's position holds the root table's offset from that position, so position
  /// 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static GS_ROLLING_MESSAGE_ACK GetRootAsGS_ROLLING_MESSAGE_ACK(ByteBuffer _bb, GS_ROLLING_MESSAGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ROLLING_MESSAGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ROLLING_DATA GetContents(int j) { return GetContents(new ROLLING_DATA(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset, so j = 2 reads 8 bytes into the vector and
  /// __indirect follows the offset found there. j must stay below ContentsLength, and the method
  /// returns null when the field is absent.
  /// </summary>
  public ROLLING_DATA GetContents(ROLLING_DATA obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ContentsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_ROLLING_MESSAGE_ACK> CreateGS_ROLLING_MESSAGE_ACK(FlatBufferBuilder builder,
      VectorOffset ContentsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_ROLLING_MESSAGE_ACK.AddContents(builder, ContentsOffset);
    return GS_ROLLING_MESSAGE_ACK.EndGS_ROLLING_MESSAGE_ACK(builder);
  }

  public static void StartGS_ROLLING_MESSAGE_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddContents(FlatBufferBuilder builder, VectorOffset ContentsOffset) { builder.AddOffset(0, ContentsOffset.Value, 0); }
  public static VectorOffset CreateContentsVector(FlatBufferBuilder builder, Offset<ROLLING_DATA>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartContentsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_ROLLING_MESSAGE_ACK> EndGS_ROLLING_MESSAGE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ROLLING_MESSAGE_ACK>(o);
  }
  public static void FinishGS_ROLLING_MESSAGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ROLLING_MESSAGE_ACK> offset) { builder.Finish(offset.Value); }
};


}
