/*
 * Defines FlatBuffers table wrappers for a set of game-server messages, for both reading them from
 * a received ByteBuffer and building them with a FlatBufferBuilder. To read, a class finds its
 * table in the buffer through GetRootAs or __init, then resolves each field through the table's
 * vtable and falls back to a default when the field's slot is absent. Writing follows the builder
 * protocol: create any nested tables first, then call Start, the Add methods and End to get an
 * Offset, and call Finish when the table is the message root. The Create helpers run that whole
 * sequence in one call.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Notification holding a nested FIELD_ISLE table in slot 0 and two short coordinates, FromCellX
/// and FromCellY, in slots 1 and 2.
/// </summary>
public sealed class GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY : Table {
  /// <summary>
  /// Allocates a new wrapper for each call. __init stores only a reference to the buffer, so the
  /// buffer must stay unchanged while the wrapper is in use.
  /// </summary>
  public static GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(_bb, new GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold an offset relative to that Position, and adding
  /// the two gives the table start. For example, Position 0 with a stored value of 12 puts the
  /// table at byte 12. The caller's obj is reinitialized and returned, so one instance can be
  /// reused across messages.
  /// </summary>
  public static GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(ByteBuffer _bb, GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Binds the wrapper to a table start and a buffer. Every accessor reads relative to bb_pos, so
  /// this must run before any field is read.
  /// </summary>
  public GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new FIELD_ISLE on every access. Call GetIsle with an existing instance to avoid
  /// that in hot loops.
  /// </summary>
  public FIELD_ISLE Isle { get { return GetIsle(new FIELD_ISLE()); } }
  /// <summary>
  /// __offset(4) reads vtable slot 0 and returns 0 when the field was never written, which gives
  /// null. Otherwise __indirect follows the stored relative offset to the nested table.
  /// </summary>
  public FIELD_ISLE GetIsle(FIELD_ISLE obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Vtable offset 6 is slot 1, since the offset is 4 + 2 × slot. An absent field returns 0, so an
  /// explicitly written 0 and an omitted field read the same.
  /// </summary>
  public short FromCellX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short FromCellY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// Nested offsets such as IsleOffset must be finished before this is called, because the builder
  /// cannot build two objects at the same time.
  /// </summary>
  public static Offset<GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY> CreateGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(FlatBufferBuilder builder,
      Offset<FIELD_ISLE> IsleOffset = default(Offset<FIELD_ISLE>),
      short FromCellX = 0,
      short FromCellY = 0) {
    // StartObject(3) reserves three vtable slots, matching the indices 0, 1 and 2 that AddIsle,
    // AddFromCellX and AddFromCellY use.
    builder.StartObject(3);
    GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY.AddIsle(builder, IsleOffset);
    // Fields are added widest first, the 4-byte offset before the shorts, to cut alignment
    // padding. The slot numbers, not this order, decide where the reader finds each value.
    GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY.AddFromCellY(builder, FromCellY);
    GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY.AddFromCellX(builder, FromCellX);
    return GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY.EndGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(builder);
  }

  public static void StartGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// A default Offset has value 0, which equals the default argument, so the field is left out and
  /// GetIsle later returns null.
  /// </summary>
  public static void AddIsle(FlatBufferBuilder builder, Offset<FIELD_ISLE> IsleOffset) { builder.AddOffset(0, IsleOffset.Value, 0); }
  /// <summary>
  /// AddShort leaves the field out when the value equals the default 0, unless the builder forces
  /// defaults.
  /// </summary>
  public static void AddFromCellX(FlatBufferBuilder builder, short FromCellX) { builder.AddShort(1, FromCellX, 0); }
  public static void AddFromCellY(FlatBufferBuilder builder, short FromCellY) { builder.AddShort(2, FromCellY, 0); }
  public static Offset<GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY> EndGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the fields added since StartObject and returns the table's
    // offset in the builder.
    int o = builder.EndObject();
    return new Offset<GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRoot reads back, so call it only for the outermost table
  /// of a message.
  /// </summary>
  public static void FinishGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Notification holding a nested FIELD_MONSTER_HOUSE table in slot 0 and two flags, CreateMonster
/// and Effect, in slots 1 and 2.
/// </summary>
public sealed class GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY : Table {
  public static GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(_bb, new GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY()); }
  public static GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(ByteBuffer _bb, GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public FIELD_MONSTER_HOUSE MonsterHouse { get { return GetMonsterHouse(new FIELD_MONSTER_HOUSE()); } }
  public FIELD_MONSTER_HOUSE GetMonsterHouse(FIELD_MONSTER_HOUSE obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Booleans are stored as one byte. Any nonzero byte reads as true, and an absent slot reads as
  /// false.
  /// </summary>
  public bool CreateMonster { get { int o = __offset(6); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool Effect { get { int o = __offset(8); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY> CreateGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(FlatBufferBuilder builder,
      Offset<FIELD_MONSTER_HOUSE> MonsterHouseOffset = default(Offset<FIELD_MONSTER_HOUSE>),
      bool CreateMonster = false,
      bool Effect = false) {
    builder.StartObject(3);
    GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY.AddMonsterHouse(builder, MonsterHouseOffset);
    // The offset goes first, then the one-byte bools. Effect is added before CreateMonster, which
    // does not affect reading because each value is tied to its own slot.
    GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY.AddEffect(builder, Effect);
    GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY.AddCreateMonster(builder, CreateMonster);
    return GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY.EndGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(builder);
  }

  public static void StartGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddMonsterHouse(FlatBufferBuilder builder, Offset<FIELD_MONSTER_HOUSE> MonsterHouseOffset) { builder.AddOffset(0, MonsterHouseOffset.Value, 0); }
  /// <summary>
  /// A false value equals the default and is not stored, so only true flags take space in the
  /// buffer.
  /// </summary>
  public static void AddCreateMonster(FlatBufferBuilder builder, bool CreateMonster) { builder.AddBool(1, CreateMonster, false); }
  public static void AddEffect(FlatBufferBuilder builder, bool Effect) { builder.AddBool(2, Effect, false); }
  public static Offset<GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY> EndGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY>(o);
  }
  public static void FinishGS_FIELD_WINDOW_MONSTER_BROADCASTING_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_WINDOW_MONSTER_BROADCASTING_NFY> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Notification with a single nested FIELD_RESOURCE table in slot 0. StartObject(1) matches that
/// one slot.
/// </summary>
public sealed class GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY : Table {
  public static GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(_bb, new GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY()); }
  public static GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(ByteBuffer _bb, GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public FIELD_RESOURCE Resource { get { return GetResource(new FIELD_RESOURCE()); } }
  /// <summary>
  /// Returns null when the sender left the resource out, so callers must check the result before
  /// using it.
  /// </summary>
  public FIELD_RESOURCE GetResource(FIELD_RESOURCE obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY> CreateGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(FlatBufferBuilder builder,
      Offset<FIELD_RESOURCE> ResourceOffset = default(Offset<FIELD_RESOURCE>)) {
    builder.StartObject(1);
    GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY.AddResource(builder, ResourceOffset);
    return GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY.EndGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(builder);
  }

  public static void StartGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResource(FlatBufferBuilder builder, Offset<FIELD_RESOURCE> ResourceOffset) { builder.AddOffset(0, ResourceOffset.Value, 0); }
  public static Offset<GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY> EndGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY>(o);
  }
  public static void FinishGS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_WINDOW_RESOURCE_BROADCASTING_NFY> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Reply holding an int Result, an int EmperorKind, short CellX and CellY, and a nested
/// GS_CHALLENGE_GATE_INFO_NFY table, in slots 0 to 4.
/// </summary>
public sealed class GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK : Table {
  public static GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK GetRootAsGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(_bb, new GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK()); }
  public static GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK GetRootAsGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(ByteBuffer _bb, GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Result reads 0 both when the field was written as 0 and when it is absent.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EmperorKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CellX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public GS_CHALLENGE_GATE_INFO_NFY ChallengeGateInfo { get { return GetChallengeGateInfo(new GS_CHALLENGE_GATE_INFO_NFY()); } }
  /// <summary>
  /// Vtable offset 12 is slot 4, matching AddChallengeGateInfo. A null return means no gate info
  /// was included.
  /// </summary>
  public GS_CHALLENGE_GATE_INFO_NFY GetChallengeGateInfo(GS_CHALLENGE_GATE_INFO_NFY obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK> CreateGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int EmperorKind = 0,
      short CellX = 0,
      short CellY = 0,
      Offset<GS_CHALLENGE_GATE_INFO_NFY> ChallengeGateInfoOffset = default(Offset<GS_CHALLENGE_GATE_INFO_NFY>)) {
    // The count 5 must be at least one more than the highest slot index used, which is 4 for
    // AddChallengeGateInfo.
    builder.StartObject(5);
    // The 4-byte values, meaning the gate offset and both ints, are added before the two shorts so
    // the wider values stay aligned with less padding.
    GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK.AddChallengeGateInfo(builder, ChallengeGateInfoOffset);
    GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK.AddEmperorKind(builder, EmperorKind);
    GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK.AddResult(builder, Result);
    GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK.AddCellY(builder, CellY);
    GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK.AddCellX(builder, CellX);
    return GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK.EndGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(builder);
  }

  public static void StartGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddEmperorKind(FlatBufferBuilder builder, int EmperorKind) { builder.AddInt(1, EmperorKind, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(2, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(3, CellY, 0); }
  public static void AddChallengeGateInfo(FlatBufferBuilder builder, Offset<GS_CHALLENGE_GATE_INFO_NFY> ChallengeGateInfoOffset) { builder.AddOffset(4, ChallengeGateInfoOffset.Value, 0); }
  public static Offset<GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK> EndGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK>(o);
  }
  public static void FinishGS_FIELD_WORK_EMPEROR_SUMMON_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_WORK_EMPEROR_SUMMON_SET_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Request carrying a single int EmperorKind in slot 0.
/// </summary>
public sealed class GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ : Table {
  public static GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ GetRootAsGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ(_bb, new GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ()); }
  public static GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ GetRootAsGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ(ByteBuffer _bb, GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int EmperorKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ> CreateGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ(FlatBufferBuilder builder,
      int EmperorKind = 0) {
    builder.StartObject(1);
    GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ.AddEmperorKind(builder, EmperorKind);
    return GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ.EndGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ(builder);
  }

  public static void StartGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Zero is the default, so a request with EmperorKind 0 carries no stored field, and the reader
  /// still gets 0.
  /// </summary>
  public static void AddEmperorKind(FlatBufferBuilder builder, int EmperorKind) { builder.AddInt(0, EmperorKind, 0); }
  public static Offset<GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ> EndGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ>(o);
  }
  public static void FinishGS_FIELD_WORK_EMPEROR_SUMMON_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_WORK_EMPEROR_SUMMON_SET_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Reply with an int Result in slot 0 and short CellX and CellY in slots 1 and 2.
/// </summary>
public sealed class GS_FIND_GUILD_EMPTY_LOCATION_ACK : Table {
  public static GS_FIND_GUILD_EMPTY_LOCATION_ACK GetRootAsGS_FIND_GUILD_EMPTY_LOCATION_ACK(ByteBuffer _bb) { return GetRootAsGS_FIND_GUILD_EMPTY_LOCATION_ACK(_bb, new GS_FIND_GUILD_EMPTY_LOCATION_ACK()); }
  public static GS_FIND_GUILD_EMPTY_LOCATION_ACK GetRootAsGS_FIND_GUILD_EMPTY_LOCATION_ACK(ByteBuffer _bb, GS_FIND_GUILD_EMPTY_LOCATION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIND_GUILD_EMPTY_LOCATION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CellX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// The parameters Cell_X and Cell_Y feed AddCellX and AddCellY. Named arguments must use these
  /// spellings, not CellX and CellY.
  /// </summary>
  public static Offset<GS_FIND_GUILD_EMPTY_LOCATION_ACK> CreateGS_FIND_GUILD_EMPTY_LOCATION_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short Cell_X = 0,
      short Cell_Y = 0) {
    builder.StartObject(3);
    // The int Result is added first so the 4-byte value is aligned before the two 2-byte shorts
    // follow.
    GS_FIND_GUILD_EMPTY_LOCATION_ACK.AddResult(builder, Result);
    GS_FIND_GUILD_EMPTY_LOCATION_ACK.AddCellY(builder, Cell_Y);
    GS_FIND_GUILD_EMPTY_LOCATION_ACK.AddCellX(builder, Cell_X);
    return GS_FIND_GUILD_EMPTY_LOCATION_ACK.EndGS_FIND_GUILD_EMPTY_LOCATION_ACK(builder);
  }

  public static void StartGS_FIND_GUILD_EMPTY_LOCATION_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(1, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(2, CellY, 0); }
  public static Offset<GS_FIND_GUILD_EMPTY_LOCATION_ACK> EndGS_FIND_GUILD_EMPTY_LOCATION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIND_GUILD_EMPTY_LOCATION_ACK>(o);
  }
  public static void FinishGS_FIND_GUILD_EMPTY_LOCATION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIND_GUILD_EMPTY_LOCATION_ACK> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Request carrying a long GuildID in slot 0.
/// </summary>
public sealed class GS_FIND_GUILD_EMPTY_LOCATION_REQ : Table {
  public static GS_FIND_GUILD_EMPTY_LOCATION_REQ GetRootAsGS_FIND_GUILD_EMPTY_LOCATION_REQ(ByteBuffer _bb) { return GetRootAsGS_FIND_GUILD_EMPTY_LOCATION_REQ(_bb, new GS_FIND_GUILD_EMPTY_LOCATION_REQ()); }
  public static GS_FIND_GUILD_EMPTY_LOCATION_REQ GetRootAsGS_FIND_GUILD_EMPTY_LOCATION_REQ(ByteBuffer _bb, GS_FIND_GUILD_EMPTY_LOCATION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIND_GUILD_EMPTY_LOCATION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// GetLong reads eight bytes at the field position, and an absent field reads 0L.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }

  public static Offset<GS_FIND_GUILD_EMPTY_LOCATION_REQ> CreateGS_FIND_GUILD_EMPTY_LOCATION_REQ(FlatBufferBuilder builder,
      long GuildID = 0L) {
    builder.StartObject(1);
    GS_FIND_GUILD_EMPTY_LOCATION_REQ.AddGuildID(builder, GuildID);
    return GS_FIND_GUILD_EMPTY_LOCATION_REQ.EndGS_FIND_GUILD_EMPTY_LOCATION_REQ(builder);
  }

  public static void StartGS_FIND_GUILD_EMPTY_LOCATION_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// AddLong aligns to eight bytes before writing. A GuildID of 0 equals the default and is
  /// skipped.
  /// </summary>
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0L); }
  public static Offset<GS_FIND_GUILD_EMPTY_LOCATION_REQ> EndGS_FIND_GUILD_EMPTY_LOCATION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIND_GUILD_EMPTY_LOCATION_REQ>(o);
  }
  public static void FinishGS_FIND_GUILD_EMPTY_LOCATION_REQBuffer(FlatBufferBuilder builder, Offset<GS_FIND_GUILD_EMPTY_LOCATION_REQ> offset) { builder.Finish(offset.Value); }
};


/// <summary>
/// Table with two long identifiers, RallyID and ShipGroupID, in slots 0 and 1 and four short
/// coordinates, StartX, StartY, TargetX and TargetY, in slots 2 to 5.
/// </summary>
public sealed class FLEET_SUPPORT_INFO : Table {
  public static FLEET_SUPPORT_INFO GetRootAsFLEET_SUPPORT_INFO(ByteBuffer _bb) { return GetRootAsFLEET_SUPPORT_INFO(_bb, new FLEET_SUPPORT_INFO()); }
  public static FLEET_SUPPORT_INFO GetRootAsFLEET_SUPPORT_INFO(ByteBuffer _bb, FLEET_SUPPORT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FLEET_SUPPORT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long RallyID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public long ShipGroupID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Slot offsets run 4, 6, 8 and so on, so StartX at offset 8 is slot 2 and TargetY at offset 14
  /// is slot 5.
  /// </summary>
  public short StartX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short TargetX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short TargetY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<FLEET_SUPPORT_INFO> CreateFLEET_SUPPORT_INFO(FlatBufferBuilder builder,
      long RallyID = 0L,
      long ShipGroupID = 0L,
      short StartX = 0,
      short StartY = 0,
      short TargetX = 0,
      short TargetY = 0) {
    builder.StartObject(6);
    // The two 8-byte longs are added first and the four shorts after them, so each short falls on
    // a 2-byte boundary without extra padding.
    FLEET_SUPPORT_INFO.AddShipGroupID(builder, ShipGroupID);
    FLEET_SUPPORT_INFO.AddRallyID(builder, RallyID);
    FLEET_SUPPORT_INFO.AddTargetY(builder, TargetY);
    FLEET_SUPPORT_INFO.AddTargetX(builder, TargetX);
    FLEET_SUPPORT_INFO.AddStartY(builder, StartY);
    FLEET_SUPPORT_INFO.AddStartX(builder, StartX);
    return FLEET_SUPPORT_INFO.EndFLEET_SUPPORT_INFO(builder);
  }

  /// <summary>
  /// The count 6 matches slots 0 through 5 used by the Add methods below.
  /// </summary>
  public static void StartFLEET_SUPPORT_INFO(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(0, RallyID, 0L); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(1, ShipGroupID, 0L); }
  public static void AddStartX(FlatBufferBuilder builder, short StartX) { builder.AddShort(2, StartX, 0); }
  public static void AddStartY(FlatBufferBuilder builder, short StartY) { builder.AddShort(3, StartY, 0); }
  public static void AddTargetX(FlatBufferBuilder builder, short TargetX) { builder.AddShort(4, TargetX, 0); }
  public static void AddTargetY(FlatBufferBuilder builder, short TargetY) { builder.AddShort(5, TargetY, 0); }
  /// <summary>
  /// The returned offset can be stored as a field in another table or passed to builder.Finish as a
  /// root.
  /// </summary>
  public static Offset<FLEET_SUPPORT_INFO> EndFLEET_SUPPORT_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FLEET_SUPPORT_INFO>(o);
  }
};


}
