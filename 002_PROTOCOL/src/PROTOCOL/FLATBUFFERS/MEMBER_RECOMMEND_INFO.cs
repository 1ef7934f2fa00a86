namespace PROTOCOL.FLATBUFFERS {

using System;
using FlatBuffers;

public sealed class MEMBER_RECOMMEND_INFO : Table {
  public static MEMBER_RECOMMEND_INFO GetRootAsMEMBER_RECOMMEND_INFO(ByteBuffer _bb) { return GetRootAsMEMBER_RECOMMEND_INFO(_bb, new MEMBER_RECOMMEND_INFO()); }
  public static MEMBER_RECOMMEND_INFO GetRootAsMEMBER_RECOMMEND_INFO(ByteBuffer _bb, MEMBER_RECOMMEND_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MEMBER_RECOMMEND_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte MemberRank { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte GetLordName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int LordNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetLordNameBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public int IsleLevel { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short LordImage { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short LanguageType { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PlayTimePoint { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short TotalPoint { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long BattlePower { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetProfilePath(int j) { int o = __offset(24); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProfilePathBytes() { return __vector_as_span(24); }
#else
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(24); }
#endif

  public static Offset<MEMBER_RECOMMEND_INFO> CreateMEMBER_RECOMMEND_INFO(FlatBufferBuilder builder,
      long UserID = 0,
      long GuildID = 0,
      byte MemberRank = 0,
      VectorOffset LordNameOffset = default(VectorOffset),
      int IsleLevel = 0,
      short LordImage = 0,
      short LanguageType = 0,
      short PlayTimePoint = 0,
      short TotalPoint = 0,
      long BattlePower = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset)) {
    builder.StartObject(11);
    MEMBER_RECOMMEND_INFO.AddBattlePower(builder, BattlePower);
    MEMBER_RECOMMEND_INFO.AddGuildID(builder, GuildID);
    MEMBER_RECOMMEND_INFO.AddUserID(builder, UserID);
    MEMBER_RECOMMEND_INFO.AddProfilePath(builder, ProfilePathOffset);
    MEMBER_RECOMMEND_INFO.AddIsleLevel(builder, IsleLevel);
    MEMBER_RECOMMEND_INFO.AddLordName(builder, LordNameOffset);
    MEMBER_RECOMMEND_INFO.AddTotalPoint(builder, TotalPoint);
    MEMBER_RECOMMEND_INFO.AddPlayTimePoint(builder, PlayTimePoint);
    MEMBER_RECOMMEND_INFO.AddLanguageType(builder, LanguageType);
    MEMBER_RECOMMEND_INFO.AddLordImage(builder, LordImage);
    MEMBER_RECOMMEND_INFO.AddMemberRank(builder, MemberRank);
    return MEMBER_RECOMMEND_INFO.EndMEMBER_RECOMMEND_INFO(builder);
  }

  public static void StartMEMBER_RECOMMEND_INFO(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0); }
  public static void AddMemberRank(FlatBufferBuilder builder, byte MemberRank) { builder.AddByte(2, MemberRank, 0); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(3, LordNameOffset.Value, 0); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddIsleLevel(FlatBufferBuilder builder, int IsleLevel) { builder.AddInt(4, IsleLevel, 0); }
  public static void AddLordImage(FlatBufferBuilder builder, short LordImage) { builder.AddShort(5, LordImage, 0); }
  public static void AddLanguageType(FlatBufferBuilder builder, short LanguageType) { builder.AddShort(6, LanguageType, 0); }
  public static void AddPlayTimePoint(FlatBufferBuilder builder, short PlayTimePoint) { builder.AddShort(7, PlayTimePoint, 0); }
  public static void AddTotalPoint(FlatBufferBuilder builder, short TotalPoint) { builder.AddShort(8, TotalPoint, 0); }
  public static void AddBattlePower(FlatBufferBuilder builder, long BattlePower) { builder.AddLong(9, BattlePower, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(10, ProfilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<MEMBER_RECOMMEND_INFO> EndMEMBER_RECOMMEND_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MEMBER_RECOMMEND_INFO>(o);
  }
};


}
