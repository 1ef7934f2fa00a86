/*
 * Reads and writes a FlatBuffers table that holds an int Result in slot 0 and a short BookmarkID
 * in slot 1. Both fields are scalars, so a writer needs no prior vector or subtable and can call
 * CreateGS_BOOKMARK_DELETE_ACK directly.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BOOKMARK_DELETE_ACK : Table {
  public static GS_BOOKMARK_DELETE_ACK GetRootAsGS_BOOKMARK_DELETE_ACK(ByteBuffer _bb) { return GetRootAsGS_BOOKMARK_DELETE_ACK(_bb, new GS_BOOKMARK_DELETE_ACK()); }
  public static GS_BOOKMARK_DELETE_ACK GetRootAsGS_BOOKMARK_DELETE_ACK(ByteBuffer _bb, GS_BOOKMARK_DELETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BOOKMARK_DELETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Vtable offset 6 is slot 1, and GetShort reads 2 bytes; an absent field gives 0.
  /// </summary>
  public short BookmarkID { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_BOOKMARK_DELETE_ACK> CreateGS_BOOKMARK_DELETE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short BookmarkID = 0) {
    builder.StartObject(2);
    // Result is added before BookmarkID, so the 4-byte field is placed ahead of the 2-byte one and
    // alignment padding stays small.
    GS_BOOKMARK_DELETE_ACK.AddResult(builder, Result);
    GS_BOOKMARK_DELETE_ACK.AddBookmarkID(builder, BookmarkID);
    return GS_BOOKMARK_DELETE_ACK.EndGS_BOOKMARK_DELETE_ACK(builder);
  }

  public static void StartGS_BOOKMARK_DELETE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// A BookmarkID of 0 equals the default and is not stored, which reads back the same as 0.
  /// </summary>
  public static void AddBookmarkID(FlatBufferBuilder builder, short BookmarkID) { builder.AddShort(1, BookmarkID, 0); }
  public static Offset<GS_BOOKMARK_DELETE_ACK> EndGS_BOOKMARK_DELETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BOOKMARK_DELETE_ACK>(o);
  }
  public static void FinishGS_BOOKMARK_DELETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_BOOKMARK_DELETE_ACK> offset) { builder.Finish(offset.Value); }
}


}
