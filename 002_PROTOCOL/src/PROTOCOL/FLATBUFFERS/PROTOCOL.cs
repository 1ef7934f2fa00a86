namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class PLATFORM_FRIEND : Table {
  public static PLATFORM_FRIEND GetRootAsPLATFORM_FRIEND(ByteBuffer _bb) { return GetRootAsPLATFORM_FRIEND(_bb, new PLATFORM_FRIEND()); }
  public static PLATFORM_FRIEND GetRootAsPLATFORM_FRIEND(ByteBuffer _bb, PLATFORM_FRIEND obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PLATFORM_FRIEND __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long SN { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte PlatformType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public byte GetPlatformID(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int PlatformIDLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPlatformIDBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetPlatformIDBytes() { return __vector_as_arraysegment(8); }
#endif
  public int ServerID { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GetLordName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int LordNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetLordNameBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(12); }
#endif
  public long LastConnectTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BattlePower { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ImageID { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short LordLevel { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long PresentReceiveTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<PLATFORM_FRIEND> CreatePLATFORM_FRIEND(FlatBufferBuilder builder,
      long SN = 0,
      sbyte PlatformType = 0,
      VectorOffset PlatformIDOffset = default(VectorOffset),
      int ServerID = 0,
      VectorOffset LordNameOffset = default(VectorOffset),
      long LastConnectTime = 0,
      long BattlePower = 0,
      int ImageID = 0,
      short LordLevel = 0,
      long PresentReceiveTime = 0) {
    builder.StartObject(10);
    PLATFORM_FRIEND.AddPresentReceiveTime(builder, PresentReceiveTime);
    PLATFORM_FRIEND.AddBattlePower(builder, BattlePower);
    PLATFORM_FRIEND.AddLastConnectTime(builder, LastConnectTime);
    PLATFORM_FRIEND.AddSN(builder, SN);
    PLATFORM_FRIEND.AddImageID(builder, ImageID);
    PLATFORM_FRIEND.AddLordName(builder, LordNameOffset);
    PLATFORM_FRIEND.AddServerID(builder, ServerID);
    PLATFORM_FRIEND.AddPlatformID(builder, PlatformIDOffset);
    PLATFORM_FRIEND.AddLordLevel(builder, LordLevel);
    PLATFORM_FRIEND.AddPlatformType(builder, PlatformType);
    return PLATFORM_FRIEND.EndPLATFORM_FRIEND(builder);
  }

  public static void StartPLATFORM_FRIEND(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddSN(FlatBufferBuilder builder, long SN) { builder.AddLong(0, SN, 0); }
  public static void AddPlatformType(FlatBufferBuilder builder, sbyte PlatformType) { builder.AddSbyte(1, PlatformType, 0); }
  public static void AddPlatformID(FlatBufferBuilder builder, VectorOffset PlatformIDOffset) { builder.AddOffset(2, PlatformIDOffset.Value, 0); }
  public static VectorOffset CreatePlatformIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartPlatformIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddServerID(FlatBufferBuilder builder, int ServerID) { builder.AddInt(3, ServerID, 0); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(4, LordNameOffset.Value, 0); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddLastConnectTime(FlatBufferBuilder builder, long LastConnectTime) { builder.AddLong(5, LastConnectTime, 0); }
  public static void AddBattlePower(FlatBufferBuilder builder, long BattlePower) { builder.AddLong(6, BattlePower, 0); }
  public static void AddImageID(FlatBufferBuilder builder, int ImageID) { builder.AddInt(7, ImageID, 0); }
  public static void AddLordLevel(FlatBufferBuilder builder, short LordLevel) { builder.AddShort(8, LordLevel, 0); }
  public static void AddPresentReceiveTime(FlatBufferBuilder builder, long PresentReceiveTime) { builder.AddLong(9, PresentReceiveTime, 0); }
  public static Offset<PLATFORM_FRIEND> EndPLATFORM_FRIEND(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PLATFORM_FRIEND>(o);
  }
};


public sealed class PLATFORM_RECOMMEND_FRIEND : Table {
  public static PLATFORM_RECOMMEND_FRIEND GetRootAsPLATFORM_RECOMMEND_FRIEND(ByteBuffer _bb) { return GetRootAsPLATFORM_RECOMMEND_FRIEND(_bb, new PLATFORM_RECOMMEND_FRIEND()); }
  public static PLATFORM_RECOMMEND_FRIEND GetRootAsPLATFORM_RECOMMEND_FRIEND(ByteBuffer _bb, PLATFORM_RECOMMEND_FRIEND obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PLATFORM_RECOMMEND_FRIEND __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long RecommendSN { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long FriendSN { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetPlatformID(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int PlatformIDLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPlatformIDBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetPlatformIDBytes() { return __vector_as_arraysegment(8); }
#endif
  public sbyte PlatformType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public short FriendStatus { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short LordLevel { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<PLATFORM_RECOMMEND_FRIEND> CreatePLATFORM_RECOMMEND_FRIEND(FlatBufferBuilder builder,
      long RecommendSN = 0,
      long FriendSN = 0,
      VectorOffset PlatformIDOffset = default(VectorOffset),
      sbyte PlatformType = 0,
      short FriendStatus = 0,
      short LordLevel = 0) {
    builder.StartObject(6);
    PLATFORM_RECOMMEND_FRIEND.AddFriendSN(builder, FriendSN);
    PLATFORM_RECOMMEND_FRIEND.AddRecommendSN(builder, RecommendSN);
    PLATFORM_RECOMMEND_FRIEND.AddPlatformID(builder, PlatformIDOffset);
    PLATFORM_RECOMMEND_FRIEND.AddLordLevel(builder, LordLevel);
    PLATFORM_RECOMMEND_FRIEND.AddFriendStatus(builder, FriendStatus);
    PLATFORM_RECOMMEND_FRIEND.AddPlatformType(builder, PlatformType);
    return PLATFORM_RECOMMEND_FRIEND.EndPLATFORM_RECOMMEND_FRIEND(builder);
  }

  public static void StartPLATFORM_RECOMMEND_FRIEND(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddRecommendSN(FlatBufferBuilder builder, long RecommendSN) { builder.AddLong(0, RecommendSN, 0); }
  public static void AddFriendSN(FlatBufferBuilder builder, long FriendSN) { builder.AddLong(1, FriendSN, 0); }
  public static void AddPlatformID(FlatBufferBuilder builder, VectorOffset PlatformIDOffset) { builder.AddOffset(2, PlatformIDOffset.Value, 0); }
  public static VectorOffset CreatePlatformIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartPlatformIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddPlatformType(FlatBufferBuilder builder, sbyte PlatformType) { builder.AddSbyte(3, PlatformType, 0); }
  public static void AddFriendStatus(FlatBufferBuilder builder, short FriendStatus) { builder.AddShort(4, FriendStatus, 0); }
  public static void AddLordLevel(FlatBufferBuilder builder, short LordLevel) { builder.AddShort(5, LordLevel, 0); }
  public static Offset<PLATFORM_RECOMMEND_FRIEND> EndPLATFORM_RECOMMEND_FRIEND(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PLATFORM_RECOMMEND_FRIEND>(o);
  }
};


public sealed class PLATFORM_FRIEND_ID : Table {
  public static PLATFORM_FRIEND_ID GetRootAsPLATFORM_FRIEND_ID(ByteBuffer _bb) { return GetRootAsPLATFORM_FRIEND_ID(_bb, new PLATFORM_FRIEND_ID()); }
  public static PLATFORM_FRIEND_ID GetRootAsPLATFORM_FRIEND_ID(ByteBuffer _bb, PLATFORM_FRIEND_ID obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PLATFORM_FRIEND_ID __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte GetPlatformID(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int PlatformIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPlatformIDBytes() { return __vector_as_span(4); }
#else
  public ArraySegment<byte>? GetPlatformIDBytes() { return __vector_as_arraysegment(4); }
#endif

  public static Offset<PLATFORM_FRIEND_ID> CreatePLATFORM_FRIEND_ID(FlatBufferBuilder builder,
      VectorOffset PlatformIDOffset = default(VectorOffset)) {
    builder.StartObject(1);
    PLATFORM_FRIEND_ID.AddPlatformID(builder, PlatformIDOffset);
    return PLATFORM_FRIEND_ID.EndPLATFORM_FRIEND_ID(builder);
  }

  public static void StartPLATFORM_FRIEND_ID(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddPlatformID(FlatBufferBuilder builder, VectorOffset PlatformIDOffset) { builder.AddOffset(0, PlatformIDOffset.Value, 0); }
  public static VectorOffset CreatePlatformIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartPlatformIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<PLATFORM_FRIEND_ID> EndPLATFORM_FRIEND_ID(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PLATFORM_FRIEND_ID>(o);
  }
};


public sealed class TDSHOPITEM : Table {
  public static TDSHOPITEM GetRootAsTDSHOPITEM(ByteBuffer _bb) { return GetRootAsTDSHOPITEM(_bb, new TDSHOPITEM()); }
  public static TDSHOPITEM GetRootAsTDSHOPITEM(ByteBuffer _bb, TDSHOPITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TDSHOPITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShopItemID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short ShopSlotIdx { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int ItemID { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte PriceType { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long PriceAmountDiscount { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte DiscountType { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public float BuildingRatio { get { int o = __offset(18); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }

  public static Offset<TDSHOPITEM> CreateTDSHOPITEM(FlatBufferBuilder builder,
      int ShopItemID = 0,
      short ShopSlotIdx = 0,
      int ItemID = 0,
      int ItemCount = 0,
      byte PriceType = 0,
      long PriceAmount_Discount = 0,
      sbyte DiscountType = 0,
      float BuildingRatio = 0.0f) {
    builder.StartObject(8);
    TDSHOPITEM.AddPriceAmountDiscount(builder, PriceAmount_Discount);
    TDSHOPITEM.AddBuildingRatio(builder, BuildingRatio);
    TDSHOPITEM.AddItemCount(builder, ItemCount);
    TDSHOPITEM.AddItemID(builder, ItemID);
    TDSHOPITEM.AddShopItemID(builder, ShopItemID);
    TDSHOPITEM.AddShopSlotIdx(builder, ShopSlotIdx);
    TDSHOPITEM.AddDiscountType(builder, DiscountType);
    TDSHOPITEM.AddPriceType(builder, PriceType);
    return TDSHOPITEM.EndTDSHOPITEM(builder);
  }

  public static void StartTDSHOPITEM(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddShopItemID(FlatBufferBuilder builder, int ShopItemID) { builder.AddInt(0, ShopItemID, 0); }
  public static void AddShopSlotIdx(FlatBufferBuilder builder, short ShopSlotIdx) { builder.AddShort(1, ShopSlotIdx, 0); }
  public static void AddItemID(FlatBufferBuilder builder, int ItemID) { builder.AddInt(2, ItemID, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(3, ItemCount, 0); }
  public static void AddPriceType(FlatBufferBuilder builder, byte PriceType) { builder.AddByte(4, PriceType, 0); }
  public static void AddPriceAmountDiscount(FlatBufferBuilder builder, long PriceAmountDiscount) { builder.AddLong(5, PriceAmountDiscount, 0); }
  public static void AddDiscountType(FlatBufferBuilder builder, sbyte DiscountType) { builder.AddSbyte(6, DiscountType, 0); }
  public static void AddBuildingRatio(FlatBufferBuilder builder, float BuildingRatio) { builder.AddFloat(7, BuildingRatio, 0.0); }
  public static Offset<TDSHOPITEM> EndTDSHOPITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TDSHOPITEM>(o);
  }
};


public sealed class BLACK_MARKET_NPC : Table {
  public static BLACK_MARKET_NPC GetRootAsBLACK_MARKET_NPC(ByteBuffer _bb) { return GetRootAsBLACK_MARKET_NPC(_bb, new BLACK_MARKET_NPC()); }
  public static BLACK_MARKET_NPC GetRootAsBLACK_MARKET_NPC(ByteBuffer _bb, BLACK_MARKET_NPC obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BLACK_MARKET_NPC __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short NpcIndex { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long NpcTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short NpcBuyCount { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short NpcNextIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long NpcNextTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short NpcSpecIndex { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long NpcSpecTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<BLACK_MARKET_NPC> CreateBLACK_MARKET_NPC(FlatBufferBuilder builder,
      short NpcIndex = 0,
      long NpcTime = 0,
      short NpcBuyCount = 0,
      short NpcNextIndex = 0,
      long NpcNextTime = 0,
      short NpcSpecIndex = 0,
      long NpcSpecTime = 0) {
    builder.StartObject(7);
    BLACK_MARKET_NPC.AddNpcSpecTime(builder, NpcSpecTime);
    BLACK_MARKET_NPC.AddNpcNextTime(builder, NpcNextTime);
    BLACK_MARKET_NPC.AddNpcTime(builder, NpcTime);
    BLACK_MARKET_NPC.AddNpcSpecIndex(builder, NpcSpecIndex);
    BLACK_MARKET_NPC.AddNpcNextIndex(builder, NpcNextIndex);
    BLACK_MARKET_NPC.AddNpcBuyCount(builder, NpcBuyCount);
    BLACK_MARKET_NPC.AddNpcIndex(builder, NpcIndex);
    return BLACK_MARKET_NPC.EndBLACK_MARKET_NPC(builder);
  }

  public static void StartBLACK_MARKET_NPC(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddNpcIndex(FlatBufferBuilder builder, short NpcIndex) { builder.AddShort(0, NpcIndex, 0); }
  public static void AddNpcTime(FlatBufferBuilder builder, long NpcTime) { builder.AddLong(1, NpcTime, 0); }
  public static void AddNpcBuyCount(FlatBufferBuilder builder, short NpcBuyCount) { builder.AddShort(2, NpcBuyCount, 0); }
  public static void AddNpcNextIndex(FlatBufferBuilder builder, short NpcNextIndex) { builder.AddShort(3, NpcNextIndex, 0); }
  public static void AddNpcNextTime(FlatBufferBuilder builder, long NpcNextTime) { builder.AddLong(4, NpcNextTime, 0); }
  public static void AddNpcSpecIndex(FlatBufferBuilder builder, short NpcSpecIndex) { builder.AddShort(5, NpcSpecIndex, 0); }
  public static void AddNpcSpecTime(FlatBufferBuilder builder, long NpcSpecTime) { builder.AddLong(6, NpcSpecTime, 0); }
  public static Offset<BLACK_MARKET_NPC> EndBLACK_MARKET_NPC(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BLACK_MARKET_NPC>(o);
  }
};


public sealed class SHOP_ITEM_GOLD : Table {
  public static SHOP_ITEM_GOLD GetRootAsSHOP_ITEM_GOLD(ByteBuffer _bb) { return GetRootAsSHOP_ITEM_GOLD(_bb, new SHOP_ITEM_GOLD()); }
  public static SHOP_ITEM_GOLD GetRootAsSHOP_ITEM_GOLD(ByteBuffer _bb, SHOP_ITEM_GOLD obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHOP_ITEM_GOLD __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShopItemID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte PriceType { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long Price { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetProductCode(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int ProductCodeLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetProductCodeBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetProductCodeBytes() { return __vector_as_arraysegment(14); }
#endif

  public static Offset<SHOP_ITEM_GOLD> CreateSHOP_ITEM_GOLD(FlatBufferBuilder builder,
      int ShopItemID = 0,
      int ItemID = 0,
      int ItemCount = 0,
      byte PriceType = 0,
      long Price = 0,
      VectorOffset ProductCodeOffset = default(VectorOffset)) {
    builder.StartObject(6);
    SHOP_ITEM_GOLD.AddPrice(builder, Price);
    SHOP_ITEM_GOLD.AddProductCode(builder, ProductCodeOffset);
    SHOP_ITEM_GOLD.AddItemCount(builder, ItemCount);
    SHOP_ITEM_GOLD.AddItemID(builder, ItemID);
    SHOP_ITEM_GOLD.AddShopItemID(builder, ShopItemID);
    SHOP_ITEM_GOLD.AddPriceType(builder, PriceType);
    return SHOP_ITEM_GOLD.EndSHOP_ITEM_GOLD(builder);
  }

  public static void StartSHOP_ITEM_GOLD(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddShopItemID(FlatBufferBuilder builder, int ShopItemID) { builder.AddInt(0, ShopItemID, 0); }
  public static void AddItemID(FlatBufferBuilder builder, int ItemID) { builder.AddInt(1, ItemID, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(2, ItemCount, 0); }
  public static void AddPriceType(FlatBufferBuilder builder, byte PriceType) { builder.AddByte(3, PriceType, 0); }
  public static void AddPrice(FlatBufferBuilder builder, long Price) { builder.AddLong(4, Price, 0); }
  public static void AddProductCode(FlatBufferBuilder builder, VectorOffset ProductCodeOffset) { builder.AddOffset(5, ProductCodeOffset.Value, 0); }
  public static VectorOffset CreateProductCodeVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProductCodeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<SHOP_ITEM_GOLD> EndSHOP_ITEM_GOLD(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHOP_ITEM_GOLD>(o);
  }
};


}
