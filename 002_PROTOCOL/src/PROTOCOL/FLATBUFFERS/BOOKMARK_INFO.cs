// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class BOOKMARK_INFO : Table {
  public static BOOKMARK_INFO GetRootAsBOOKMARK_INFO(ByteBuffer _bb) { return GetRootAsBOOKMARK_INFO(_bb, new BOOKMARK_INFO()); }
  /// <summary>
  /// Reads the root offset exactly as the other generated tables do; obj is reused when given.
  /// </summary>
  public static BOOKMARK_INFO GetRootAsBOOKMARK_INFO(ByteBuffer _bb, BOOKMARK_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BOOKMARK_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// BookmarkID is a 2-byte value in slot 0 and reads 0 when absent.
  /// </summary>
  public short BookmarkID { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int BookmarkType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The name is a byte vector in slot 2; the length is 0 both when no name was written and when an
  /// empty one was.
  /// </summary>
  public int BookmarkNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// j must be below BookmarkNameLength; an absent name returns 0 for any j.
  /// </summary>
  public byte GetBookmarkName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Gives the whole name as a segment over the buffer, or null when the field was not written.
  /// </summary>
  public ArraySegment<byte>? GetBookmarkNameBytes() { return __vector_as_arraysegment(8); }
  public int PosX { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PosY { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The name vector must be made with CreateBookmarkNameVector before this call, since the builder
  /// cannot nest a vector inside an open table. The default offset of 0 leaves the name out.
  /// </summary>
  public static Offset<BOOKMARK_INFO> CreateBOOKMARK_INFO(FlatBufferBuilder builder,
      short BookmarkID = 0,
      int BookmarkType = 0,
      VectorOffset BookmarkNameOffset = default(VectorOffset),
      int PosX = 0,
      int PosY = 0) {
    builder.StartObject(5);
    // The 4-byte values go in before the name's offset, and the 2-byte ID comes last.
    BOOKMARK_INFO.AddPosY(builder, PosY);
    BOOKMARK_INFO.AddPosX(builder, PosX);
    BOOKMARK_INFO.AddBookmarkName(builder, BookmarkNameOffset);
    BOOKMARK_INFO.AddBookmarkType(builder, BookmarkType);
    BOOKMARK_INFO.AddBookmarkID(builder, BookmarkID);
    return BOOKMARK_INFO.EndBOOKMARK_INFO(builder);
  }

  public static void StartBOOKMARK_INFO(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddBookmarkID(FlatBufferBuilder builder, short BookmarkID) { builder.AddShort(0, BookmarkID, 0); }
  public static void AddBookmarkType(FlatBufferBuilder builder, int BookmarkType) { builder.AddInt(1, BookmarkType, 0); }
  public static void AddBookmarkName(FlatBufferBuilder builder, VectorOffset BookmarkNameOffset) { builder.AddOffset(2, BookmarkNameOffset.Value, 0); }
  public static void AddPosX(FlatBufferBuilder builder, int PosX) { builder.AddInt(3, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, int PosY) { builder.AddInt(4, PosY, 0); }
  /// <summary>
  /// The builder fills its buffer from the end toward the front, so the bytes are added last to
  /// first: three bytes go in as data[2], data[1], data[0] and read back in their original order. A
  /// null array throws.
  /// </summary>
  public static VectorOffset CreateBookmarkNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this the caller adds numElems bytes in reverse order and then calls builder.EndVector
  /// itself to get the offset.
  /// </summary>
  public static void StartBookmarkNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<BOOKMARK_INFO> EndBOOKMARK_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BOOKMARK_INFO>(o);
  }
};


}
