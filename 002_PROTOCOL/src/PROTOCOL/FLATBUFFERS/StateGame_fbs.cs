using System;
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS {
public sealed class CHANNEL_STATUS : FlatBuffers.Table {
    public CHANNEL_STATUS() { }
    public static CHANNEL_STATUS GetRootAsCHANNEL_STATUS(FlatBuffers.ByteBuffer _bb) { return GetRootAsCHANNEL_STATUS(_bb, new CHANNEL_STATUS()); }
    public static CHANNEL_STATUS GetRootAsCHANNEL_STATUS(FlatBuffers.ByteBuffer _bb, CHANNEL_STATUS obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public CHANNEL_STATUS __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short World { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Channel { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte GetIp(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int IpLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIpBytes() { return __vector_as_span(8); }
#else
  public System.ArraySegment<byte>? GetIpBytes() { return __vector_as_arraysegment(8); }
#endif
  public short Port { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Status { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxUserNum { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.CHANNEL_STATUS> CreateCHANNEL_STATUS(FlatBuffers.FlatBufferBuilder builder,
      short World = 0,
      short Channel = 0,
      VectorOffset IpOffset = default(VectorOffset),
      short Port = 0,
      int Status = 0,
      int MaxUserNum = 0) {
    builder.StartObject(6);
    CHANNEL_STATUS.AddMaxUserNum(builder, MaxUserNum);
    CHANNEL_STATUS.AddStatus(builder, Status);
    CHANNEL_STATUS.AddIp(builder, IpOffset);
    CHANNEL_STATUS.AddPort(builder, Port);
    CHANNEL_STATUS.AddChannel(builder, Channel);
    CHANNEL_STATUS.AddWorld(builder, World);
    return CHANNEL_STATUS.EndCHANNEL_STATUS(builder);
  }

  public static void StartCHANNEL_STATUS(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddWorld(FlatBuffers.FlatBufferBuilder builder, short World) { builder.AddShort(0, World, 0); }
  public static void AddChannel(FlatBuffers.FlatBufferBuilder builder, short Channel) { builder.AddShort(1, Channel, 0); }
  public static void AddIp(FlatBuffers.FlatBufferBuilder builder, VectorOffset IpOffset) { builder.AddOffset(2, IpOffset.Value, 0); }
  public static VectorOffset CreateIpVector(FlatBuffers.FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartIpVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddPort(FlatBuffers.FlatBufferBuilder builder, short Port) { builder.AddShort(3, Port, 0); }
  public static void AddStatus(FlatBuffers.FlatBufferBuilder builder, int Status) { builder.AddInt(4, Status, 0); }
  public static void AddMaxUserNum(FlatBuffers.FlatBufferBuilder builder, int MaxUserNum) { builder.AddInt(5, MaxUserNum, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.CHANNEL_STATUS> EndCHANNEL_STATUS(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.CHANNEL_STATUS>(o);
  }
}

public sealed class USER_UPDATE : FlatBuffers.Table {
    public USER_UPDATE() { }
    public static USER_UPDATE GetRootAsUSER_UPDATE(FlatBuffers.ByteBuffer _bb) { return GetRootAsUSER_UPDATE(_bb, new USER_UPDATE()); }
    public static USER_UPDATE GetRootAsUSER_UPDATE(FlatBuffers.ByteBuffer _bb, USER_UPDATE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public USER_UPDATE __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int AddPlayMinute { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public MEMBER_RECOMMEND_POINT_INFO PrevPointInfo { get { return GetPrevPointInfo(new MEMBER_RECOMMEND_POINT_INFO()); } }
  public MEMBER_RECOMMEND_POINT_INFO GetPrevPointInfo(MEMBER_RECOMMEND_POINT_INFO obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public MEMBER_RECOMMEND_POINT_INFO CurPointInfo { get { return GetCurPointInfo(new MEMBER_RECOMMEND_POINT_INFO()); } }
  public MEMBER_RECOMMEND_POINT_INFO GetCurPointInfo(MEMBER_RECOMMEND_POINT_INFO obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public short MaxPayingPoint { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.USER_UPDATE> CreateUSER_UPDATE(FlatBuffers.FlatBufferBuilder builder,
      long UID = 0,
      long GuildID = 0,
      int AddPlayMinute = 0,
      Offset<PROTOCOL.FLATBUFFERS.MEMBER_RECOMMEND_POINT_INFO> PrevPointInfoOffset = default(Offset<PROTOCOL.FLATBUFFERS.MEMBER_RECOMMEND_POINT_INFO>),
      Offset<PROTOCOL.FLATBUFFERS.MEMBER_RECOMMEND_POINT_INFO> CurPointInfoOffset = default(Offset<PROTOCOL.FLATBUFFERS.MEMBER_RECOMMEND_POINT_INFO>),
      short MaxPayingPoint = 0) {
    builder.StartObject(6);
    USER_UPDATE.AddGuildID(builder, GuildID);
    USER_UPDATE.AddUID(builder, UID);
    USER_UPDATE.AddCurPointInfo(builder, CurPointInfoOffset);
    USER_UPDATE.AddPrevPointInfo(builder, PrevPointInfoOffset);
    USER_UPDATE.AddAddPlayMinute(builder, AddPlayMinute);
    USER_UPDATE.AddMaxPayingPoint(builder, MaxPayingPoint);
    return USER_UPDATE.EndUSER_UPDATE(builder);
  }

  public static void StartUSER_UPDATE(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddUID(FlatBuffers.FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddGuildID(FlatBuffers.FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0); }
  public static void AddAddPlayMinute(FlatBuffers.FlatBufferBuilder builder, int AddPlayMinute) { builder.AddInt(2, AddPlayMinute, 0); }
  public static void AddPrevPointInfo(FlatBuffers.FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.MEMBER_RECOMMEND_POINT_INFO> PrevPointInfoOffset) { builder.AddOffset(3, PrevPointInfoOffset.Value, 0); }
  public static void AddCurPointInfo(FlatBuffers.FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.MEMBER_RECOMMEND_POINT_INFO> CurPointInfoOffset) { builder.AddOffset(4, CurPointInfoOffset.Value, 0); }
  public static void AddMaxPayingPoint(FlatBuffers.FlatBufferBuilder builder, short MaxPayingPoint) { builder.AddShort(5, MaxPayingPoint, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.USER_UPDATE> EndUSER_UPDATE(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.USER_UPDATE>(o);
  }
}

public sealed class IP : FlatBuffers.Table {
    public IP() { }
    public static IP GetRootAsIP(FlatBuffers.ByteBuffer _bb) { return GetRootAsIP(_bb, new IP()); }
    public static IP GetRootAsIP(FlatBuffers.ByteBuffer _bb, IP obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public IP __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte GetIp(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int IpLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIpBytes() { return __vector_as_span(4); }
#else
  public System.ArraySegment<byte>? GetIpBytes() { return __vector_as_arraysegment(4); }
#endif

  public static FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.IP> CreateIP(FlatBuffers.FlatBufferBuilder builder,
      VectorOffset IpOffset = default(VectorOffset)) {
    builder.StartObject(1);
    IP.AddIp(builder, IpOffset);
    return IP.EndIP(builder);
  }

  public static void StartIP(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddIp(FlatBuffers.FlatBufferBuilder builder, VectorOffset IpOffset) { builder.AddOffset(0, IpOffset.Value, 0); }
  public static VectorOffset CreateIpVector(FlatBuffers.FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartIpVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<PROTOCOL.FLATBUFFERS.IP> EndIP(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.IP>(o);
  }
}

public sealed class TERRITORY : FlatBuffers.Table {
  public TERRITORY() { }
  public static TERRITORY GetRootAsTERRITORY(FlatBuffers.ByteBuffer _bb) { return GetRootAsTERRITORY(_bb, new TERRITORY()); }
  public static TERRITORY GetRootAsTERRITORY(FlatBuffers.ByteBuffer _bb, TERRITORY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TERRITORY __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetID(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int IDLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIDBytes() { return __vector_as_span(6); }
#else
  public System.ArraySegment<byte>? GetIDBytes() { return __vector_as_arraysegment(6); }
#endif
  public long LogoutTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short PosX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short IsleLevel { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public sbyte IsleStatus { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public short ImageID { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int ServerID { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GetProfilePath(int j) { int o = __offset(22); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProfilePathBytes() { return __vector_as_span(22); }
#else
  public System.ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(22); }
#endif
  public int Region { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.TERRITORY> CreateTERRITORY(FlatBuffers.FlatBufferBuilder builder,
      long UID = 0,
      VectorOffset IDOffset = default(VectorOffset),
      long LogoutTime = 0,
      short PosX = 0,
      short PosY = 0,
      short IsleLevel = 0,
      sbyte IsleStatus = 0,
      short ImageID = 0,
      int ServerID = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset),
      int Region = 0) {
    builder.StartObject(11);
    TERRITORY.AddLogoutTime(builder, LogoutTime);
    TERRITORY.AddUID(builder, UID);
    TERRITORY.AddRegion(builder, Region);
    TERRITORY.AddProfilePath(builder, ProfilePathOffset);
    TERRITORY.AddServerID(builder, ServerID);
    TERRITORY.AddID(builder, IDOffset);
    TERRITORY.AddImageID(builder, ImageID);
    TERRITORY.AddIsleLevel(builder, IsleLevel);
    TERRITORY.AddPosY(builder, PosY);
    TERRITORY.AddPosX(builder, PosX);
    TERRITORY.AddIsleStatus(builder, IsleStatus);
    return TERRITORY.EndTERRITORY(builder);
  }

  public static void StartTERRITORY(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddUID(FlatBuffers.FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddID(FlatBuffers.FlatBufferBuilder builder, VectorOffset IDOffset) { builder.AddOffset(1, IDOffset.Value, 0); }
  public static VectorOffset CreateIDVector(FlatBuffers.FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartIDVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddLogoutTime(FlatBuffers.FlatBufferBuilder builder, long LogoutTime) { builder.AddLong(2, LogoutTime, 0); }
  public static void AddPosX(FlatBuffers.FlatBufferBuilder builder, short PosX) { builder.AddShort(3, PosX, 0); }
  public static void AddPosY(FlatBuffers.FlatBufferBuilder builder, short PosY) { builder.AddShort(4, PosY, 0); }
  public static void AddIsleLevel(FlatBuffers.FlatBufferBuilder builder, short IsleLevel) { builder.AddShort(5, IsleLevel, 0); }
  public static void AddIsleStatus(FlatBuffers.FlatBufferBuilder builder, sbyte IsleStatus) { builder.AddSbyte(6, IsleStatus, 0); }
  public static void AddImageID(FlatBuffers.FlatBufferBuilder builder, short ImageID) { builder.AddShort(7, ImageID, 0); }
  public static void AddServerID(FlatBuffers.FlatBufferBuilder builder, int ServerID) { builder.AddInt(8, ServerID, 0); }
  public static void AddProfilePath(FlatBuffers.FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(9, ProfilePathOffset.Value, 0); }
  public static VectorOffset CreateProfilePathVector(FlatBuffers.FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddRegion(FlatBuffers.FlatBufferBuilder builder, int Region) { builder.AddInt(10, Region, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.TERRITORY> EndTERRITORY(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.TERRITORY>(o);
  }
}

public sealed class ASSET : FlatBuffers.Table {
    public ASSET() { }
    public static ASSET GetRootAsASSET(FlatBuffers.ByteBuffer _bb) { return GetRootAsASSET(_bb, new ASSET()); }
    public static ASSET GetRootAsASSET(FlatBuffers.ByteBuffer _bb, ASSET obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public ASSET __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long Food { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.ASSET> CreateASSET(FlatBuffers.FlatBufferBuilder builder,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long Gold = 0) {
    builder.StartObject(5);
    ASSET.AddGold(builder, Gold);
    ASSET.AddSilver(builder, Silver);
    ASSET.AddOil(builder, Oil);
    ASSET.AddIron(builder, Iron);
    ASSET.AddFood(builder, Food);
    return ASSET.EndASSET(builder);
  }

  public static void StartASSET(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddFood(FlatBuffers.FlatBufferBuilder builder, long Food) { builder.AddLong(0, Food, 0); }
  public static void AddIron(FlatBuffers.FlatBufferBuilder builder, long Iron) { builder.AddLong(1, Iron, 0); }
  public static void AddOil(FlatBuffers.FlatBufferBuilder builder, long Oil) { builder.AddLong(2, Oil, 0); }
  public static void AddSilver(FlatBuffers.FlatBufferBuilder builder, long Silver) { builder.AddLong(3, Silver, 0); }
  public static void AddGold(FlatBuffers.FlatBufferBuilder builder, long Gold) { builder.AddLong(4, Gold, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.ASSET> EndASSET(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.ASSET>(o);
  }
}

public sealed class ASSET_SUPPORT_OPTION : FlatBuffers.Table {
    public ASSET_SUPPORT_OPTION() { }
    public static ASSET_SUPPORT_OPTION GetRootAsASSET_SUPPORT_OPTION(FlatBuffers.ByteBuffer _bb) { return GetRootAsASSET_SUPPORT_OPTION(_bb, new ASSET_SUPPORT_OPTION()); }
    public static ASSET_SUPPORT_OPTION GetRootAsASSET_SUPPORT_OPTION(FlatBuffers.ByteBuffer _bb, ASSET_SUPPORT_OPTION obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public ASSET_SUPPORT_OPTION __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int UpdateCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FoodGoldRequireAmount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short FoodMultiple { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int FoodRewardItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int IronGoldRequireAmount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short IronMultiple { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int IronRewardItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OilGoldRequireAmount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short OilMultiple { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int OilRewardItemKind { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SilverGoldRequireAmount { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short SilverMultiple { get { int o = __offset(26); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int SilverRewardItemKind { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long InitTime { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.ASSET_SUPPORT_OPTION> CreateASSET_SUPPORT_OPTION(FlatBuffers.FlatBufferBuilder builder,
      int UpdateCount = 0,
      int Food_Gold_Require_Amount = 0,
      short Food_Multiple = 0,
      int Food_RewardItemKind = 0,
      int Iron_Gold_Require_Amount = 0,
      short Iron_Multiple = 0,
      int Iron_RewardItemKind = 0,
      int Oil_Gold_Require_Amount = 0,
      short Oil_Multiple = 0,
      int Oil_RewardItemKind = 0,
      int Silver_Gold_Require_Amount = 0,
      short Silver_Multiple = 0,
      int Silver_RewardItemKind = 0,
      long InitTime = 0) {
    builder.StartObject(14);
    ASSET_SUPPORT_OPTION.AddInitTime(builder, InitTime);
    ASSET_SUPPORT_OPTION.AddSilverRewardItemKind(builder, Silver_RewardItemKind);
    ASSET_SUPPORT_OPTION.AddSilverGoldRequireAmount(builder, Silver_Gold_Require_Amount);
    ASSET_SUPPORT_OPTION.AddOilRewardItemKind(builder, Oil_RewardItemKind);
    ASSET_SUPPORT_OPTION.AddOilGoldRequireAmount(builder, Oil_Gold_Require_Amount);
    ASSET_SUPPORT_OPTION.AddIronRewardItemKind(builder, Iron_RewardItemKind);
    ASSET_SUPPORT_OPTION.AddIronGoldRequireAmount(builder, Iron_Gold_Require_Amount);
    ASSET_SUPPORT_OPTION.AddFoodRewardItemKind(builder, Food_RewardItemKind);
    ASSET_SUPPORT_OPTION.AddFoodGoldRequireAmount(builder, Food_Gold_Require_Amount);
    ASSET_SUPPORT_OPTION.AddUpdateCount(builder, UpdateCount);
    ASSET_SUPPORT_OPTION.AddSilverMultiple(builder, Silver_Multiple);
    ASSET_SUPPORT_OPTION.AddOilMultiple(builder, Oil_Multiple);
    ASSET_SUPPORT_OPTION.AddIronMultiple(builder, Iron_Multiple);
    ASSET_SUPPORT_OPTION.AddFoodMultiple(builder, Food_Multiple);
    return ASSET_SUPPORT_OPTION.EndASSET_SUPPORT_OPTION(builder);
  }

  public static void StartASSET_SUPPORT_OPTION(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddUpdateCount(FlatBuffers.FlatBufferBuilder builder, int UpdateCount) { builder.AddInt(0, UpdateCount, 0); }
  public static void AddFoodGoldRequireAmount(FlatBuffers.FlatBufferBuilder builder, int FoodGoldRequireAmount) { builder.AddInt(1, FoodGoldRequireAmount, 0); }
  public static void AddFoodMultiple(FlatBuffers.FlatBufferBuilder builder, short FoodMultiple) { builder.AddShort(2, FoodMultiple, 0); }
  public static void AddFoodRewardItemKind(FlatBuffers.FlatBufferBuilder builder, int FoodRewardItemKind) { builder.AddInt(3, FoodRewardItemKind, 0); }
  public static void AddIronGoldRequireAmount(FlatBuffers.FlatBufferBuilder builder, int IronGoldRequireAmount) { builder.AddInt(4, IronGoldRequireAmount, 0); }
  public static void AddIronMultiple(FlatBuffers.FlatBufferBuilder builder, short IronMultiple) { builder.AddShort(5, IronMultiple, 0); }
  public static void AddIronRewardItemKind(FlatBuffers.FlatBufferBuilder builder, int IronRewardItemKind) { builder.AddInt(6, IronRewardItemKind, 0); }
  public static void AddOilGoldRequireAmount(FlatBuffers.FlatBufferBuilder builder, int OilGoldRequireAmount) { builder.AddInt(7, OilGoldRequireAmount, 0); }
  public static void AddOilMultiple(FlatBuffers.FlatBufferBuilder builder, short OilMultiple) { builder.AddShort(8, OilMultiple, 0); }
  public static void AddOilRewardItemKind(FlatBuffers.FlatBufferBuilder builder, int OilRewardItemKind) { builder.AddInt(9, OilRewardItemKind, 0); }
  public static void AddSilverGoldRequireAmount(FlatBuffers.FlatBufferBuilder builder, int SilverGoldRequireAmount) { builder.AddInt(10, SilverGoldRequireAmount, 0); }
  public static void AddSilverMultiple(FlatBuffers.FlatBufferBuilder builder, short SilverMultiple) { builder.AddShort(11, SilverMultiple, 0); }
  public static void AddSilverRewardItemKind(FlatBuffers.FlatBufferBuilder builder, int SilverRewardItemKind) { builder.AddInt(12, SilverRewardItemKind, 0); }
  public static void AddInitTime(FlatBuffers.FlatBufferBuilder builder, long InitTime) { builder.AddLong(13, InitTime, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.ASSET_SUPPORT_OPTION> EndASSET_SUPPORT_OPTION(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.ASSET_SUPPORT_OPTION>(o);
  }
}
}
