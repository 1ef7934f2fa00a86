/*
 * Reads and writes a one-field FlatBuffers table that holds a short BookmarkID in slot 0. A writer
 * can call CreateGS_BOOKMARK_DELETE_REQ and then Finish; a reader calls GetRootAs and reads
 * BookmarkID.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BOOKMARK_DELETE_REQ : Table {
  public static GS_BOOKMARK_DELETE_REQ GetRootAsGS_BOOKMARK_DELETE_REQ(ByteBuffer _bb) { return GetRootAsGS_BOOKMARK_DELETE_REQ(_bb, new GS_BOOKMARK_DELETE_REQ()); }
  public static GS_BOOKMARK_DELETE_REQ GetRootAsGS_BOOKMARK_DELETE_REQ(ByteBuffer _bb, GS_BOOKMARK_DELETE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BOOKMARK_DELETE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads 2 bytes at the field's position, or returns 0 when the field was not written.
  /// </summary>
  public short BookmarkID { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_BOOKMARK_DELETE_REQ> CreateGS_BOOKMARK_DELETE_REQ(FlatBufferBuilder builder,
      short BookmarkID = 0) {
    builder.StartObject(1);
    GS_BOOKMARK_DELETE_REQ.AddBookmarkID(builder, BookmarkID);
    return GS_BOOKMARK_DELETE_REQ.EndGS_BOOKMARK_DELETE_REQ(builder);
  }

  public static void StartGS_BOOKMARK_DELETE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// The third argument is the default; a value equal to it is omitted from the buffer.
  /// </summary>
  public static void AddBookmarkID(FlatBufferBuilder builder, short BookmarkID) { builder.AddShort(0, BookmarkID, 0); }
  public static Offset<GS_BOOKMARK_DELETE_REQ> EndGS_BOOKMARK_DELETE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BOOKMARK_DELETE_REQ>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_BOOKMARK_DELETE_REQ later reads from the
  /// buffer's start position.
  /// </summary>
  public static void FinishGS_BOOKMARK_DELETE_REQBuffer(FlatBufferBuilder builder, Offset<GS_BOOKMARK_DELETE_REQ> offset) { builder.Finish(offset.Value); }
}


}
