/*
 * Reads and writes a FlatBuffers table whose slot 0 holds a vector of offsets to BOOKMARK_INFO
 * tables. A writer builds each BOOKMARK_INFO table first, then builds the offset vector from them,
 * and only then builds this table. Readers index the vector with GetBookmarks, bounded by
 * BookmarksLength.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BOOKMARK_LIST_GET_ACK : Table {
  public static GS_BOOKMARK_LIST_GET_ACK GetRootAsGS_BOOKMARK_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_BOOKMARK_LIST_GET_ACK(_bb, new GS_BOOKMARK_LIST_GET_ACK()); }
  public static GS_BOOKMARK_LIST_GET_ACK GetRootAsGS_BOOKMARK_LIST_GET_ACK(ByteBuffer _bb, GS_BOOKMARK_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BOOKMARK_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new BOOKMARK_INFO for each call; the overload below reuses a caller-supplied
  /// object.
  /// </summary>
  public BOOKMARK_INFO GetBookmarks(int j) { return GetBookmarks(new BOOKMARK_INFO(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset: __vector(o) + j * 4 locates element j, and
  /// __indirect follows it to the table, so j = 3 uses the offset stored 12 bytes into the vector.
  /// </summary>
  public BOOKMARK_INFO GetBookmarks(BOOKMARK_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BookmarksLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_BOOKMARK_LIST_GET_ACK> CreateGS_BOOKMARK_LIST_GET_ACK(FlatBufferBuilder builder,
      VectorOffset BookmarksOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_BOOKMARK_LIST_GET_ACK.AddBookmarks(builder, BookmarksOffset);
    return GS_BOOKMARK_LIST_GET_ACK.EndGS_BOOKMARK_LIST_GET_ACK(builder);
  }

  public static void StartGS_BOOKMARK_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBookmarks(FlatBufferBuilder builder, VectorOffset BookmarksOffset) { builder.AddOffset(0, BookmarksOffset.Value, 0); }
  /// <summary>
  /// Every BOOKMARK_INFO offset must come from a table that is already ended; the offsets are
  /// pushed in reverse so that data[0] reads back as index 0.
  /// </summary>
  public static VectorOffset CreateBookmarksVector(FlatBufferBuilder builder, Offset<BOOKMARK_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems offsets in reverse order, then call builder.EndVector.
  /// </summary>
  public static void StartBookmarksVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_BOOKMARK_LIST_GET_ACK> EndGS_BOOKMARK_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BOOKMARK_LIST_GET_ACK>(o);
  }
  public static void FinishGS_BOOKMARK_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_BOOKMARK_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
}


}
