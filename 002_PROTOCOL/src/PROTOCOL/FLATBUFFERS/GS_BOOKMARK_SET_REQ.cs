// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// <summary>
/// Reads and writes a table with five fields in vtable slots 0 to 4, and each getter asks __offset
/// for its field's vtable entry. Slot n maps to entry 4 + 2n, so PosX in slot 2 is read at entry 8.
/// </summary>
public sealed class GS_BOOKMARK_SET_REQ : Table {
  public static GS_BOOKMARK_SET_REQ GetRootAsGS_BOOKMARK_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_BOOKMARK_SET_REQ(_bb, new GS_BOOKMARK_SET_REQ()); }
  /// <summary>
  /// Reads the 32-bit root offset stored at the buffer's current Position and adds Position to it,
  /// which gives the absolute start of the table. The buffer must have been written by a Finish
  /// call.
  /// </summary>
  public static GS_BOOKMARK_SET_REQ GetRootAsGS_BOOKMARK_SET_REQ(ByteBuffer _bb, GS_BOOKMARK_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BOOKMARK_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads byte j of the name vector with a stride of one byte and returns 0 when the field is
  /// absent. Keep j below BookmarkNameLength.
  /// </summary>
  public byte GetBookmarkName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int BookmarkNameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the name bytes as a segment of the underlying buffer, so they are not read one element
  /// at a time. Returns null when the field was never written.
  /// </summary>
  public ArraySegment<byte>? GetBookmarkNameBytes() { return __vector_as_arraysegment(4); }
  public byte BookmarkType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public short PosX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte TargetType { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  /// <summary>
  /// The name vector must already be built, with CreateBookmarkNameVector, before this call,
  /// because StartObject opens the table. Fields are added widest first (the 4-byte offset, then
  /// the shorts, then the bytes), which keeps padding small.
  /// </summary>
  public static Offset<GS_BOOKMARK_SET_REQ> CreateGS_BOOKMARK_SET_REQ(FlatBufferBuilder builder,
      VectorOffset BookmarkNameOffset = default(VectorOffset),
      byte BookmarkType = 0,
      short PosX = 0,
      short PosY = 0,
      byte TargetType = 0) {
    builder.StartObject(5);
    GS_BOOKMARK_SET_REQ.AddBookmarkName(builder, BookmarkNameOffset);
    GS_BOOKMARK_SET_REQ.AddPosY(builder, PosY);
    GS_BOOKMARK_SET_REQ.AddPosX(builder, PosX);
    GS_BOOKMARK_SET_REQ.AddTargetType(builder, TargetType);
    GS_BOOKMARK_SET_REQ.AddBookmarkType(builder, BookmarkType);
    return GS_BOOKMARK_SET_REQ.EndGS_BOOKMARK_SET_REQ(builder);
  }

  public static void StartGS_BOOKMARK_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddBookmarkName(FlatBufferBuilder builder, VectorOffset BookmarkNameOffset) { builder.AddOffset(0, BookmarkNameOffset.Value, 0); }
  /// <summary>
  /// Bytes are pushed from last to first because the builder grows toward the front, so data[0]
  /// ends up as element 0. An empty array yields a zero-length vector.
  /// </summary>
  public static VectorOffset CreateBookmarkNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartBookmarkNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Zero is the default passed here, so a zero value is not written and the getter falls back to
  /// 0, which reads the same.
  /// </summary>
  public static void AddBookmarkType(FlatBufferBuilder builder, byte BookmarkType) { builder.AddByte(1, BookmarkType, 0); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(2, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(3, PosY, 0); }
  public static void AddTargetType(FlatBufferBuilder builder, byte TargetType) { builder.AddByte(4, TargetType, 0); }
  public static Offset<GS_BOOKMARK_SET_REQ> EndGS_BOOKMARK_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BOOKMARK_SET_REQ>(o);
  }
  public static void FinishGS_BOOKMARK_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_BOOKMARK_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
