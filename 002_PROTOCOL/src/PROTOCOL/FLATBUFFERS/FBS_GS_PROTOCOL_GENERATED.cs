namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_RECEIVE_UNIT_BY_MAIL_REQ : Table {
  public static GS_RECEIVE_UNIT_BY_MAIL_REQ GetRootAsGS_RECEIVE_UNIT_BY_MAIL_REQ(ByteBuffer _bb) { return GetRootAsGS_RECEIVE_UNIT_BY_MAIL_REQ(_bb, new GS_RECEIVE_UNIT_BY_MAIL_REQ()); }
  public static GS_RECEIVE_UNIT_BY_MAIL_REQ GetRootAsGS_RECEIVE_UNIT_BY_MAIL_REQ(ByteBuffer _bb, GS_RECEIVE_UNIT_BY_MAIL_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RECEIVE_UNIT_BY_MAIL_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GetMailID(int j) { int o = __offset(6); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int MailIDLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<long> GetMailIDBytes() { return __vector_as_span<long>(6); }
#else
  public ArraySegment<byte>? GetMailIDBytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<GS_RECEIVE_UNIT_BY_MAIL_REQ> CreateGS_RECEIVE_UNIT_BY_MAIL_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      VectorOffset MailIDOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_RECEIVE_UNIT_BY_MAIL_REQ.AddUserID(builder, UserID);
    GS_RECEIVE_UNIT_BY_MAIL_REQ.AddMailID(builder, MailIDOffset);
    return GS_RECEIVE_UNIT_BY_MAIL_REQ.EndGS_RECEIVE_UNIT_BY_MAIL_REQ(builder);
  }

  public static void StartGS_RECEIVE_UNIT_BY_MAIL_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddMailID(FlatBufferBuilder builder, VectorOffset MailIDOffset) { builder.AddOffset(1, MailIDOffset.Value, 0); }
  public static VectorOffset CreateMailIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartMailIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static Offset<GS_RECEIVE_UNIT_BY_MAIL_REQ> EndGS_RECEIVE_UNIT_BY_MAIL_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RECEIVE_UNIT_BY_MAIL_REQ>(o);
  }
  public static void FinishGS_RECEIVE_UNIT_BY_MAIL_REQBuffer(FlatBufferBuilder builder, Offset<GS_RECEIVE_UNIT_BY_MAIL_REQ> offset) { builder.Finish(offset.Value); }
};


public sealed class GS_RELOGIN_DATA_SYNC_END_NFY : Table {
  public static GS_RELOGIN_DATA_SYNC_END_NFY GetRootAsGS_RELOGIN_DATA_SYNC_END_NFY(ByteBuffer _bb) { return GetRootAsGS_RELOGIN_DATA_SYNC_END_NFY(_bb, new GS_RELOGIN_DATA_SYNC_END_NFY()); }
  public static GS_RELOGIN_DATA_SYNC_END_NFY GetRootAsGS_RELOGIN_DATA_SYNC_END_NFY(ByteBuffer _bb, GS_RELOGIN_DATA_SYNC_END_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RELOGIN_DATA_SYNC_END_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public sbyte Param { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_RELOGIN_DATA_SYNC_END_NFY> CreateGS_RELOGIN_DATA_SYNC_END_NFY(FlatBufferBuilder builder,
      sbyte Param = 0) {
    builder.StartObject(1);
    GS_RELOGIN_DATA_SYNC_END_NFY.AddParam(builder, Param);
    return GS_RELOGIN_DATA_SYNC_END_NFY.EndGS_RELOGIN_DATA_SYNC_END_NFY(builder);
  }

  public static void StartGS_RELOGIN_DATA_SYNC_END_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddParam(FlatBufferBuilder builder, sbyte Param) { builder.AddSbyte(0, Param, 0); }
  public static Offset<GS_RELOGIN_DATA_SYNC_END_NFY> EndGS_RELOGIN_DATA_SYNC_END_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RELOGIN_DATA_SYNC_END_NFY>(o);
  }
  public static void FinishGS_RELOGIN_DATA_SYNC_END_NFYBuffer(FlatBufferBuilder builder, Offset<GS_RELOGIN_DATA_SYNC_END_NFY> offset) { builder.Finish(offset.Value); }
};


public sealed class GS_RELOGIN_QA_TEST_NFY : Table {
  public static GS_RELOGIN_QA_TEST_NFY GetRootAsGS_RELOGIN_QA_TEST_NFY(ByteBuffer _bb) { return GetRootAsGS_RELOGIN_QA_TEST_NFY(_bb, new GS_RELOGIN_QA_TEST_NFY()); }
  public static GS_RELOGIN_QA_TEST_NFY GetRootAsGS_RELOGIN_QA_TEST_NFY(ByteBuffer _bb, GS_RELOGIN_QA_TEST_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RELOGIN_QA_TEST_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Type { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_RELOGIN_QA_TEST_NFY> CreateGS_RELOGIN_QA_TEST_NFY(FlatBufferBuilder builder,
      int type = 0) {
    builder.StartObject(1);
    GS_RELOGIN_QA_TEST_NFY.AddType(builder, type);
    return GS_RELOGIN_QA_TEST_NFY.EndGS_RELOGIN_QA_TEST_NFY(builder);
  }

  public static void StartGS_RELOGIN_QA_TEST_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(0, type, 0); }
  public static Offset<GS_RELOGIN_QA_TEST_NFY> EndGS_RELOGIN_QA_TEST_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RELOGIN_QA_TEST_NFY>(o);
  }
  public static void FinishGS_RELOGIN_QA_TEST_NFYBuffer(FlatBufferBuilder builder, Offset<GS_RELOGIN_QA_TEST_NFY> offset) { builder.Finish(offset.Value); }
};


public sealed class GS_RESOURCESHOP_PURCHASE_ACK : Table {
  public static GS_RESOURCESHOP_PURCHASE_ACK GetRootAsGS_RESOURCESHOP_PURCHASE_ACK(ByteBuffer _bb) { return GetRootAsGS_RESOURCESHOP_PURCHASE_ACK(_bb, new GS_RESOURCESHOP_PURCHASE_ACK()); }
  public static GS_RESOURCESHOP_PURCHASE_ACK GetRootAsGS_RESOURCESHOP_PURCHASE_ACK(ByteBuffer _bb, GS_RESOURCESHOP_PURCHASE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RESOURCESHOP_PURCHASE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShopItemID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ASSET ResultAsset { get { return GetResultAsset(new ASSET()); } }
  public ASSET GetResultAsset(ASSET obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_RESOURCESHOP_PURCHASE_ACK> CreateGS_RESOURCESHOP_PURCHASE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int ShopItemID = 0,
      Offset<ASSET> ResultAssetOffset = default(Offset<ASSET>)) {
    builder.StartObject(3);
    GS_RESOURCESHOP_PURCHASE_ACK.AddResultAsset(builder, ResultAssetOffset);
    GS_RESOURCESHOP_PURCHASE_ACK.AddShopItemID(builder, ShopItemID);
    GS_RESOURCESHOP_PURCHASE_ACK.AddResult(builder, Result);
    return GS_RESOURCESHOP_PURCHASE_ACK.EndGS_RESOURCESHOP_PURCHASE_ACK(builder);
  }

  public static void StartGS_RESOURCESHOP_PURCHASE_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShopItemID(FlatBufferBuilder builder, int ShopItemID) { builder.AddInt(1, ShopItemID, 0); }
  public static void AddResultAsset(FlatBufferBuilder builder, Offset<ASSET> ResultAssetOffset) { builder.AddOffset(2, ResultAssetOffset.Value, 0); }
  public static Offset<GS_RESOURCESHOP_PURCHASE_ACK> EndGS_RESOURCESHOP_PURCHASE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RESOURCESHOP_PURCHASE_ACK>(o);
  }
  public static void FinishGS_RESOURCESHOP_PURCHASE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_RESOURCESHOP_PURCHASE_ACK> offset) { builder.Finish(offset.Value); }
};


public sealed class GS_RESOURCESHOP_PURCHASE_REQ : Table {
  public static GS_RESOURCESHOP_PURCHASE_REQ GetRootAsGS_RESOURCESHOP_PURCHASE_REQ(ByteBuffer _bb) { return GetRootAsGS_RESOURCESHOP_PURCHASE_REQ(_bb, new GS_RESOURCESHOP_PURCHASE_REQ()); }
  public static GS_RESOURCESHOP_PURCHASE_REQ GetRootAsGS_RESOURCESHOP_PURCHASE_REQ(ByteBuffer _bb, GS_RESOURCESHOP_PURCHASE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RESOURCESHOP_PURCHASE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShopItemID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ASSET ClientAsset { get { return GetClientAsset(new ASSET()); } }
  public ASSET GetClientAsset(ASSET obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_RESOURCESHOP_PURCHASE_REQ> CreateGS_RESOURCESHOP_PURCHASE_REQ(FlatBufferBuilder builder,
      int ShopItemID = 0,
      Offset<ASSET> ClientAssetOffset = default(Offset<ASSET>)) {
    builder.StartObject(2);
    GS_RESOURCESHOP_PURCHASE_REQ.AddClientAsset(builder, ClientAssetOffset);
    GS_RESOURCESHOP_PURCHASE_REQ.AddShopItemID(builder, ShopItemID);
    return GS_RESOURCESHOP_PURCHASE_REQ.EndGS_RESOURCESHOP_PURCHASE_REQ(builder);
  }

  public static void StartGS_RESOURCESHOP_PURCHASE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddShopItemID(FlatBufferBuilder builder, int ShopItemID) { builder.AddInt(0, ShopItemID, 0); }
  public static void AddClientAsset(FlatBufferBuilder builder, Offset<ASSET> ClientAssetOffset) { builder.AddOffset(1, ClientAssetOffset.Value, 0); }
  public static Offset<GS_RESOURCESHOP_PURCHASE_REQ> EndGS_RESOURCESHOP_PURCHASE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RESOURCESHOP_PURCHASE_REQ>(o);
  }
  public static void FinishGS_RESOURCESHOP_PURCHASE_REQBuffer(FlatBufferBuilder builder, Offset<GS_RESOURCESHOP_PURCHASE_REQ> offset) { builder.Finish(offset.Value); }
};


public sealed class GS_RESSPT_GET_ACK : Table {
  public static GS_RESSPT_GET_ACK GetRootAsGS_RESSPT_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_RESSPT_GET_ACK(_bb, new GS_RESSPT_GET_ACK()); }
  public static GS_RESSPT_GET_ACK GetRootAsGS_RESSPT_GET_ACK(ByteBuffer _bb, GS_RESSPT_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RESSPT_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public RESOURCE_SUPPORT_USER_INFO GetRequestList(int j) { return GetRequestList(new RESOURCE_SUPPORT_USER_INFO(), j); }
  public RESOURCE_SUPPORT_USER_INFO GetRequestList(RESOURCE_SUPPORT_USER_INFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RequestListLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public RESOURCE_SUPPORT_TRADING_INFO GetSupportList(int j) { return GetSupportList(new RESOURCE_SUPPORT_TRADING_INFO(), j); }
  public RESOURCE_SUPPORT_TRADING_INFO GetSupportList(RESOURCE_SUPPORT_TRADING_INFO obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SupportListLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_RESSPT_GET_ACK> CreateGS_RESSPT_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset RequestListOffset = default(VectorOffset),
      VectorOffset SupportListOffset = default(VectorOffset)) {
    builder.StartObject(3);
    GS_RESSPT_GET_ACK.AddSupportList(builder, SupportListOffset);
    GS_RESSPT_GET_ACK.AddRequestList(builder, RequestListOffset);
    GS_RESSPT_GET_ACK.AddResult(builder, Result);
    return GS_RESSPT_GET_ACK.EndGS_RESSPT_GET_ACK(builder);
  }

  public static void StartGS_RESSPT_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddRequestList(FlatBufferBuilder builder, VectorOffset RequestListOffset) { builder.AddOffset(1, RequestListOffset.Value, 0); }
  public static VectorOffset CreateRequestListVector(FlatBufferBuilder builder, Offset<RESOURCE_SUPPORT_USER_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRequestListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddSupportList(FlatBufferBuilder builder, VectorOffset SupportListOffset) { builder.AddOffset(2, SupportListOffset.Value, 0); }
  public static VectorOffset CreateSupportListVector(FlatBufferBuilder builder, Offset<RESOURCE_SUPPORT_TRADING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSupportListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_RESSPT_GET_ACK> EndGS_RESSPT_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RESSPT_GET_ACK>(o);
  }
  public static void FinishGS_RESSPT_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_RESSPT_GET_ACK> offset) { builder.Finish(offset.Value); }
};


public sealed class GS_RESSPT_GET_REQ : Table {
  public static GS_RESSPT_GET_REQ GetRootAsGS_RESSPT_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_RESSPT_GET_REQ(_bb, new GS_RESSPT_GET_REQ()); }
  public static GS_RESSPT_GET_REQ GetRootAsGS_RESSPT_GET_REQ(ByteBuffer _bb, GS_RESSPT_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RESSPT_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ServerID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_RESSPT_GET_REQ> CreateGS_RESSPT_GET_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long ServerID = 0) {
    builder.StartObject(2);
    GS_RESSPT_GET_REQ.AddServerID(builder, ServerID);
    GS_RESSPT_GET_REQ.AddGuildID(builder, GuildID);
    return GS_RESSPT_GET_REQ.EndGS_RESSPT_GET_REQ(builder);
  }

  public static void StartGS_RESSPT_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddServerID(FlatBufferBuilder builder, long ServerID) { builder.AddLong(1, ServerID, 0); }
  public static Offset<GS_RESSPT_GET_REQ> EndGS_RESSPT_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RESSPT_GET_REQ>(o);
  }
  public static void FinishGS_RESSPT_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_RESSPT_GET_REQ> offset) { builder.Finish(offset.Value); }
};


public sealed class PAYMENT_KEY : Table {
  public static PAYMENT_KEY GetRootAsPAYMENT_KEY(ByteBuffer _bb) { return GetRootAsPAYMENT_KEY(_bb, new PAYMENT_KEY()); }
  public static PAYMENT_KEY GetRootAsPAYMENT_KEY(ByteBuffer _bb, PAYMENT_KEY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PAYMENT_KEY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte GetKey(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int KeyLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetKeyBytes() { return __vector_as_span<byte>(4); }
#else
  public ArraySegment<byte>? GetKeyBytes() { return __vector_as_arraysegment(4); }
#endif

  public static Offset<PAYMENT_KEY> CreatePAYMENT_KEY(FlatBufferBuilder builder,
      VectorOffset KeyOffset = default(VectorOffset)) {
    builder.StartObject(1);
    PAYMENT_KEY.AddKey(builder, KeyOffset);
    return PAYMENT_KEY.EndPAYMENT_KEY(builder);
  }

  public static void StartPAYMENT_KEY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddKey(FlatBufferBuilder builder, VectorOffset KeyOffset) { builder.AddOffset(0, KeyOffset.Value, 0); }
  public static VectorOffset CreateKeyVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartKeyVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<PAYMENT_KEY> EndPAYMENT_KEY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PAYMENT_KEY>(o);
  }
};


public sealed class GS_RESTORE_ITEMS_REQ : Table {
  public static GS_RESTORE_ITEMS_REQ GetRootAsGS_RESTORE_ITEMS_REQ(ByteBuffer _bb) { return GetRootAsGS_RESTORE_ITEMS_REQ(_bb, new GS_RESTORE_ITEMS_REQ()); }
  public static GS_RESTORE_ITEMS_REQ GetRootAsGS_RESTORE_ITEMS_REQ(ByteBuffer _bb, GS_RESTORE_ITEMS_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RESTORE_ITEMS_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public PAYMENT_KEY GetPaymentKeys(int j) { return GetPaymentKeys(new PAYMENT_KEY(), j); }
  public PAYMENT_KEY GetPaymentKeys(PAYMENT_KEY obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PaymentKeysLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_RESTORE_ITEMS_REQ> CreateGS_RESTORE_ITEMS_REQ(FlatBufferBuilder builder,
      VectorOffset PaymentKeysOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_RESTORE_ITEMS_REQ.AddPaymentKeys(builder, PaymentKeysOffset);
    return GS_RESTORE_ITEMS_REQ.EndGS_RESTORE_ITEMS_REQ(builder);
  }

  public static void StartGS_RESTORE_ITEMS_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddPaymentKeys(FlatBufferBuilder builder, VectorOffset PaymentKeysOffset) { builder.AddOffset(0, PaymentKeysOffset.Value, 0); }
  public static VectorOffset CreatePaymentKeysVector(FlatBufferBuilder builder, Offset<PAYMENT_KEY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPaymentKeysVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_RESTORE_ITEMS_REQ> EndGS_RESTORE_ITEMS_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RESTORE_ITEMS_REQ>(o);
  }
  public static void FinishGS_RESTORE_ITEMS_REQBuffer(FlatBufferBuilder builder, Offset<GS_RESTORE_ITEMS_REQ> offset) { builder.Finish(offset.Value); }
};


}
