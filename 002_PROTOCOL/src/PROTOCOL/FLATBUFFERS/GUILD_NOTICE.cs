namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GUILD_NOTICE : Table {
  public static GUILD_NOTICE GetRootAsGUILD_NOTICE(ByteBuffer _bb) { return GetRootAsGUILD_NOTICE(_bb, new GUILD_NOTICE()); }
  public static GUILD_NOTICE GetRootAsGUILD_NOTICE(ByteBuffer _bb, GUILD_NOTICE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_NOTICE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long NoticeID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte UserRank { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public byte GetUserName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int UserNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetUserNameBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetUserNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public int UserImg { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GetTitle(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int TitleLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTitleBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(14); }
#endif
  public byte GetContents(int j) { int o = __offset(16); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ContentsLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetContentsBytes() { return __vector_as_span(16); }
#else
  public ArraySegment<byte>? GetContentsBytes() { return __vector_as_arraysegment(16); }
#endif
  public long Time { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetProfilePath(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProfilePathBytes() { return __vector_as_span(20); }
#else
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(20); }
#endif

  public static Offset<GUILD_NOTICE> CreateGUILD_NOTICE(FlatBufferBuilder builder,
      long NoticeID = 0,
      long GuildID = 0,
      sbyte UserRank = 0,
      VectorOffset UserNameOffset = default(VectorOffset),
      int UserImg = 0,
      VectorOffset titleOffset = default(VectorOffset),
      VectorOffset contentsOffset = default(VectorOffset),
      long time = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset)) {
    builder.StartObject(9);
    GUILD_NOTICE.AddTime(builder, time);
    GUILD_NOTICE.AddGuildID(builder, GuildID);
    GUILD_NOTICE.AddNoticeID(builder, NoticeID);
    GUILD_NOTICE.AddProfilePath(builder, ProfilePathOffset);
    GUILD_NOTICE.AddContents(builder, contentsOffset);
    GUILD_NOTICE.AddTitle(builder, titleOffset);
    GUILD_NOTICE.AddUserImg(builder, UserImg);
    GUILD_NOTICE.AddUserName(builder, UserNameOffset);
    GUILD_NOTICE.AddUserRank(builder, UserRank);
    return GUILD_NOTICE.EndGUILD_NOTICE(builder);
  }

  public static void StartGUILD_NOTICE(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddNoticeID(FlatBufferBuilder builder, long NoticeID) { builder.AddLong(0, NoticeID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0); }
  public static void AddUserRank(FlatBufferBuilder builder, sbyte UserRank) { builder.AddSbyte(2, UserRank, 0); }
  public static void AddUserName(FlatBufferBuilder builder, VectorOffset UserNameOffset) { builder.AddOffset(3, UserNameOffset.Value, 0); }
  public static VectorOffset CreateUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddUserImg(FlatBufferBuilder builder, int UserImg) { builder.AddInt(4, UserImg, 0); }
  public static void AddTitle(FlatBufferBuilder builder, VectorOffset titleOffset) { builder.AddOffset(5, titleOffset.Value, 0); }
  public static VectorOffset CreateTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddContents(FlatBufferBuilder builder, VectorOffset contentsOffset) { builder.AddOffset(6, contentsOffset.Value, 0); }
  public static VectorOffset CreateContentsVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartContentsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddTime(FlatBufferBuilder builder, long time) { builder.AddLong(7, time, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(8, ProfilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GUILD_NOTICE> EndGUILD_NOTICE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_NOTICE>(o);
  }
}


}
