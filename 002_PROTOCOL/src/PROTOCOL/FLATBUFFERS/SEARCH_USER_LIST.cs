namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class SEARCH_USER_LIST : Table {
  public static SEARCH_USER_LIST GetRootAsSEARCH_USER_LIST(ByteBuffer _bb) { return GetRootAsSEARCH_USER_LIST(_bb, new SEARCH_USER_LIST()); }
  public static SEARCH_USER_LIST GetRootAsSEARCH_USER_LIST(ByteBuffer _bb, SEARCH_USER_LIST obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SEARCH_USER_LIST __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetGuildName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public byte GetUserName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int UserNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetUserNameBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetUserNameBytes() { return __vector_as_arraysegment(8); }
#endif
  public short UserImg { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int UserPower { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GetProfilePath(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProfilePathBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(14); }
#endif

  public static Offset<SEARCH_USER_LIST> CreateSEARCH_USER_LIST(FlatBufferBuilder builder,
      long UserID = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset UserNameOffset = default(VectorOffset),
      short UserImg = 0,
      int UserPower = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset)) {
    builder.StartObject(6);
    SEARCH_USER_LIST.AddUserID(builder, UserID);
    SEARCH_USER_LIST.AddProfilePath(builder, ProfilePathOffset);
    SEARCH_USER_LIST.AddUserPower(builder, UserPower);
    SEARCH_USER_LIST.AddUserName(builder, UserNameOffset);
    SEARCH_USER_LIST.AddGuildName(builder, GuildNameOffset);
    SEARCH_USER_LIST.AddUserImg(builder, UserImg);
    return SEARCH_USER_LIST.EndSEARCH_USER_LIST(builder);
  }

  public static void StartSEARCH_USER_LIST(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(1, GuildNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddUserName(FlatBufferBuilder builder, VectorOffset UserNameOffset) { builder.AddOffset(2, UserNameOffset.Value, 0); }
  public static VectorOffset CreateUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddUserImg(FlatBufferBuilder builder, short UserImg) { builder.AddShort(3, UserImg, 0); }
  public static void AddUserPower(FlatBufferBuilder builder, int UserPower) { builder.AddInt(4, UserPower, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(5, ProfilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<SEARCH_USER_LIST> EndSEARCH_USER_LIST(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SEARCH_USER_LIST>(o);
  }
}


}
