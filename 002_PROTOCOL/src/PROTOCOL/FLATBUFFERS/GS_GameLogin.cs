namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class LOGIN_LORDINFO : Table {
  public static LOGIN_LORDINFO GetRootAsLOGIN_LORDINFO(ByteBuffer _bb) { return GetRootAsLOGIN_LORDINFO(_bb, new LOGIN_LORDINFO()); }
  public static LOGIN_LORDINFO GetRootAsLOGIN_LORDINFO(ByteBuffer _bb, LOGIN_LORDINFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOGIN_LORDINFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short Level { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Exp { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Stamina { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long StaminaStartTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short ImageID { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte GetName(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int NameLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(14); }
#endif
  public sbyte OpenPrivacy { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int SackPoint { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long SackStartTime { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetProfilePath(int j) { int o = __offset(22); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProfilePathBytes() { return __vector_as_span(22); }
#else
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(22); }
#endif

  public static Offset<LOGIN_LORDINFO> CreateLOGIN_LORDINFO(FlatBufferBuilder builder,
      short Level = 0,
      long Exp = 0,
      int Stamina = 0,
      long StaminaStartTime = 0,
      short ImageID = 0,
      VectorOffset NameOffset = default(VectorOffset),
      sbyte OpenPrivacy = 0,
      int SackPoint = 0,
      long SackStartTime = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset)) {
    builder.StartObject(10);
    LOGIN_LORDINFO.AddSackStartTime(builder, SackStartTime);
    LOGIN_LORDINFO.AddStaminaStartTime(builder, StaminaStartTime);
    LOGIN_LORDINFO.AddExp(builder, Exp);
    LOGIN_LORDINFO.AddProfilePath(builder, ProfilePathOffset);
    LOGIN_LORDINFO.AddSackPoint(builder, SackPoint);
    LOGIN_LORDINFO.AddName(builder, NameOffset);
    LOGIN_LORDINFO.AddStamina(builder, Stamina);
    LOGIN_LORDINFO.AddImageID(builder, ImageID);
    LOGIN_LORDINFO.AddLevel(builder, Level);
    LOGIN_LORDINFO.AddOpenPrivacy(builder, OpenPrivacy);
    return LOGIN_LORDINFO.EndLOGIN_LORDINFO(builder);
  }

  public static void StartLOGIN_LORDINFO(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(0, Level, 0); }
  public static void AddExp(FlatBufferBuilder builder, long Exp) { builder.AddLong(1, Exp, 0); }
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(2, Stamina, 0); }
  public static void AddStaminaStartTime(FlatBufferBuilder builder, long StaminaStartTime) { builder.AddLong(3, StaminaStartTime, 0); }
  public static void AddImageID(FlatBufferBuilder builder, short ImageID) { builder.AddShort(4, ImageID, 0); }
  public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(5, NameOffset.Value, 0); }
  public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddOpenPrivacy(FlatBufferBuilder builder, sbyte OpenPrivacy) { builder.AddSbyte(6, OpenPrivacy, 0); }
  public static void AddSackPoint(FlatBufferBuilder builder, int SackPoint) { builder.AddInt(7, SackPoint, 0); }
  public static void AddSackStartTime(FlatBufferBuilder builder, long SackStartTime) { builder.AddLong(8, SackStartTime, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(9, ProfilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<LOGIN_LORDINFO> EndLOGIN_LORDINFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOGIN_LORDINFO>(o);
  }
}


public sealed class LOGIN_GUILDINFO : Table {
  public static LOGIN_GUILDINFO GetRootAsLOGIN_GUILDINFO(ByteBuffer _bb) { return GetRootAsLOGIN_GUILDINFO(_bb, new LOGIN_GUILDINFO()); }
  public static LOGIN_GUILDINFO GetRootAsLOGIN_GUILDINFO(ByteBuffer _bb, LOGIN_GUILDINFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOGIN_GUILDINFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte MemberRank { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<LOGIN_GUILDINFO> CreateLOGIN_GUILDINFO(FlatBufferBuilder builder,
      long ID = 0,
      sbyte MemberRank = 0) {
    builder.StartObject(2);
    LOGIN_GUILDINFO.AddID(builder, ID);
    LOGIN_GUILDINFO.AddMemberRank(builder, MemberRank);
    return LOGIN_GUILDINFO.EndLOGIN_GUILDINFO(builder);
  }

  public static void StartLOGIN_GUILDINFO(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddID(FlatBufferBuilder builder, long ID) { builder.AddLong(0, ID, 0); }
  public static void AddMemberRank(FlatBufferBuilder builder, sbyte MemberRank) { builder.AddSbyte(1, MemberRank, 0); }
  public static Offset<LOGIN_GUILDINFO> EndLOGIN_GUILDINFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOGIN_GUILDINFO>(o);
  }
}


public sealed class GS_GAMELOGIN_ACK : Table {
  public static GS_GAMELOGIN_ACK GetRootAsGS_GAMELOGIN_ACK(ByteBuffer _bb) { return GetRootAsGS_GAMELOGIN_ACK(_bb, new GS_GAMELOGIN_ACK()); }
  public static GS_GAMELOGIN_ACK GetRootAsGS_GAMELOGIN_ACK(ByteBuffer _bb, GS_GAMELOGIN_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GAMELOGIN_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ASSET DepotAsset { get { return GetDepotAsset(new ASSET()); } }
  public ASSET GetDepotAsset(ASSET obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public ASSET DepotDayAsset { get { return GetDepotDayAsset(new ASSET()); } }
  public ASSET GetDepotDayAsset(ASSET obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public BUILD GetBuilds(int j) { return GetBuilds(new BUILD(), j); }
  public BUILD GetBuilds(BUILD obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BuildsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public FOREST GetForestList(int j) { return GetForestList(new FOREST(), j); }
  public FOREST GetForestList(FOREST obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ForestListLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public LOGIN_GUILDINFO GuildInfo { get { return GetGuildInfo(new LOGIN_GUILDINFO()); } }
  public LOGIN_GUILDINFO GetGuildInfo(LOGIN_GUILDINFO obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public LOGIN_LORDINFO LordInfo { get { return GetLordInfo(new LOGIN_LORDINFO()); } }
  public LOGIN_LORDINFO GetLordInfo(LOGIN_LORDINFO obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long GuardTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short CellX { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GAMELOGIN_ACK> CreateGS_GAMELOGIN_ACK(FlatBufferBuilder builder,
      Offset<ASSET> DepotAssetOffset = default(Offset<ASSET>),
      Offset<ASSET> DepotDayAssetOffset = default(Offset<ASSET>),
      VectorOffset BuildsOffset = default(VectorOffset),
      VectorOffset ForestListOffset = default(VectorOffset),
      Offset<LOGIN_GUILDINFO> GuildInfoOffset = default(Offset<LOGIN_GUILDINFO>),
      Offset<LOGIN_LORDINFO> LordInfoOffset = default(Offset<LOGIN_LORDINFO>),
      long GuardTime = 0,
      short Cell_X = 0,
      short Cell_Y = 0) {
    builder.StartObject(9);
    GS_GAMELOGIN_ACK.AddGuardTime(builder, GuardTime);
    GS_GAMELOGIN_ACK.AddLordInfo(builder, LordInfoOffset);
    GS_GAMELOGIN_ACK.AddGuildInfo(builder, GuildInfoOffset);
    GS_GAMELOGIN_ACK.AddForestList(builder, ForestListOffset);
    GS_GAMELOGIN_ACK.AddBuilds(builder, BuildsOffset);
    GS_GAMELOGIN_ACK.AddDepotDayAsset(builder, DepotDayAssetOffset);
    GS_GAMELOGIN_ACK.AddDepotAsset(builder, DepotAssetOffset);
    GS_GAMELOGIN_ACK.AddCellY(builder, Cell_Y);
    GS_GAMELOGIN_ACK.AddCellX(builder, Cell_X);
    return GS_GAMELOGIN_ACK.EndGS_GAMELOGIN_ACK(builder);
  }

  public static void StartGS_GAMELOGIN_ACK(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddDepotAsset(FlatBufferBuilder builder, Offset<ASSET> DepotAssetOffset) { builder.AddOffset(0, DepotAssetOffset.Value, 0); }
  public static void AddDepotDayAsset(FlatBufferBuilder builder, Offset<ASSET> DepotDayAssetOffset) { builder.AddOffset(1, DepotDayAssetOffset.Value, 0); }
  public static void AddBuilds(FlatBufferBuilder builder, VectorOffset BuildsOffset) { builder.AddOffset(2, BuildsOffset.Value, 0); }
  public static VectorOffset CreateBuildsVector(FlatBufferBuilder builder, Offset<BUILD>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuildsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddForestList(FlatBufferBuilder builder, VectorOffset ForestListOffset) { builder.AddOffset(3, ForestListOffset.Value, 0); }
  public static VectorOffset CreateForestListVector(FlatBufferBuilder builder, Offset<FOREST>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartForestListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddGuildInfo(FlatBufferBuilder builder, Offset<LOGIN_GUILDINFO> GuildInfoOffset) { builder.AddOffset(4, GuildInfoOffset.Value, 0); }
  public static void AddLordInfo(FlatBufferBuilder builder, Offset<LOGIN_LORDINFO> LordInfoOffset) { builder.AddOffset(5, LordInfoOffset.Value, 0); }
  public static void AddGuardTime(FlatBufferBuilder builder, long GuardTime) { builder.AddLong(6, GuardTime, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(7, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(8, CellY, 0); }
  public static Offset<GS_GAMELOGIN_ACK> EndGS_GAMELOGIN_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GAMELOGIN_ACK>(o);
  }
  public static void FinishGS_GAMELOGIN_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GAMELOGIN_ACK> offset) { builder.Finish(offset.Value); }
}


public sealed class GS_GET_ORGANIZATION_INFO_ACK : Table {
  public static GS_GET_ORGANIZATION_INFO_ACK GetRootAsGS_GET_ORGANIZATION_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_GET_ORGANIZATION_INFO_ACK(_bb, new GS_GET_ORGANIZATION_INFO_ACK()); }
  public static GS_GET_ORGANIZATION_INFO_ACK GetRootAsGS_GET_ORGANIZATION_INFO_ACK(ByteBuffer _bb, GS_GET_ORGANIZATION_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GET_ORGANIZATION_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long SailingTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int AttackMode { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GET_ORGANIZATION_INFO_ACK> CreateGS_GET_ORGANIZATION_INFO_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long SailingTime = 0,
      int AttackMode = 0) {
    builder.StartObject(3);
    GS_GET_ORGANIZATION_INFO_ACK.AddSailingTime(builder, SailingTime);
    GS_GET_ORGANIZATION_INFO_ACK.AddAttackMode(builder, AttackMode);
    GS_GET_ORGANIZATION_INFO_ACK.AddResult(builder, Result);
    return GS_GET_ORGANIZATION_INFO_ACK.EndGS_GET_ORGANIZATION_INFO_ACK(builder);
  }

  public static void StartGS_GET_ORGANIZATION_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSailingTime(FlatBufferBuilder builder, long SailingTime) { builder.AddLong(1, SailingTime, 0); }
  public static void AddAttackMode(FlatBufferBuilder builder, int AttackMode) { builder.AddInt(2, AttackMode, 0); }
  public static Offset<GS_GET_ORGANIZATION_INFO_ACK> EndGS_GET_ORGANIZATION_INFO_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GET_ORGANIZATION_INFO_ACK>(o);
  }
  public static void FinishGS_GET_ORGANIZATION_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GET_ORGANIZATION_INFO_ACK> offset) { builder.Finish(offset.Value); }
}


public sealed class GS_GET_ORGANIZATION_INFO_REQ : Table {
  public static GS_GET_ORGANIZATION_INFO_REQ GetRootAsGS_GET_ORGANIZATION_INFO_REQ(ByteBuffer _bb) { return GetRootAsGS_GET_ORGANIZATION_INFO_REQ(_bb, new GS_GET_ORGANIZATION_INFO_REQ()); }
  public static GS_GET_ORGANIZATION_INFO_REQ GetRootAsGS_GET_ORGANIZATION_INFO_REQ(ByteBuffer _bb, GS_GET_ORGANIZATION_INFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GET_ORGANIZATION_INFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int AttackMode { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GetShipIDX(int j) { int o = __offset(6); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int ShipIDXLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipIDXBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(6); }
#endif
  public long GetSquadronIDX(int j) { int o = __offset(8); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int SquadronIDXLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetSquadronIDXBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetSquadronIDXBytes() { return __vector_as_arraysegment(8); }
#endif
  public short StartX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short TargetX { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short TargetY { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GET_ORGANIZATION_INFO_REQ> CreateGS_GET_ORGANIZATION_INFO_REQ(FlatBufferBuilder builder,
      int AttackMode = 0,
      VectorOffset ShipIDXOffset = default(VectorOffset),
      VectorOffset SquadronIDXOffset = default(VectorOffset),
      short Start_X = 0,
      short Start_Y = 0,
      short TargetX = 0,
      short TargetY = 0) {
    builder.StartObject(7);
    GS_GET_ORGANIZATION_INFO_REQ.AddSquadronIDX(builder, SquadronIDXOffset);
    GS_GET_ORGANIZATION_INFO_REQ.AddShipIDX(builder, ShipIDXOffset);
    GS_GET_ORGANIZATION_INFO_REQ.AddAttackMode(builder, AttackMode);
    GS_GET_ORGANIZATION_INFO_REQ.AddTargetY(builder, TargetY);
    GS_GET_ORGANIZATION_INFO_REQ.AddTargetX(builder, TargetX);
    GS_GET_ORGANIZATION_INFO_REQ.AddStartY(builder, Start_Y);
    GS_GET_ORGANIZATION_INFO_REQ.AddStartX(builder, Start_X);
    return GS_GET_ORGANIZATION_INFO_REQ.EndGS_GET_ORGANIZATION_INFO_REQ(builder);
  }

  public static void StartGS_GET_ORGANIZATION_INFO_REQ(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddAttackMode(FlatBufferBuilder builder, int AttackMode) { builder.AddInt(0, AttackMode, 0); }
  public static void AddShipIDX(FlatBufferBuilder builder, VectorOffset ShipIDXOffset) { builder.AddOffset(1, ShipIDXOffset.Value, 0); }
  public static VectorOffset CreateShipIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddSquadronIDX(FlatBufferBuilder builder, VectorOffset SquadronIDXOffset) { builder.AddOffset(2, SquadronIDXOffset.Value, 0); }
  public static VectorOffset CreateSquadronIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddStartX(FlatBufferBuilder builder, short StartX) { builder.AddShort(3, StartX, 0); }
  public static void AddStartY(FlatBufferBuilder builder, short StartY) { builder.AddShort(4, StartY, 0); }
  public static void AddTargetX(FlatBufferBuilder builder, short TargetX) { builder.AddShort(5, TargetX, 0); }
  public static void AddTargetY(FlatBufferBuilder builder, short TargetY) { builder.AddShort(6, TargetY, 0); }
  public static Offset<GS_GET_ORGANIZATION_INFO_REQ> EndGS_GET_ORGANIZATION_INFO_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GET_ORGANIZATION_INFO_REQ>(o);
  }
  public static void FinishGS_GET_ORGANIZATION_INFO_REQBuffer(FlatBufferBuilder builder, Offset<GS_GET_ORGANIZATION_INFO_REQ> offset) { builder.Finish(offset.Value); }
}


public sealed class GS_GM_DAILY_QUEST_ACK : Table {
  public static GS_GM_DAILY_QUEST_ACK GetRootAsGS_GM_DAILY_QUEST_ACK(ByteBuffer _bb) { return GetRootAsGS_GM_DAILY_QUEST_ACK(_bb, new GS_GM_DAILY_QUEST_ACK()); }
  public static GS_GM_DAILY_QUEST_ACK GetRootAsGS_GM_DAILY_QUEST_ACK(ByteBuffer _bb, GS_GM_DAILY_QUEST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GM_DAILY_QUEST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GM_DAILY_QUEST_ACK> CreateGS_GM_DAILY_QUEST_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_GM_DAILY_QUEST_ACK.AddResult(builder, Result);
    return GS_GM_DAILY_QUEST_ACK.EndGS_GM_DAILY_QUEST_ACK(builder);
  }

  public static void StartGS_GM_DAILY_QUEST_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_GM_DAILY_QUEST_ACK> EndGS_GM_DAILY_QUEST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GM_DAILY_QUEST_ACK>(o);
  }
  public static void FinishGS_GM_DAILY_QUEST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GM_DAILY_QUEST_ACK> offset) { builder.Finish(offset.Value); }
}


}
