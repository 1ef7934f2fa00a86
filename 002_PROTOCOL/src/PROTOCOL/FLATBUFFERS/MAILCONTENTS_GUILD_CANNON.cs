// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view and builder for one mail record holding battle, cell position, guild and
/// unit-count fields; getters read straight from the buffer through bb and bb_pos.
/// </summary>
public sealed class MAILCONTENTS_GUILD_CANNON : Table {
  public static MAILCONTENTS_GUILD_CANNON GetRootAsMAILCONTENTS_GUILD_CANNON(ByteBuffer _bb) { return GetRootAsMAILCONTENTS_GUILD_CANNON(_bb, new MAILCONTENTS_GUILD_CANNON()); }
  /// <summary>
  /// Adds the 32-bit root offset stored at Position to Position; the buffer must have been finished
  /// with this table as root.
  /// </summary>
  public static MAILCONTENTS_GUILD_CANNON GetRootAsMAILCONTENTS_GUILD_CANNON(ByteBuffer _bb, MAILCONTENTS_GUILD_CANNON obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAILCONTENTS_GUILD_CANNON __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field index 0; when __offset finds no entry the getter returns 0.
  /// </summary>
  public long BattleID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int BuildKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CellX { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 10 is 4 + 2*3, matching field index 3 in AddCellY.
  /// </summary>
  public int CellY { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildNickNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// No bounds check: j must stay below GuildNickNameLength.
  /// </summary>
  public byte GetGuildNickName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Segment over the shared buffer without copying, or null when the nickname was never written.
  /// </summary>
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(12); }
  public long GuildID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int InjuredUnitCount { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A bool takes one byte: any non-zero byte reads as true, and a missing field reads as false.
  /// </summary>
  public bool IsRead { get { int o = __offset(18); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int LostBattlePower { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long MailID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long SendTime { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SurvivedUnitCount { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TotalUnitCount { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The nickname vector has to be created on this builder before this call, because it can't be
  /// started while the object is open.
  /// </summary>
  public static Offset<MAILCONTENTS_GUILD_CANNON> CreateMAILCONTENTS_GUILD_CANNON(FlatBufferBuilder builder,
      long BattleID = 0,
      int BuildKind = 0,
      int CellX = 0,
      int CellY = 0,
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      long GuildID = 0,
      int InjuredUnitCount = 0,
      bool IsRead = false,
      int LostBattlePower = 0,
      long MailID = 0,
      long SendTime = 0,
      int SurvivedUnitCount = 0,
      int TotalUnitCount = 0) {
    // 13 slots cover field indexes 0 to 12; every Add below must use an index in that range.
    builder.StartObject(13);
    // The four longs go first, then the ints and the nickname offset, then the one-byte IsRead
    // last, so alignment padding stays small; the field indexes are unaffected.
    MAILCONTENTS_GUILD_CANNON.AddSendTime(builder, SendTime);
    MAILCONTENTS_GUILD_CANNON.AddMailID(builder, MailID);
    MAILCONTENTS_GUILD_CANNON.AddGuildID(builder, GuildID);
    MAILCONTENTS_GUILD_CANNON.AddBattleID(builder, BattleID);
    MAILCONTENTS_GUILD_CANNON.AddTotalUnitCount(builder, TotalUnitCount);
    MAILCONTENTS_GUILD_CANNON.AddSurvivedUnitCount(builder, SurvivedUnitCount);
    MAILCONTENTS_GUILD_CANNON.AddLostBattlePower(builder, LostBattlePower);
    MAILCONTENTS_GUILD_CANNON.AddInjuredUnitCount(builder, InjuredUnitCount);
    MAILCONTENTS_GUILD_CANNON.AddGuildNickName(builder, GuildNickNameOffset);
    MAILCONTENTS_GUILD_CANNON.AddCellY(builder, CellY);
    MAILCONTENTS_GUILD_CANNON.AddCellX(builder, CellX);
    MAILCONTENTS_GUILD_CANNON.AddBuildKind(builder, BuildKind);
    MAILCONTENTS_GUILD_CANNON.AddIsRead(builder, IsRead);
    // Closes the object; its offset can be stored in a parent table or used to finish the buffer.
    return MAILCONTENTS_GUILD_CANNON.EndMAILCONTENTS_GUILD_CANNON(builder);
  }

  /// <summary>
  /// Step-by-step form: Start, then any Add methods in any order, then
  /// EndMAILCONTENTS_GUILD_CANNON.
  /// </summary>
  public static void StartMAILCONTENTS_GUILD_CANNON(FlatBufferBuilder builder) { builder.StartObject(13); }
  public static void AddBattleID(FlatBufferBuilder builder, long BattleID) { builder.AddLong(0, BattleID, 0); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(1, BuildKind, 0); }
  public static void AddCellX(FlatBufferBuilder builder, int CellX) { builder.AddInt(2, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, int CellY) { builder.AddInt(3, CellY, 0); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(4, GuildNickNameOffset.Value, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(5, GuildID, 0); }
  public static void AddInjuredUnitCount(FlatBufferBuilder builder, int InjuredUnitCount) { builder.AddInt(6, InjuredUnitCount, 0); }
  /// <summary>
  /// With default false, a false IsRead is not written unless the builder forces defaults, and it
  /// still reads back false through the missing-field path.
  /// </summary>
  public static void AddIsRead(FlatBufferBuilder builder, bool IsRead) { builder.AddBool(7, IsRead, false); }
  public static void AddLostBattlePower(FlatBufferBuilder builder, int LostBattlePower) { builder.AddInt(8, LostBattlePower, 0); }
  public static void AddMailID(FlatBufferBuilder builder, long MailID) { builder.AddLong(9, MailID, 0); }
  public static void AddSendTime(FlatBufferBuilder builder, long SendTime) { builder.AddLong(10, SendTime, 0); }
  public static void AddSurvivedUnitCount(FlatBufferBuilder builder, int SurvivedUnitCount) { builder.AddInt(11, SurvivedUnitCount, 0); }
  public static void AddTotalUnitCount(FlatBufferBuilder builder, int TotalUnitCount) { builder.AddInt(12, TotalUnitCount, 0); }
  /// <summary>
  /// Bytes are added last to first because the builder grows toward the front of its buffer; an
  /// empty array gives a zero-length vector rather than an absent field.
  /// </summary>
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this, add exactly numElems bytes in reverse order and call EndVector.
  /// </summary>
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Writes the vtable for the fields that were added and returns the table's offset.
  /// </summary>
  public static Offset<MAILCONTENTS_GUILD_CANNON> EndMAILCONTENTS_GUILD_CANNON(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAILCONTENTS_GUILD_CANNON>(o);
  }
};


}
