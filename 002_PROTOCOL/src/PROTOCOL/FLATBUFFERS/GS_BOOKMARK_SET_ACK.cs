/*
 * Reads and writes a seven-field FlatBuffers table. In slot order, it holds Result, BookmarkID, a
 * byte-vector BookmarkName, BookmarkType, PosX, PosY and TargetType. To write one, build the name
 * vector first, then call CreateGS_BOOKMARK_SET_ACK, or Start, the Add methods and End, then
 * Finish. Each reader accessor looks up its slot in the vtable and falls back to 0 when the field
 * is absent.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BOOKMARK_SET_ACK : Table {
  public static GS_BOOKMARK_SET_ACK GetRootAsGS_BOOKMARK_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_BOOKMARK_SET_ACK(_bb, new GS_BOOKMARK_SET_ACK()); }
  public static GS_BOOKMARK_SET_ACK GetRootAsGS_BOOKMARK_SET_ACK(ByteBuffer _bb, GS_BOOKMARK_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BOOKMARK_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short BookmarkID { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Returns one byte of the name; j must lie between 0 and BookmarkNameLength minus 1, because the
  /// value is not checked.
  /// </summary>
  public byte GetBookmarkName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int BookmarkNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Gives the whole name as raw bytes without decoding them, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetBookmarkNameBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// A slot's vtable offset is 4 + 2 × slot, so slot 3 is at offset 10 and slot 6 at offset 16.
  /// </summary>
  public byte BookmarkType { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public short PosX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte TargetType { get { int o = __offset(16); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_BOOKMARK_SET_ACK> CreateGS_BOOKMARK_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short BookmarkID = 0,
      VectorOffset BookmarkNameOffset = default(VectorOffset),
      byte BookmarkType = 0,
      short PosX = 0,
      short PosY = 0,
      byte TargetType = 0) {
    // The fields are added largest first: the 4-byte name offset and Result, then the 2-byte PosY,
    // PosX and BookmarkID, then the single bytes. This keeps padding small, and the slot numbers
    // stay unchanged.
    builder.StartObject(7);
    GS_BOOKMARK_SET_ACK.AddBookmarkName(builder, BookmarkNameOffset);
    GS_BOOKMARK_SET_ACK.AddResult(builder, Result);
    GS_BOOKMARK_SET_ACK.AddPosY(builder, PosY);
    GS_BOOKMARK_SET_ACK.AddPosX(builder, PosX);
    GS_BOOKMARK_SET_ACK.AddBookmarkID(builder, BookmarkID);
    GS_BOOKMARK_SET_ACK.AddTargetType(builder, TargetType);
    GS_BOOKMARK_SET_ACK.AddBookmarkType(builder, BookmarkType);
    return GS_BOOKMARK_SET_ACK.EndGS_BOOKMARK_SET_ACK(builder);
  }

  public static void StartGS_BOOKMARK_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddBookmarkID(FlatBufferBuilder builder, short BookmarkID) { builder.AddShort(1, BookmarkID, 0); }
  public static void AddBookmarkName(FlatBufferBuilder builder, VectorOffset BookmarkNameOffset) { builder.AddOffset(2, BookmarkNameOffset.Value, 0); }
  /// <summary>
  /// The element size and alignment are both 1; the bytes are pushed in reverse because the builder
  /// writes its buffer backward.
  /// </summary>
  public static VectorOffset CreateBookmarkNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems bytes in reverse order and call builder.EndVector, all before
  /// StartGS_BOOKMARK_SET_ACK.
  /// </summary>
  public static void StartBookmarkNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// A value of 0 equals the default and is left out, so it reads back as 0.
  /// </summary>
  public static void AddBookmarkType(FlatBufferBuilder builder, byte BookmarkType) { builder.AddByte(3, BookmarkType, (byte)0); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(4, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(5, PosY, 0); }
  public static void AddTargetType(FlatBufferBuilder builder, byte TargetType) { builder.AddByte(6, TargetType, (byte)0); }
  public static Offset<GS_BOOKMARK_SET_ACK> EndGS_BOOKMARK_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BOOKMARK_SET_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_BOOKMARK_SET_ACK reads at the buffer's
  /// position.
  /// </summary>
  public static void FinishGS_BOOKMARK_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_BOOKMARK_SET_ACK> offset) { builder.Finish(offset.Value); }
}


}
