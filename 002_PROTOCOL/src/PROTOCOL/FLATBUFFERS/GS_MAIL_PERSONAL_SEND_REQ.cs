// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_MAIL_PERSONAL_SEND_REQ : Table {
  public static GS_MAIL_PERSONAL_SEND_REQ GetRootAsGS_MAIL_PERSONAL_SEND_REQ(ByteBuffer _bb) { return GetRootAsGS_MAIL_PERSONAL_SEND_REQ(_bb, new GS_MAIL_PERSONAL_SEND_REQ()); }
  public static GS_MAIL_PERSONAL_SEND_REQ GetRootAsGS_MAIL_PERSONAL_SEND_REQ(ByteBuffer _bb, GS_MAIL_PERSONAL_SEND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_PERSONAL_SEND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ReceiverUIDVectorLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public int GetReceiverUIDVector(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetReceiverUIDVectorBytes() { return __vector_as_arraysegment(4); }
  public int TitleVectorLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public int GetTitleVector(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetTitleVectorBytes() { return __vector_as_arraysegment(6); }
  public int ContentsVectorLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int GetContentsVector(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetContentsVectorBytes() { return __vector_as_arraysegment(8); }
  public int ReceiverNameVectorLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public int GetReceiverNameVector(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetReceiverNameVectorBytes() { return __vector_as_arraysegment(10); }
  public sbyte SendFlag { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int BookmarkParamsVectorLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public int GetBookmarkParamsVector(int j) { int o = __offset(14); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetBookmarkParamsVectorBytes() { return __vector_as_arraysegment(14); }
  public int BookmarkparamsLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetBookmarkparams(int j) { int o = __offset(16); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetBookmarkparamsBytes() { return __vector_as_arraysegment(16); }
  public int ContentsLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetContents(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetContentsBytes() { return __vector_as_arraysegment(18); }
  public int ReceiverNameLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetReceiverName(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetReceiverNameBytes() { return __vector_as_arraysegment(20); }
  public int ReceiverUIDLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  public long GetReceiverUID(int j) { int o = __offset(22); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetReceiverUIDBytes() { return __vector_as_arraysegment(22); }
  public int TitleLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetTitle(int j) { int o = __offset(24); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(24); }

  public static Offset<GS_MAIL_PERSONAL_SEND_REQ> CreateGS_MAIL_PERSONAL_SEND_REQ(FlatBufferBuilder builder,
      VectorOffset ReceiverUIDVectorOffset = default(VectorOffset),
      VectorOffset TitleVectorOffset = default(VectorOffset),
      VectorOffset ContentsVectorOffset = default(VectorOffset),
      VectorOffset ReceiverNameVectorOffset = default(VectorOffset),
      sbyte SendFlag = 0,
      VectorOffset BookmarkParamsVectorOffset = default(VectorOffset),
      VectorOffset BookmarkparamsOffset = default(VectorOffset),
      VectorOffset ContentsOffset = default(VectorOffset),
      VectorOffset ReceiverNameOffset = default(VectorOffset),
      VectorOffset ReceiverUIDOffset = default(VectorOffset),
      VectorOffset TitleOffset = default(VectorOffset)) {
    builder.StartObject(11);
    GS_MAIL_PERSONAL_SEND_REQ.AddTitle(builder, TitleOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddReceiverUID(builder, ReceiverUIDOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddReceiverName(builder, ReceiverNameOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddContents(builder, ContentsOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddBookmarkparams(builder, BookmarkparamsOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddBookmarkParamsVector(builder, BookmarkParamsVectorOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddReceiverNameVector(builder, ReceiverNameVectorOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddContentsVector(builder, ContentsVectorOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddTitleVector(builder, TitleVectorOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddReceiverUIDVector(builder, ReceiverUIDVectorOffset);
    GS_MAIL_PERSONAL_SEND_REQ.AddSendFlag(builder, SendFlag);
    return GS_MAIL_PERSONAL_SEND_REQ.EndGS_MAIL_PERSONAL_SEND_REQ(builder);
  }

  public static void StartGS_MAIL_PERSONAL_SEND_REQ(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddReceiverUIDVector(FlatBufferBuilder builder, VectorOffset ReceiverUIDVectorOffset) { builder.AddOffset(0, ReceiverUIDVectorOffset.Value, 0); }
  public static void AddTitleVector(FlatBufferBuilder builder, VectorOffset TitleVectorOffset) { builder.AddOffset(1, TitleVectorOffset.Value, 0); }
  public static void AddContentsVector(FlatBufferBuilder builder, VectorOffset ContentsVectorOffset) { builder.AddOffset(2, ContentsVectorOffset.Value, 0); }
  public static void AddReceiverNameVector(FlatBufferBuilder builder, VectorOffset ReceiverNameVectorOffset) { builder.AddOffset(3, ReceiverNameVectorOffset.Value, 0); }
  public static void AddSendFlag(FlatBufferBuilder builder, sbyte SendFlag) { builder.AddSbyte(4, SendFlag, 0); }
  public static void AddBookmarkParamsVector(FlatBufferBuilder builder, VectorOffset BookmarkParamsVectorOffset) { builder.AddOffset(5, BookmarkParamsVectorOffset.Value, 0); }
  public static void AddBookmarkparams(FlatBufferBuilder builder, VectorOffset BookmarkparamsOffset) { builder.AddOffset(6, BookmarkparamsOffset.Value, 0); }
  public static void AddContents(FlatBufferBuilder builder, VectorOffset ContentsOffset) { builder.AddOffset(7, ContentsOffset.Value, 0); }
  public static void AddReceiverName(FlatBufferBuilder builder, VectorOffset ReceiverNameOffset) { builder.AddOffset(8, ReceiverNameOffset.Value, 0); }
  public static void AddReceiverUID(FlatBufferBuilder builder, VectorOffset ReceiverUIDOffset) { builder.AddOffset(9, ReceiverUIDOffset.Value, 0); }
  public static void AddTitle(FlatBufferBuilder builder, VectorOffset TitleOffset) { builder.AddOffset(10, TitleOffset.Value, 0); }
  public static VectorOffset CreateReceiverUIDVectorVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartReceiverUIDVectorVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateTitleVectorVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartTitleVectorVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateContentsVectorVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartContentsVectorVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateReceiverNameVectorVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartReceiverNameVectorVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateBookmarkParamsVectorVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartBookmarkParamsVectorVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateBookmarkparamsVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartBookmarkparamsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateContentsVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartContentsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateReceiverNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartReceiverNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateReceiverUIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartReceiverUIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static VectorOffset CreateTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_MAIL_PERSONAL_SEND_REQ> EndGS_MAIL_PERSONAL_SEND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_PERSONAL_SEND_REQ>(o);
  }
};


}
