/*
 * Defines FlatBuffers tables for five guild messages: a cannon-tower fire update notification, a
 * guild creation request and reply, and a guild deletion request and reply. Reading works lazily
 * on a shared ByteBuffer. GetRootAs reads the root offset, __init records where the table starts,
 * and each accessor looks up its slot in the vtable, returning zero, null or empty when the slot
 * is absent. Writing goes through a FlatBufferBuilder: child vectors and tables come first, then
 * Start, the Add calls, End, and Finish to mark the root. The slot n passed to an Add method is
 * read back at vtable offset 4 + 2n.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds one field, slot 0, which is an offset to a FIELD_OBJECT_GUILD table.
/// </summary>
public sealed class GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY : Table {
  public GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY() { }
  public static GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY GetRootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(_bb, new GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY()); }
  /// <summary>
  /// The four bytes at the buffer's position hold an offset to the root table relative to that
  /// position; for example, position 0 holding 12 puts the table at byte 12. Passing an existing
  /// obj repoints it instead of allocating a new wrapper.
  /// </summary>
  public static GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY GetRootAsGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(ByteBuffer _bb, GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Every getter reads relative to bb_pos, so an instance must go through __init before use;
  /// calling it again moves the same wrapper to another table.
  /// </summary>
  public GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new wrapper on each access; when reading repeatedly, call GetFieldObjectGuild with
  /// a reused object instead.
  /// </summary>
  public FIELD_OBJECT_GUILD FieldObjectGuild { get { return GetFieldObjectGuild(new FIELD_OBJECT_GUILD()); } }
  /// <summary>
  /// __offset(4) returns 0 when the field was never written, so null means absent; otherwise
  /// __indirect follows the stored relative offset to the child table.
  /// </summary>
  public FIELD_OBJECT_GUILD GetFieldObjectGuild(FIELD_OBJECT_GUILD obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// The FIELD_OBJECT_GUILD must already be ended in this same builder, because this method opens
  /// the table at once and the builder does not allow one object to be built inside another.
  /// </summary>
  public static FlatBuffers.Offset<GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY> CreateGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(FlatBufferBuilder builder,
      FlatBuffers.Offset<FIELD_OBJECT_GUILD> FieldObjectGuildOffset = default(FlatBuffers.Offset<FIELD_OBJECT_GUILD>)) {
    builder.StartObject(1);
    GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.AddFieldObjectGuild(builder, FieldObjectGuildOffset);
    return GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY.EndGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(builder);
  }

  public static void StartGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// AddOffset drops a value equal to its default 0, so a default offset leaves the field absent
  /// and the reader returns null.
  /// </summary>
  public static void AddFieldObjectGuild(FlatBufferBuilder builder, FlatBuffers.Offset<FIELD_OBJECT_GUILD> FieldObjectGuildOffset) { builder.AddOffset(0, FieldObjectGuildOffset.Value, 0); }
  /// <summary>
  /// EndObject closes the open table, writes its vtable and returns the table's position, which
  /// only has meaning inside this builder.
  /// </summary>
  public static FlatBuffers.Offset<GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY> EndGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAs later reads; without it a reader has no entry
  /// point into the buffer.
  /// </summary>
  public static void FinishGS_GUILD_CANNONTOWER_FIRE_UPDATE_NFYBuffer(FlatBufferBuilder builder, FlatBuffers.Offset<GS_GUILD_CANNONTOWER_FIRE_UPDATE_NFY> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Reply to guild creation with ten slots: a result code, three byte-vector texts, two ids, GUILD
/// and GUILDMEMBER tables, and two gold amounts.
/// </summary>
public sealed class GS_GUILD_CREATE_ACK : Table {
  public GS_GUILD_CREATE_ACK() { }
  public static GS_GUILD_CREATE_ACK GetRootAsGS_GUILD_CREATE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_CREATE_ACK(_bb, new GS_GUILD_CREATE_ACK()); }
  public static GS_GUILD_CREATE_ACK GetRootAsGS_GUILD_CREATE_ACK(ByteBuffer _bb, GS_GUILD_CREATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_CREATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// An absent field and an explicit 0 read the same, because the builder skips values equal to the
  /// default.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// j indexes the byte vector and should stay below GuildNameLength; the byte is read at the
  /// vector start plus j.
  /// </summary>
  public byte GetGuildName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns null when the field is absent, otherwise a segment over the name bytes in the buffer.
  /// </summary>
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(6); }
  public byte GetGuildNickName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildNickNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(8); }
  public byte GetGuildMessage(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildMessageLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetGuildMessageBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// Slot 4, read at vtable offset 12; the long sits inline in the table rather than behind an
  /// offset.
  /// </summary>
  public long GuildID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ApplicantGuildID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public GUILD Guild { get { return GetGuild(new GUILD()); } }
  public GUILD GetGuild(GUILD obj) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public GUILDMEMBER GuildMember { get { return GetGuildMember(new GUILDMEMBER()); } }
  public GUILDMEMBER GetGuildMember(GUILDMEMBER obj) { int o = __offset(18); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long GoldSub { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GoldCur { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The three text vectors and the GUILD and GUILDMEMBER tables must be created before this call.
  /// The parameters Gold_Sub and Gold_Cur fill slots 8 and 9, which read back as GoldSub and
  /// GoldCur.
  /// </summary>
  public static FlatBuffers.Offset<GS_GUILD_CREATE_ACK> CreateGS_GUILD_CREATE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset GuildMessageOffset = default(VectorOffset),
      long GuildID = 0,
      long ApplicantGuildID = 0,
      FlatBuffers.Offset<GUILD> GuildOffset = default(FlatBuffers.Offset<GUILD>),
      FlatBuffers.Offset<GUILDMEMBER> GuildMemberOffset = default(FlatBuffers.Offset<GUILDMEMBER>),
      long Gold_Sub = 0,
      long Gold_Cur = 0) {
    builder.StartObject(10);
    // The four 8-byte longs are added first, then the 4-byte offsets and the int, so fields are
    // placed from largest to smallest and alignment padding stays small. Add order never changes
    // which slot a value lands in.
    GS_GUILD_CREATE_ACK.AddGoldCur(builder, Gold_Cur);
    GS_GUILD_CREATE_ACK.AddGoldSub(builder, Gold_Sub);
    GS_GUILD_CREATE_ACK.AddApplicantGuildID(builder, ApplicantGuildID);
    GS_GUILD_CREATE_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_CREATE_ACK.AddGuildMember(builder, GuildMemberOffset);
    GS_GUILD_CREATE_ACK.AddGuild(builder, GuildOffset);
    GS_GUILD_CREATE_ACK.AddGuildMessage(builder, GuildMessageOffset);
    GS_GUILD_CREATE_ACK.AddGuildNickName(builder, GuildNickNameOffset);
    GS_GUILD_CREATE_ACK.AddGuildName(builder, GuildNameOffset);
    GS_GUILD_CREATE_ACK.AddResult(builder, Result);
    return GS_GUILD_CREATE_ACK.EndGS_GUILD_CREATE_ACK(builder);
  }

  /// <summary>
  /// When building by hand, call this first, then any of the Add methods in any order, then
  /// EndGS_GUILD_CREATE_ACK; no other object or vector may be started in between.
  /// </summary>
  public static void StartGS_GUILD_CREATE_ACK(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(1, GuildNameOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so bytes are pushed from last to first to keep their order;
  /// for example, {a, b} pushes b and then a. An empty array still gives a present vector of length
  /// 0, unlike a default offset, which leaves the field absent.
  /// </summary>
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, push exactly numElems bytes in reverse order with builder.AddByte, then close
  /// with builder.EndVector.
  /// </summary>
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(2, GuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildMessage(FlatBufferBuilder builder, VectorOffset GuildMessageOffset) { builder.AddOffset(3, GuildMessageOffset.Value, 0); }
  public static VectorOffset CreateGuildMessageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildMessageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(4, GuildID, 0); }
  public static void AddApplicantGuildID(FlatBufferBuilder builder, long ApplicantGuildID) { builder.AddLong(5, ApplicantGuildID, 0); }
  public static void AddGuild(FlatBufferBuilder builder, FlatBuffers.Offset<GUILD> GuildOffset) { builder.AddOffset(6, GuildOffset.Value, 0); }
  public static void AddGuildMember(FlatBufferBuilder builder, FlatBuffers.Offset<GUILDMEMBER> GuildMemberOffset) { builder.AddOffset(7, GuildMemberOffset.Value, 0); }
  public static void AddGoldSub(FlatBufferBuilder builder, long GoldSub) { builder.AddLong(8, GoldSub, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, long GoldCur) { builder.AddLong(9, GoldCur, 0); }
  /// <summary>
  /// Must pair with a preceding StartGS_GUILD_CREATE_ACK on the same builder.
  /// </summary>
  public static FlatBuffers.Offset<GS_GUILD_CREATE_ACK> EndGS_GUILD_CREATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_GUILD_CREATE_ACK>(o);
  }
  public static void FinishGS_GUILD_CREATE_ACKBuffer(FlatBufferBuilder builder, FlatBuffers.Offset<GS_GUILD_CREATE_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Request to create a guild, holding only name, nickname and message as byte vectors in slots 0 to
/// 2. Its offsets differ from the reply's: the name is read at 4 here and at 6 in
/// GS_GUILD_CREATE_ACK.
/// </summary>
public sealed class GS_GUILD_CREATE_REQ : Table {
  public GS_GUILD_CREATE_REQ() { }
  public static GS_GUILD_CREATE_REQ GetRootAsGS_GUILD_CREATE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_CREATE_REQ(_bb, new GS_GUILD_CREATE_REQ()); }
  public static GS_GUILD_CREATE_REQ GetRootAsGS_GUILD_CREATE_REQ(ByteBuffer _bb, GS_GUILD_CREATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_CREATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte GetGuildName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildNameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(4); }
  public byte GetGuildNickName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildNickNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(6); }
  public byte GetGuildMessage(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildMessageLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetGuildMessageBytes() { return __vector_as_arraysegment(8); }

  public static FlatBuffers.Offset<GS_GUILD_CREATE_REQ> CreateGS_GUILD_CREATE_REQ(FlatBufferBuilder builder,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset GuildMessageOffset = default(VectorOffset)) {
    builder.StartObject(3);
    // All three fields are 4-byte offsets, so the reverse order here does not affect the layout.
    GS_GUILD_CREATE_REQ.AddGuildMessage(builder, GuildMessageOffset);
    GS_GUILD_CREATE_REQ.AddGuildNickName(builder, GuildNickNameOffset);
    GS_GUILD_CREATE_REQ.AddGuildName(builder, GuildNameOffset);
    return GS_GUILD_CREATE_REQ.EndGS_GUILD_CREATE_REQ(builder);
  }

  public static void StartGS_GUILD_CREATE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// Slot 0, read back by GetGuildName at vtable offset 4.
  /// </summary>
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(0, GuildNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(1, GuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildMessage(FlatBufferBuilder builder, VectorOffset GuildMessageOffset) { builder.AddOffset(2, GuildMessageOffset.Value, 0); }
  public static VectorOffset CreateGuildMessageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildMessageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static FlatBuffers.Offset<GS_GUILD_CREATE_REQ> EndGS_GUILD_CREATE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_GUILD_CREATE_REQ>(o);
  }
  public static void FinishGS_GUILD_CREATE_REQBuffer(FlatBufferBuilder builder, FlatBuffers.Offset<GS_GUILD_CREATE_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Reply to guild deletion: a result code, a vector of 64-bit ids and a vector of ASSET tables.
/// </summary>
public sealed class GS_GUILD_DELETE_ACK : Table {
  public GS_GUILD_DELETE_ACK() { }
  public static GS_GUILD_DELETE_ACK GetRootAsGS_GUILD_DELETE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_DELETE_ACK(_bb, new GS_GUILD_DELETE_ACK()); }
  public static GS_GUILD_DELETE_ACK GetRootAsGS_GUILD_DELETE_ACK(ByteBuffer _bb, GS_GUILD_DELETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_DELETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Elements are 8 bytes wide, so element j starts j*8 bytes into the vector body; for example, j
  /// = 2 reads bytes 16 to 23.
  /// </summary>
  public long GetUIDS(int j) { int o = __offset(6); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int UIDSLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetUIDSBytes() { return __vector_as_arraysegment(6); }
  public ASSET GetAssets(int j) { return GetAssets(new ASSET(), j); }
  /// <summary>
  /// An ASSET vector stores 4-byte relative offsets rather than the tables themselves, so j*4 finds
  /// the entry and __indirect follows it to the table. Returns null when the field is absent.
  /// </summary>
  public ASSET GetAssets(ASSET obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Valid indexes for GetAssets run from 0 to AssetsLength - 1; an absent vector reads as length
  /// 0.
  /// </summary>
  public int AssetsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static FlatBuffers.Offset<GS_GUILD_DELETE_ACK> CreateGS_GUILD_DELETE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset UIDSOffset = default(VectorOffset),
      VectorOffset AssetsOffset = default(VectorOffset)) {
    // Both vector offsets are added before the int; all three are 4 bytes wide.
    builder.StartObject(3);
    GS_GUILD_DELETE_ACK.AddAssets(builder, AssetsOffset);
    GS_GUILD_DELETE_ACK.AddUIDS(builder, UIDSOffset);
    GS_GUILD_DELETE_ACK.AddResult(builder, Result);
    return GS_GUILD_DELETE_ACK.EndGS_GUILD_DELETE_ACK(builder);
  }

  public static void StartGS_GUILD_DELETE_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUIDS(FlatBufferBuilder builder, VectorOffset UIDSOffset) { builder.AddOffset(1, UIDSOffset.Value, 0); }
  /// <summary>
  /// StartVector(8, n, 8) reserves room for n longs aligned to 8 bytes, and the reverse loop keeps
  /// the array's element order.
  /// </summary>
  public static VectorOffset CreateUIDSVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartUIDSVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddAssets(FlatBufferBuilder builder, VectorOffset AssetsOffset) { builder.AddOffset(2, AssetsOffset.Value, 0); }
  /// <summary>
  /// Each ASSET must already be ended in this builder; only its offset is written into the vector,
  /// again in reverse to keep order.
  /// </summary>
  public static VectorOffset CreateAssetsVector(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.ASSET>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartAssetsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static FlatBuffers.Offset<GS_GUILD_DELETE_ACK> EndGS_GUILD_DELETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_GUILD_DELETE_ACK>(o);
  }
  public static void FinishGS_GUILD_DELETE_ACKBuffer(FlatBufferBuilder builder, FlatBuffers.Offset<GS_GUILD_DELETE_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Deletion request carrying a single signed byte, Param, in slot 0.
/// </summary>
public sealed class GS_GUILD_DELETE_REQ : Table {
  public GS_GUILD_DELETE_REQ() { }
  public static GS_GUILD_DELETE_REQ GetRootAsGS_GUILD_DELETE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_DELETE_REQ(_bb, new GS_GUILD_DELETE_REQ()); }
  public static GS_GUILD_DELETE_REQ GetRootAsGS_GUILD_DELETE_REQ(ByteBuffer _bb, GS_GUILD_DELETE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_DELETE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Read as a signed byte in the range -128 to 127; an absent field reads as 0.
  /// </summary>
  public sbyte Param { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static FlatBuffers.Offset<GS_GUILD_DELETE_REQ> CreateGS_GUILD_DELETE_REQ(FlatBufferBuilder builder,
      sbyte Param = 0) {
    builder.StartObject(1);
    GS_GUILD_DELETE_REQ.AddParam(builder, Param);
    return GS_GUILD_DELETE_REQ.EndGS_GUILD_DELETE_REQ(builder);
  }

  public static void StartGS_GUILD_DELETE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A Param of 0 equals the default and is not written, yet readers still see 0.
  /// </summary>
  public static void AddParam(FlatBufferBuilder builder, sbyte Param) { builder.AddSbyte(0, Param, 0); }
  public static FlatBuffers.Offset<GS_GUILD_DELETE_REQ> EndGS_GUILD_DELETE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_GUILD_DELETE_REQ>(o);
  }
  public static void FinishGS_GUILD_DELETE_REQBuffer(FlatBufferBuilder builder, FlatBuffers.Offset<GS_GUILD_DELETE_REQ> offset) { builder.Finish(offset.Value); }
};


}
