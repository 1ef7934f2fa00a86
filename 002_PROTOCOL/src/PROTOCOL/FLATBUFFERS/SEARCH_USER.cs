namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class SEARCH_USER : Table {
  public static SEARCH_USER GetRootAsSEARCH_USER(ByteBuffer _bb) { return GetRootAsSEARCH_USER(_bb, new SEARCH_USER()); }
  public static SEARCH_USER GetRootAsSEARCH_USER(ByteBuffer _bb, SEARCH_USER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SEARCH_USER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetUserName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int UserNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetUserNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetUserNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public short UserImg { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int UserPower { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CastleLevel { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte GetProfilePath(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProfilePathBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(14); }
#endif

  public static Offset<SEARCH_USER> CreateSEARCH_USER(FlatBufferBuilder builder,
      long UserID = 0,
      VectorOffset UserNameOffset = default(VectorOffset),
      short UserImg = 0,
      int UserPower = 0,
      short CastleLevel = 0,
      VectorOffset profilePathOffset = default(VectorOffset)) {
    builder.StartObject(6);
    SEARCH_USER.AddUserID(builder, UserID);
    SEARCH_USER.AddProfilePath(builder, profilePathOffset);
    SEARCH_USER.AddUserPower(builder, UserPower);
    SEARCH_USER.AddUserName(builder, UserNameOffset);
    SEARCH_USER.AddCastleLevel(builder, CastleLevel);
    SEARCH_USER.AddUserImg(builder, UserImg);
    return SEARCH_USER.EndSEARCH_USER(builder);
  }

  public static void StartSEARCH_USER(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddUserName(FlatBufferBuilder builder, VectorOffset UserNameOffset) { builder.AddOffset(1, UserNameOffset.Value, 0); }
  public static VectorOffset CreateUserNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartUserNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddUserImg(FlatBufferBuilder builder, short UserImg) { builder.AddShort(2, UserImg, 0); }
  public static void AddUserPower(FlatBufferBuilder builder, int UserPower) { builder.AddInt(3, UserPower, 0); }
  public static void AddCastleLevel(FlatBufferBuilder builder, short CastleLevel) { builder.AddShort(4, CastleLevel, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset profilePathOffset) { builder.AddOffset(5, profilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<SEARCH_USER> EndSEARCH_USER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SEARCH_USER>(o);
  }
}


}
