/*
 * Reads and builds a FlatBuffers table with a single vector field in slot 0 whose elements point
 * to ROLLING_DATA tables. Reading starts at GetRootAsGS_ROLLING_MESSAGE_NFY and then indexes the
 * vector. Building needs every ROLLING_DATA table and the vector made before
 * StartGS_ROLLING_MESSAGE_NFY or CreateGS_ROLLING_MESSAGE_NFY opens this table.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_ROLLING_MESSAGE_NFY : Table {
  public static GS_ROLLING_MESSAGE_NFY GetRootAsGS_ROLLING_MESSAGE_NFY(ByteBuffer _bb) { return GetRootAsGS_ROLLING_MESSAGE_NFY(_bb, new GS_ROLLING_MESSAGE_NFY()); }
  public static GS_ROLLING_MESSAGE_NFY GetRootAsGS_ROLLING_MESSAGE_NFY(ByteBuffer _bb, GS_ROLLING_MESSAGE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ROLLING_MESSAGE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ROLLING_DATA GetContents(int j) { return GetContents(new ROLLING_DATA(), j); }
  /// <summary>
  /// Returns null if the message carries no Contents field. Otherwise element j sits at the vector
  /// start plus j × 4, and __indirect adds the relative offset stored there to reach the
  /// ROLLING_DATA table.
  /// </summary>
  public ROLLING_DATA GetContents(ROLLING_DATA obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ContentsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_ROLLING_MESSAGE_NFY> CreateGS_ROLLING_MESSAGE_NFY(FlatBufferBuilder builder,
      VectorOffset ContentsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_ROLLING_MESSAGE_NFY.AddContents(builder, ContentsOffset);
    return GS_ROLLING_MESSAGE_NFY.EndGS_ROLLING_MESSAGE_NFY(builder);
  }

  public static void StartGS_ROLLING_MESSAGE_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddContents(FlatBufferBuilder builder, VectorOffset ContentsOffset) { builder.AddOffset(0, ContentsOffset.Value, 0); }
  /// <summary>
  /// Offsets are added from the last array element to the first because the builder writes toward
  /// lower addresses, so readers see them in array order. An empty array yields an empty vector.
  /// </summary>
  public static VectorOffset CreateContentsVector(FlatBufferBuilder builder, Offset<ROLLING_DATA>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartContentsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_ROLLING_MESSAGE_NFY> EndGS_ROLLING_MESSAGE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ROLLING_MESSAGE_NFY>(o);
  }
  public static void FinishGS_ROLLING_MESSAGE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_ROLLING_MESSAGE_NFY> offset) { builder.Finish(offset.Value); }
};


}
