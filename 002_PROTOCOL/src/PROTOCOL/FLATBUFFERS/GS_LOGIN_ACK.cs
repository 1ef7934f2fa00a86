namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_LOGIN_ACK : Table {
  public static GS_LOGIN_ACK GetRootAsGS_LOGIN_ACK(ByteBuffer _bb) { return GetRootAsGS_LOGIN_ACK(_bb, new GS_LOGIN_ACK()); }
  public static GS_LOGIN_ACK GetRootAsGS_LOGIN_ACK(ByteBuffer _bb, GS_LOGIN_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LOGIN_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int I32Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BlockMode { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UnblockDate { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long I64Uid { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetSzNickName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int SzNickNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetSzNickNameBytes() { int o = __offset(12); return o != 0 ? __vector_as_span(o) : new Span<byte>(); }
#else
  public ArraySegment<byte>? GetSzNickNameBytes() { return __vector_as_arraysegment(12); }
#endif
  public short I16Level { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long I32Exp { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long I64Gold { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte GetPush(int j) { int o = __offset(20); return o != 0 ? bb.GetSbyte(__vector(o) + j) : (sbyte)0; }
  public int PushLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPushBytes() { int o = __offset(20); return o != 0 ? __vector_as_span(o) : new Span<byte>(); }
#else
  public ArraySegment<byte>? GetPushBytes() { return __vector_as_arraysegment(20); }
#endif
  public int MAsterLevel { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GetSzNewAuthKey(int j) { int o = __offset(24); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int SzNewAuthKeyLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetSzNewAuthKeyBytes() { int o = __offset(24); return o != 0 ? __vector_as_span(o) : new Span<byte>(); }
#else
  public ArraySegment<byte>? GetSzNewAuthKeyBytes() { return __vector_as_arraysegment(24); }
#endif
  public byte EventFlag { get { int o = __offset(26); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public short UserStatus { get { int o = __offset(28); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Grade { get { int o = __offset(30); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long SrvGameTime { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long SrvUTCTime { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(36); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GuildMemberRank { get { int o = __offset(38); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public GAMBLE_DATA GambleData { get { return GetGambleData(new GAMBLE_DATA()); } }
  public GAMBLE_DATA GetGambleData(GAMBLE_DATA obj) { int o = __offset(40); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long HonorPoint { get { int o = __offset(42); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Fame { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long SlotWorkExpireTime { get { int o = __offset(46); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short KillMonsterLevel { get { int o = __offset(48); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public sbyte IsReadTutoIntro { get { int o = __offset(50); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public short BattleReward { get { int o = __offset(52); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long TutorialSTatus { get { int o = __offset(54); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ServerID { get { int o = __offset(56); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long SeasonEventFreeItemRewardedTime { get { int o = __offset(58); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Region { get { int o = __offset(60); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FindMonsterCount { get { int o = __offset(62); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long FindMonsterStartTime { get { int o = __offset(64); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int LanguageType { get { int o = __offset(66); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventNotice { get { int o = __offset(68); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_LOGIN_ACK> CreateGS_LOGIN_ACK(FlatBufferBuilder builder,
      int i32Result = 0,
      int blockMode = 0,
      long unblockDate = 0,
      long i64Uid = 0,
      VectorOffset szNickNameOffset = default(VectorOffset),
      short i16Level = 0,
      long i32Exp = 0,
      long i64Gold = 0,
      VectorOffset pushOffset = default(VectorOffset),
      int MAsterLevel = 0,
      VectorOffset szNewAuthKeyOffset = default(VectorOffset),
      byte EventFlag = 0,
      short UserStatus = 0,
      short Grade = 0,
      long SrvGameTime = 0,
      long SrvUTCTime = 0,
      long GuildID = 0,
      byte GuildMemberRank = 0,
      Offset<GAMBLE_DATA> gambleDataOffset = default(Offset<GAMBLE_DATA>),
      long HonorPoint = 0,
      int Fame = 0,
      long SlotWorkExpireTime = 0,
      short KillMonsterLevel = 0,
      sbyte isReadTuto_Intro = 0,
      short battleReward = 0,
      long TutorialSTatus = 0,
      int ServerID = 0,
      long SeasonEventFreeItemRewardedTime = 0,
      int Region = 0,
      int FindMonsterCount = 0,
      long FindMonsterStartTime = 0,
      int LanguageType = 0,
      int EventNotice = 0) {
    builder.StartObject(33);
    GS_LOGIN_ACK.AddFindMonsterStartTime(builder, FindMonsterStartTime);
    GS_LOGIN_ACK.AddSeasonEventFreeItemRewardedTime(builder, SeasonEventFreeItemRewardedTime);
    GS_LOGIN_ACK.AddTutorialSTatus(builder, TutorialSTatus);
    GS_LOGIN_ACK.AddSlotWorkExpireTime(builder, SlotWorkExpireTime);
    GS_LOGIN_ACK.AddHonorPoint(builder, HonorPoint);
    GS_LOGIN_ACK.AddGuildID(builder, GuildID);
    GS_LOGIN_ACK.AddSrvUTCTime(builder, SrvUTCTime);
    GS_LOGIN_ACK.AddSrvGameTime(builder, SrvGameTime);
    GS_LOGIN_ACK.AddI64Gold(builder, i64Gold);
    GS_LOGIN_ACK.AddI32Exp(builder, i32Exp);
    GS_LOGIN_ACK.AddI64Uid(builder, i64Uid);
    GS_LOGIN_ACK.AddUnblockDate(builder, unblockDate);
    GS_LOGIN_ACK.AddEventNotice(builder, EventNotice);
    GS_LOGIN_ACK.AddLanguageType(builder, LanguageType);
    GS_LOGIN_ACK.AddFindMonsterCount(builder, FindMonsterCount);
    GS_LOGIN_ACK.AddRegion(builder, Region);
    GS_LOGIN_ACK.AddServerID(builder, ServerID);
    GS_LOGIN_ACK.AddFame(builder, Fame);
    GS_LOGIN_ACK.AddGambleData(builder, gambleDataOffset);
    GS_LOGIN_ACK.AddSzNewAuthKey(builder, szNewAuthKeyOffset);
    GS_LOGIN_ACK.AddMAsterLevel(builder, MAsterLevel);
    GS_LOGIN_ACK.AddPush(builder, pushOffset);
    GS_LOGIN_ACK.AddSzNickName(builder, szNickNameOffset);
    GS_LOGIN_ACK.AddBlockMode(builder, blockMode);
    GS_LOGIN_ACK.AddI32Result(builder, i32Result);
    GS_LOGIN_ACK.AddBattleReward(builder, battleReward);
    GS_LOGIN_ACK.AddKillMonsterLevel(builder, KillMonsterLevel);
    GS_LOGIN_ACK.AddGrade(builder, Grade);
    GS_LOGIN_ACK.AddUserStatus(builder, UserStatus);
    GS_LOGIN_ACK.AddI16Level(builder, i16Level);
    GS_LOGIN_ACK.AddIsReadTutoIntro(builder, isReadTuto_Intro);
    GS_LOGIN_ACK.AddGuildMemberRank(builder, GuildMemberRank);
    GS_LOGIN_ACK.AddEventFlag(builder, EventFlag);
    return GS_LOGIN_ACK.EndGS_LOGIN_ACK(builder);
  }

  public static void StartGS_LOGIN_ACK(FlatBufferBuilder builder) { builder.StartObject(33); }
  public static void AddI32Result(FlatBufferBuilder builder, int i32Result) { builder.AddInt(0, i32Result, 0); }
  public static void AddBlockMode(FlatBufferBuilder builder, int blockMode) { builder.AddInt(1, blockMode, 0); }
  public static void AddUnblockDate(FlatBufferBuilder builder, long unblockDate) { builder.AddLong(2, unblockDate, 0); }
  public static void AddI64Uid(FlatBufferBuilder builder, long i64Uid) { builder.AddLong(3, i64Uid, 0); }
  public static void AddSzNickName(FlatBufferBuilder builder, VectorOffset szNickNameOffset) { builder.AddOffset(4, szNickNameOffset.Value, 0); }
  public static VectorOffset CreateSzNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartSzNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddI16Level(FlatBufferBuilder builder, short i16Level) { builder.AddShort(5, i16Level, 0); }
  public static void AddI32Exp(FlatBufferBuilder builder, long i32Exp) { builder.AddLong(6, i32Exp, 0); }
  public static void AddI64Gold(FlatBufferBuilder builder, long i64Gold) { builder.AddLong(7, i64Gold, 0); }
  public static void AddPush(FlatBufferBuilder builder, VectorOffset pushOffset) { builder.AddOffset(8, pushOffset.Value, 0); }
  public static VectorOffset CreatePushVector(FlatBufferBuilder builder, sbyte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddSbyte(data[i]); return builder.EndVector(); }
  public static void StartPushVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddMAsterLevel(FlatBufferBuilder builder, int MAsterLevel) { builder.AddInt(9, MAsterLevel, 0); }
  public static void AddSzNewAuthKey(FlatBufferBuilder builder, VectorOffset szNewAuthKeyOffset) { builder.AddOffset(10, szNewAuthKeyOffset.Value, 0); }
  public static VectorOffset CreateSzNewAuthKeyVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartSzNewAuthKeyVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddEventFlag(FlatBufferBuilder builder, byte EventFlag) { builder.AddByte(11, EventFlag, 0); }
  public static void AddUserStatus(FlatBufferBuilder builder, short UserStatus) { builder.AddShort(12, UserStatus, 0); }
  public static void AddGrade(FlatBufferBuilder builder, short Grade) { builder.AddShort(13, Grade, 0); }
  public static void AddSrvGameTime(FlatBufferBuilder builder, long SrvGameTime) { builder.AddLong(14, SrvGameTime, 0); }
  public static void AddSrvUTCTime(FlatBufferBuilder builder, long SrvUTCTime) { builder.AddLong(15, SrvUTCTime, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(16, GuildID, 0); }
  public static void AddGuildMemberRank(FlatBufferBuilder builder, byte GuildMemberRank) { builder.AddByte(17, GuildMemberRank, 0); }
  public static void AddGambleData(FlatBufferBuilder builder, Offset<GAMBLE_DATA> gambleDataOffset) { builder.AddOffset(18, gambleDataOffset.Value, 0); }
  public static void AddHonorPoint(FlatBufferBuilder builder, long HonorPoint) { builder.AddLong(19, HonorPoint, 0); }
  public static void AddFame(FlatBufferBuilder builder, int Fame) { builder.AddInt(20, Fame, 0); }
  public static void AddSlotWorkExpireTime(FlatBufferBuilder builder, long SlotWorkExpireTime) { builder.AddLong(21, SlotWorkExpireTime, 0); }
  public static void AddKillMonsterLevel(FlatBufferBuilder builder, short KillMonsterLevel) { builder.AddShort(22, KillMonsterLevel, 0); }
  public static void AddIsReadTutoIntro(FlatBufferBuilder builder, sbyte isReadTutoIntro) { builder.AddSbyte(23, isReadTutoIntro, 0); }
  public static void AddBattleReward(FlatBufferBuilder builder, short battleReward) { builder.AddShort(24, battleReward, 0); }
  public static void AddTutorialSTatus(FlatBufferBuilder builder, long TutorialSTatus) { builder.AddLong(25, TutorialSTatus, 0); }
  public static void AddServerID(FlatBufferBuilder builder, int ServerID) { builder.AddInt(26, ServerID, 0); }
  public static void AddSeasonEventFreeItemRewardedTime(FlatBufferBuilder builder, long SeasonEventFreeItemRewardedTime) { builder.AddLong(27, SeasonEventFreeItemRewardedTime, 0); }
  public static void AddRegion(FlatBufferBuilder builder, int Region) { builder.AddInt(28, Region, 0); }
  public static void AddFindMonsterCount(FlatBufferBuilder builder, int FindMonsterCount) { builder.AddInt(29, FindMonsterCount, 0); }
  public static void AddFindMonsterStartTime(FlatBufferBuilder builder, long FindMonsterStartTime) { builder.AddLong(30, FindMonsterStartTime, 0); }
  public static void AddLanguageType(FlatBufferBuilder builder, int LanguageType) { builder.AddInt(31, LanguageType, 0); }
  public static void AddEventNotice(FlatBufferBuilder builder, int EventNotice) { builder.AddInt(32, EventNotice, 0); }
  public static Offset<GS_LOGIN_ACK> EndGS_LOGIN_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LOGIN_ACK>(o);
  }
  public static void FinishGS_LOGIN_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LOGIN_ACK> offset) { builder.Finish(offset.Value); }
};


}
