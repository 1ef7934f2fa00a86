/*
 * Defines FlatBuffers table wrappers for five messages: two request/acknowledgement pairs plus one
 * acknowledgement with nested vectors. Reading starts with GetRoot on a finished buffer, then each
 * property looks its field up through the table's vtable on demand. Writing runs one way: build
 * any child tables and vectors first, then Start, the Add calls, End, and finally Finish on the
 * root. The wrappers share no state beyond the FlatBufferBuilder or ByteBuffer passed in. Each
 * instance keeps only a buffer and a position.
 */
namespace PROTOCOL.FLATBUFFERS
{


using global::System;
using global::FlatBuffers;

/// <summary>
/// Wrapper over a three-field table holding one int and two longs. An instance stores only the
/// buffer and table position, so __init can point the same object at another message.
/// </summary>
public sealed class GS_GUILD_WORK_SUPPORT_REQUEST_ACK : Table {
  public static GS_GUILD_WORK_SUPPORT_REQUEST_ACK GetRootAsGS_GUILD_WORK_SUPPORT_REQUEST_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_WORK_SUPPORT_REQUEST_ACK(_bb, new GS_GUILD_WORK_SUPPORT_REQUEST_ACK()); }
  /// <summary>
  /// Reads the root offset stored at the buffer's current position and adds that position to locate
  /// the table. For example, Position 0 with a stored int of 12 puts the table at byte 12. The
  /// buffer must have been completed by Finish for this table layout.
  /// </summary>
  public static GS_GUILD_WORK_SUPPORT_REQUEST_ACK GetRootAsGS_GUILD_WORK_SUPPORT_REQUEST_ACK(ByteBuffer _bb, GS_GUILD_WORK_SUPPORT_REQUEST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_WORK_SUPPORT_REQUEST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The argument to __offset is the vtable slot, 4 plus 2 times the field index, so Result (0) is
  /// 4, UserID (1) is 6 and WorkID (2) is 8. A zero result means the field was not written and 0 is
  /// returned, so a stored 0 and a missing field read the same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WorkID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_WORK_SUPPORT_REQUEST_ACK> CreateGS_GUILD_WORK_SUPPORT_REQUEST_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      long WorkID = 0) {
    // Fields are added largest first, the two longs before the int, which lets the builder insert
    // less alignment padding. The order of Add calls does not change the slot each value lands in.
    builder.StartObject(3);
    GS_GUILD_WORK_SUPPORT_REQUEST_ACK.AddWorkID(builder, WorkID);
    GS_GUILD_WORK_SUPPORT_REQUEST_ACK.AddUserID(builder, UserID);
    GS_GUILD_WORK_SUPPORT_REQUEST_ACK.AddResult(builder, Result);
    return GS_GUILD_WORK_SUPPORT_REQUEST_ACK.EndGS_GUILD_WORK_SUPPORT_REQUEST_ACK(builder);
  }

  public static void StartGS_GUILD_WORK_SUPPORT_REQUEST_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// The last argument is the field default. The builder leaves out a value equal to it unless the
  /// builder forces defaults, and reading then takes the 0 branch.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(2, WorkID, 0); }
  /// <summary>
  /// EndObject closes the table opened by StartObject and returns its offset. Each Start must be
  /// matched by exactly one End before another table or vector is begun on the same builder.
  /// </summary>
  public static Offset<GS_GUILD_WORK_SUPPORT_REQUEST_ACK> EndGS_GUILD_WORK_SUPPORT_REQUEST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_WORK_SUPPORT_REQUEST_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRoot reads later. Call it once, after the root table's End, and
  /// only then take the finished bytes.
  /// </summary>
  public static void FinishGS_GUILD_WORK_SUPPORT_REQUEST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_WORK_SUPPORT_REQUEST_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Request carrying a single long as field 0, which puts it in vtable slot 4.
/// </summary>
public sealed class GS_GUILD_WORK_SUPPORT_REQUEST_REQ : Table {
  public static GS_GUILD_WORK_SUPPORT_REQUEST_REQ GetRootAsGS_GUILD_WORK_SUPPORT_REQUEST_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_WORK_SUPPORT_REQUEST_REQ(_bb, new GS_GUILD_WORK_SUPPORT_REQUEST_REQ()); }
  public static GS_GUILD_WORK_SUPPORT_REQUEST_REQ GetRootAsGS_GUILD_WORK_SUPPORT_REQUEST_REQ(ByteBuffer _bb, GS_GUILD_WORK_SUPPORT_REQUEST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_WORK_SUPPORT_REQUEST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long WorkID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_WORK_SUPPORT_REQUEST_REQ> CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBufferBuilder builder,
      long WorkID = 0) {
    // Only one field is declared, so the vtable reserved here has a single slot.
    builder.StartObject(1);
    GS_GUILD_WORK_SUPPORT_REQUEST_REQ.AddWorkID(builder, WorkID);
    return GS_GUILD_WORK_SUPPORT_REQUEST_REQ.EndGS_GUILD_WORK_SUPPORT_REQUEST_REQ(builder);
  }

  public static void StartGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(0, WorkID, 0); }
  public static Offset<GS_GUILD_WORK_SUPPORT_REQUEST_REQ> EndGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(o);
  }
  public static void FinishGS_GUILD_WORK_SUPPORT_REQUEST_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_WORK_SUPPORT_REQUEST_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Acknowledgement mixing scalars with two vectors of child tables. Every child table and both
/// vectors must be fully built before StartGS_GUILDDAILY_RANKINFO_GET_ACK, because the builder
/// cannot open a table while another is still open.
/// </summary>
public sealed class GS_GUILDDAILY_RANKINFO_GET_ACK : Table {
  public static GS_GUILDDAILY_RANKINFO_GET_ACK GetRootAsGS_GUILDDAILY_RANKINFO_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILDDAILY_RANKINFO_GET_ACK(_bb, new GS_GUILDDAILY_RANKINFO_GET_ACK()); }
  public static GS_GUILDDAILY_RANKINFO_GET_ACK GetRootAsGS_GUILDDAILY_RANKINFO_GET_ACK(ByteBuffer _bb, GS_GUILDDAILY_RANKINFO_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILDDAILY_RANKINFO_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// EventKind is one byte here and is read with Get. The field with the same name in the
  /// point-reward messages is an int.
  /// </summary>
  public byte EventKind { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int GuildRank { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public RANKERINFO GetEventRankerInfos(int j) { return GetEventRankerInfos(new RANKERINFO(), j); }
  /// <summary>
  /// __vector(o) gives the start of the element array. Each element is a 4-byte relative offset, so
  /// element j sits at +j*4, and __indirect follows it to the child table. Returns null when the
  /// vector is absent. j is not range-checked here, so callers keep it below
  /// EventRankerInfosLength. Passing an existing obj reuses that wrapper instead of allocating one
  /// per element.
  /// </summary>
  public RANKERINFO GetEventRankerInfos(RANKERINFO obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// An absent vector reports length 0, so a loop from 0 to Length-1 skips it without needing a
  /// null check.
  /// </summary>
  public int EventRankerInfosLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public PREV_RANK_INFOS GetPrevRankInfos(int j) { return GetPrevRankInfos(new PREV_RANK_INFOS(), j); }
  public PREV_RANK_INFOS GetPrevRankInfos(PREV_RANK_INFOS obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PrevRankInfosLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Byte field 5 in slot 14. Despite its Get prefix it is a plain property, not a method.
  /// </summary>
  public byte GetPrevRank { get { int o = __offset(14); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte ShowUI { get { int o = __offset(16); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  /// <summary>
  /// The vector parameters default to default(VectorOffset), whose value 0 matches the default
  /// given to AddOffset. The builder then omits those fields, and readers see null elements and
  /// length 0.
  /// </summary>
  public static Offset<GS_GUILDDAILY_RANKINFO_GET_ACK> CreateGS_GUILDDAILY_RANKINFO_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      byte EventKind = 0,
      int GuildRank = 0,
      VectorOffset EventRankerInfosOffset = default(VectorOffset),
      VectorOffset PrevRankInfosOffset = default(VectorOffset),
      byte GetPrevRank = 0,
      byte ShowUI = 0) {
    // The two 4-byte vector offsets and the two ints are added before the three bytes, so the
    // small fields pack at the end with little padding.
    builder.StartObject(7);
    GS_GUILDDAILY_RANKINFO_GET_ACK.AddPrevRankInfos(builder, PrevRankInfosOffset);
    GS_GUILDDAILY_RANKINFO_GET_ACK.AddEventRankerInfos(builder, EventRankerInfosOffset);
    GS_GUILDDAILY_RANKINFO_GET_ACK.AddGuildRank(builder, GuildRank);
    GS_GUILDDAILY_RANKINFO_GET_ACK.AddResult(builder, Result);
    GS_GUILDDAILY_RANKINFO_GET_ACK.AddShowUI(builder, ShowUI);
    GS_GUILDDAILY_RANKINFO_GET_ACK.AddGetPrevRank(builder, GetPrevRank);
    GS_GUILDDAILY_RANKINFO_GET_ACK.AddEventKind(builder, EventKind);
    return GS_GUILDDAILY_RANKINFO_GET_ACK.EndGS_GUILDDAILY_RANKINFO_GET_ACK(builder);
  }

  public static void StartGS_GUILDDAILY_RANKINFO_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddEventKind(FlatBufferBuilder builder, byte EventKind) { builder.AddByte(1, EventKind, 0); }
  public static void AddGuildRank(FlatBufferBuilder builder, int GuildRank) { builder.AddInt(2, GuildRank, 0); }
  public static void AddEventRankerInfos(FlatBufferBuilder builder, VectorOffset EventRankerInfosOffset) { builder.AddOffset(3, EventRankerInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are pushed from last to first to come out in
  /// array order. For [a, b, c] it adds c, b, a, and the stored vector reads a, b, c.
  /// StartVector(4, n, 4) reserves n 4-byte offsets aligned to 4. Each entry must already be
  /// finished in this same builder.
  /// </summary>
  public static VectorOffset CreateEventRankerInfosVector(FlatBufferBuilder builder, Offset<RANKERINFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For building by hand: after this call, add exactly numElems offsets in reverse order, then
  /// call builder.EndVector() to get the VectorOffset.
  /// </summary>
  public static void StartEventRankerInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddPrevRankInfos(FlatBufferBuilder builder, VectorOffset PrevRankInfosOffset) { builder.AddOffset(4, PrevRankInfosOffset.Value, 0); }
  /// <summary>
  /// Same reverse-order pattern as the ranker vector, writing to field 4 in slot 12.
  /// </summary>
  public static VectorOffset CreatePrevRankInfosVector(FlatBufferBuilder builder, Offset<PREV_RANK_INFOS>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPrevRankInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddGetPrevRank(FlatBufferBuilder builder, byte GetPrevRank) { builder.AddByte(5, GetPrevRank, 0); }
  public static void AddShowUI(FlatBufferBuilder builder, byte ShowUI) { builder.AddByte(6, ShowUI, 0); }
  public static Offset<GS_GUILDDAILY_RANKINFO_GET_ACK> EndGS_GUILDDAILY_RANKINFO_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILDDAILY_RANKINFO_GET_ACK>(o);
  }
  public static void FinishGS_GUILDDAILY_RANKINFO_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILDDAILY_RANKINFO_GET_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Acknowledgement with three int fields and a vector of ITEM tables as field 3 in slot 10.
/// </summary>
public sealed class GS_HELLEVENT_POINT_REWARD_SET_ACK : Table {
  public static GS_HELLEVENT_POINT_REWARD_SET_ACK GetRootAsGS_HELLEVENT_POINT_REWARD_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_HELLEVENT_POINT_REWARD_SET_ACK(_bb, new GS_HELLEVENT_POINT_REWARD_SET_ACK()); }
  public static GS_HELLEVENT_POINT_REWARD_SET_ACK GetRootAsGS_HELLEVENT_POINT_REWARD_SET_ACK(ByteBuffer _bb, GS_HELLEVENT_POINT_REWARD_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_HELLEVENT_POINT_REWARD_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int EventKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardStep { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DailyPointClient { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ITEM GetItemAdd(int j) { return GetItemAdd(new ITEM(), j); }
  public ITEM GetItemAdd(ITEM obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ItemAddLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// Item_AddOffset is spelled differently from AddItemAdd's parameter but fills the same field 3.
  /// </summary>
  public static Offset<GS_HELLEVENT_POINT_REWARD_SET_ACK> CreateGS_HELLEVENT_POINT_REWARD_SET_ACK(FlatBufferBuilder builder,
      int EventKind = 0,
      int RewardStep = 0,
      int DailyPointClient = 0,
      VectorOffset Item_AddOffset = default(VectorOffset)) {
    // Every value added here is 4 bytes wide, so the order only follows the fields from last to
    // first and has no effect on padding.
    builder.StartObject(4);
    GS_HELLEVENT_POINT_REWARD_SET_ACK.AddItemAdd(builder, Item_AddOffset);
    GS_HELLEVENT_POINT_REWARD_SET_ACK.AddDailyPointClient(builder, DailyPointClient);
    GS_HELLEVENT_POINT_REWARD_SET_ACK.AddRewardStep(builder, RewardStep);
    GS_HELLEVENT_POINT_REWARD_SET_ACK.AddEventKind(builder, EventKind);
    return GS_HELLEVENT_POINT_REWARD_SET_ACK.EndGS_HELLEVENT_POINT_REWARD_SET_ACK(builder);
  }

  public static void StartGS_HELLEVENT_POINT_REWARD_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddEventKind(FlatBufferBuilder builder, int EventKind) { builder.AddInt(0, EventKind, 0); }
  public static void AddRewardStep(FlatBufferBuilder builder, int RewardStep) { builder.AddInt(1, RewardStep, 0); }
  public static void AddDailyPointClient(FlatBufferBuilder builder, int DailyPointClient) { builder.AddInt(2, DailyPointClient, 0); }
  public static void AddItemAdd(FlatBufferBuilder builder, VectorOffset ItemAddOffset) { builder.AddOffset(3, ItemAddOffset.Value, 0); }
  /// <summary>
  /// An empty array still writes a zero-length vector, while omitting the field writes nothing.
  /// Both read back as ItemAddLength 0.
  /// </summary>
  public static VectorOffset CreateItemAddVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartItemAddVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_HELLEVENT_POINT_REWARD_SET_ACK> EndGS_HELLEVENT_POINT_REWARD_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_HELLEVENT_POINT_REWARD_SET_ACK>(o);
  }
  public static void FinishGS_HELLEVENT_POINT_REWARD_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_HELLEVENT_POINT_REWARD_SET_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Request with the same three int fields, in the same slots 4, 6 and 8, as the acknowledgement
/// above, but without the item vector.
/// </summary>
public sealed class GS_HELLEVENT_POINT_REWARD_SET_REQ : Table {
  public static GS_HELLEVENT_POINT_REWARD_SET_REQ GetRootAsGS_HELLEVENT_POINT_REWARD_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_HELLEVENT_POINT_REWARD_SET_REQ(_bb, new GS_HELLEVENT_POINT_REWARD_SET_REQ()); }
  public static GS_HELLEVENT_POINT_REWARD_SET_REQ GetRootAsGS_HELLEVENT_POINT_REWARD_SET_REQ(ByteBuffer _bb, GS_HELLEVENT_POINT_REWARD_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_HELLEVENT_POINT_REWARD_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int EventKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardStep { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DailyPointClient { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_HELLEVENT_POINT_REWARD_SET_REQ> CreateGS_HELLEVENT_POINT_REWARD_SET_REQ(FlatBufferBuilder builder,
      int EventKind = 0,
      int RewardStep = 0,
      int DailyPointClient = 0) {
    // Fields are added from last to first. All are ints, so the order makes no difference to
    // padding.
    builder.StartObject(3);
    GS_HELLEVENT_POINT_REWARD_SET_REQ.AddDailyPointClient(builder, DailyPointClient);
    GS_HELLEVENT_POINT_REWARD_SET_REQ.AddRewardStep(builder, RewardStep);
    GS_HELLEVENT_POINT_REWARD_SET_REQ.AddEventKind(builder, EventKind);
    return GS_HELLEVENT_POINT_REWARD_SET_REQ.EndGS_HELLEVENT_POINT_REWARD_SET_REQ(builder);
  }

  public static void StartGS_HELLEVENT_POINT_REWARD_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddEventKind(FlatBufferBuilder builder, int EventKind) { builder.AddInt(0, EventKind, 0); }
  public static void AddRewardStep(FlatBufferBuilder builder, int RewardStep) { builder.AddInt(1, RewardStep, 0); }
  public static void AddDailyPointClient(FlatBufferBuilder builder, int DailyPointClient) { builder.AddInt(2, DailyPointClient, 0); }
  public static Offset<GS_HELLEVENT_POINT_REWARD_SET_REQ> EndGS_HELLEVENT_POINT_REWARD_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_HELLEVENT_POINT_REWARD_SET_REQ>(o);
  }
  /// <summary>
  /// Must follow EndGS_HELLEVENT_POINT_REWARD_SET_REQ on the same builder, since the offset it
  /// stores is only valid there.
  /// </summary>
  public static void FinishGS_HELLEVENT_POINT_REWARD_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_HELLEVENT_POINT_REWARD_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
