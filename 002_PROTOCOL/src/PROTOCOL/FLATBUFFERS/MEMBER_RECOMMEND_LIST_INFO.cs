namespace PROTOCOL.FLATBUFFERS {

using System;
using FlatBuffers;

public sealed class MEMBER_RECOMMEND_LIST_INFO : Table {
  public static MEMBER_RECOMMEND_LIST_INFO GetRootAsMEMBER_RECOMMEND_LIST_INFO(ByteBuffer _bb) { return GetRootAsMEMBER_RECOMMEND_LIST_INFO(_bb, new MEMBER_RECOMMEND_LIST_INFO()); }
  public static MEMBER_RECOMMEND_LIST_INFO GetRootAsMEMBER_RECOMMEND_LIST_INFO(ByteBuffer _bb, MEMBER_RECOMMEND_LIST_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MEMBER_RECOMMEND_LIST_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WeeklyStartTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetGuildName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNameBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public byte GetGuildNickName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildNickNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNickNameBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(12); }
#endif
  public byte GetLordName(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int LordNameLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetLordNameBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(14); }
#endif
  public int IsleLevel { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short LordImage { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short LanguageType { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellX { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long LoginTime { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte IsOnline { get { int o = __offset(28); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte MemberRank { get { int o = __offset(30); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long BattlePower { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetProfilePath(int j) { int o = __offset(34); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(34); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProfilePathBytes() { return __vector_as_span(34); }
#else
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(34); }
#endif

  public static Offset<MEMBER_RECOMMEND_LIST_INFO> CreateMEMBER_RECOMMEND_LIST_INFO(FlatBufferBuilder builder,
      long UserID = 0,
      long GuildID = 0,
      long WeeklyStartTime = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset LordNameOffset = default(VectorOffset),
      int IsleLevel = 0,
      short LordImage = 0,
      short LanguageType = 0,
      short CellX = 0,
      short CellY = 0,
      long LoginTime = 0,
      byte IsOnline = 0,
      byte MemberRank = 0,
      long BattlePower = 0,
      VectorOffset profilePathOffset = default(VectorOffset)) {
    builder.StartObject(16);
    MEMBER_RECOMMEND_LIST_INFO.AddBattlePower(builder, BattlePower);
    MEMBER_RECOMMEND_LIST_INFO.AddLoginTime(builder, LoginTime);
    MEMBER_RECOMMEND_LIST_INFO.AddWeeklyStartTime(builder, WeeklyStartTime);
    MEMBER_RECOMMEND_LIST_INFO.AddGuildID(builder, GuildID);
    MEMBER_RECOMMEND_LIST_INFO.AddUserID(builder, UserID);
    MEMBER_RECOMMEND_LIST_INFO.AddProfilePath(builder, profilePathOffset);
    MEMBER_RECOMMEND_LIST_INFO.AddIsleLevel(builder, IsleLevel);
    MEMBER_RECOMMEND_LIST_INFO.AddLordName(builder, LordNameOffset);
    MEMBER_RECOMMEND_LIST_INFO.AddGuildNickName(builder, GuildNickNameOffset);
    MEMBER_RECOMMEND_LIST_INFO.AddGuildName(builder, GuildNameOffset);
    MEMBER_RECOMMEND_LIST_INFO.AddCellY(builder, CellY);
    MEMBER_RECOMMEND_LIST_INFO.AddCellX(builder, CellX);
    MEMBER_RECOMMEND_LIST_INFO.AddLanguageType(builder, LanguageType);
    MEMBER_RECOMMEND_LIST_INFO.AddLordImage(builder, LordImage);
    MEMBER_RECOMMEND_LIST_INFO.AddMemberRank(builder, MemberRank);
    MEMBER_RECOMMEND_LIST_INFO.AddIsOnline(builder, IsOnline);
    return MEMBER_RECOMMEND_LIST_INFO.EndMEMBER_RECOMMEND_LIST_INFO(builder);
  }

  public static void StartMEMBER_RECOMMEND_LIST_INFO(FlatBufferBuilder builder) { builder.StartObject(16); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0); }
  public static void AddWeeklyStartTime(FlatBufferBuilder builder, long WeeklyStartTime) { builder.AddLong(2, WeeklyStartTime, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(3, GuildNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(4, GuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(5, LordNameOffset.Value, 0); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddIsleLevel(FlatBufferBuilder builder, int IsleLevel) { builder.AddInt(6, IsleLevel, 0); }
  public static void AddLordImage(FlatBufferBuilder builder, short LordImage) { builder.AddShort(7, LordImage, 0); }
  public static void AddLanguageType(FlatBufferBuilder builder, short LanguageType) { builder.AddShort(8, LanguageType, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(9, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(10, CellY, 0); }
  public static void AddLoginTime(FlatBufferBuilder builder, long LoginTime) { builder.AddLong(11, LoginTime, 0); }
  public static void AddIsOnline(FlatBufferBuilder builder, byte IsOnline) { builder.AddByte(12, IsOnline, 0); }
  public static void AddMemberRank(FlatBufferBuilder builder, byte MemberRank) { builder.AddByte(13, MemberRank, 0); }
  public static void AddBattlePower(FlatBufferBuilder builder, long BattlePower) { builder.AddLong(14, BattlePower, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset profilePathOffset) { builder.AddOffset(15, profilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<MEMBER_RECOMMEND_LIST_INFO> EndMEMBER_RECOMMEND_LIST_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MEMBER_RECOMMEND_LIST_INFO>(o);
  }
};


}
