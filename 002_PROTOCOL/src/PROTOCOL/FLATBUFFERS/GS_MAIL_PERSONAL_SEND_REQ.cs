// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Describes a request made of a vector of 64-bit receiver ids, three byte vectors for title,
/// contents and receiver name, a signed byte SendFlag, and one more byte vector, Bookmarkparams, in
/// slots 0 to 5. All five vectors must be created with their Create…Vector helpers before
/// CreateGS_MAIL_PERSONAL_SEND_REQ or StartGS_MAIL_PERSONAL_SEND_REQ opens the table, because the
/// builder cannot build a vector while a table is open. Each field can be read element by element,
/// and each vector also as a raw segment.
/// </summary>
public sealed class GS_MAIL_PERSONAL_SEND_REQ : Table {
  public static GS_MAIL_PERSONAL_SEND_REQ GetRootAsGS_MAIL_PERSONAL_SEND_REQ(ByteBuffer _bb) { return GetRootAsGS_MAIL_PERSONAL_SEND_REQ(_bb, new GS_MAIL_PERSONAL_SEND_REQ()); }
  public static GS_MAIL_PERSONAL_SEND_REQ GetRootAsGS_MAIL_PERSONAL_SEND_REQ(ByteBuffer _bb, GS_MAIL_PERSONAL_SEND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_PERSONAL_SEND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ReceiverUIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each id takes 8 bytes, so id j is read at vector start + j × 8; for ids [10, 20],
  /// GetReceiverUID(1) reads bytes 8 to 15 of the vector and returns 20. Callers keep j below
  /// ReceiverUIDLength, because it is not checked.
  /// </summary>
  public long GetReceiverUID(int j) { int o = __offset(4); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Returns null when no id vector was written.
  /// </summary>
  public ArraySegment<byte>? GetReceiverUIDBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// TitleLength, ContentsLength, ReceiverNameLength and BookmarkparamsLength count bytes, not
  /// characters, and are 0 when the field was left out.
  /// </summary>
  public int TitleLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetTitle(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(6); }
  public int ContentsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetContents(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetContentsBytes() { return __vector_as_arraysegment(8); }
  public int ReceiverNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetReceiverName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetReceiverNameBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// SendFlag is one signed byte at vtable offset 12 (slot 4), so it ranges from -128 to 127; a
  /// zero flag is not written and reads back as 0.
  /// </summary>
  public sbyte SendFlag { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int BookmarkparamsLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetBookmarkparams(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetBookmarkparamsBytes() { return __vector_as_arraysegment(14); }

  public static Offset<GS_MAIL_PERSONAL_SEND_REQ> CreateGS_MAIL_PERSONAL_SEND_REQ(FlatBufferBuilder builder,
      VectorOffset ReceiverUIDOffset = default(VectorOffset),
      VectorOffset TitleOffset = default(VectorOffset),
      VectorOffset ContentsOffset = default(VectorOffset),
      VectorOffset ReceiverNameOffset = default(VectorOffset),
      sbyte SendFlag = 0,
      VectorOffset BookmarkparamsOffset = default(VectorOffset)) {
    // This opens the six-field table, so every vector offset passed in must already exist in the
    // builder; passing default(VectorOffset) leaves that field out.
    builder.StartObject(6);
    GS_MAIL_PERSONAL_SEND_REQ.AddBookmarkparams(builder, BookmarkparamsOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddReceiverName(builder, ReceiverNameOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddContents(builder, ContentsOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddTitle(builder, TitleOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddReceiverUID(builder, ReceiverUIDOffset);
    // SendFlag is the only scalar and is added last; the slot index given to AddSbyte, not the
    // order of the calls, decides which property returns it.
    GS_MAIL_PERSONAL_SEND_REQ.AddSendFlag(builder, SendFlag);
    return GS_MAIL_PERSONAL_SEND_REQ.EndGS_MAIL_PERSONAL_SEND_REQ(builder);
  }

  public static void StartGS_MAIL_PERSONAL_SEND_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddReceiverUID(FlatBufferBuilder builder, VectorOffset ReceiverUIDOffset) { builder.AddOffset(0, ReceiverUIDOffset.Value, 0); }
  public static void AddTitle(FlatBufferBuilder builder, VectorOffset TitleOffset) { builder.AddOffset(1, TitleOffset.Value, 0); }
  public static void AddContents(FlatBufferBuilder builder, VectorOffset ContentsOffset) { builder.AddOffset(2, ContentsOffset.Value, 0); }
  public static void AddReceiverName(FlatBufferBuilder builder, VectorOffset ReceiverNameOffset) { builder.AddOffset(3, ReceiverNameOffset.Value, 0); }
  public static void AddSendFlag(FlatBufferBuilder builder, sbyte SendFlag) { builder.AddSbyte(4, SendFlag, 0); }
  public static void AddBookmarkparams(FlatBufferBuilder builder, VectorOffset BookmarkparamsOffset) { builder.AddOffset(5, BookmarkparamsOffset.Value, 0); }
  /// <summary>
  /// StartVector(8, count, 8) reserves 8-byte elements aligned to 8. The loop adds ids from last to
  /// first because the builder fills from the back, which keeps the caller's order when read.
  /// </summary>
  public static VectorOffset CreateReceiverUIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For manual building, the caller adds exactly numElems longs after this, last first, and closes
  /// with the builder's EndVector to get the offset.
  /// </summary>
  public static void StartReceiverUIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static VectorOffset CreateTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateContentsVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartContentsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateReceiverNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartReceiverNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Same byte-vector pattern as the title and contents helpers; the resulting offset goes to slot
  /// 5 through AddBookmarkparams.
  /// </summary>
  public static VectorOffset CreateBookmarkparamsVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartBookmarkparamsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_MAIL_PERSONAL_SEND_REQ> EndGS_MAIL_PERSONAL_SEND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_PERSONAL_SEND_REQ>(o);
  }
};


}
