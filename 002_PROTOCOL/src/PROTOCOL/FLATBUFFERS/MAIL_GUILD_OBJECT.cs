// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read-only view over a 16-slot table that mixes 8-byte longs, 4-byte ints, one byte vector and
/// one bool. Each getter resolves its field through the vtable at call time and returns 0 or false
/// when the field is missing.
/// </summary>
public sealed class MAIL_GUILD_OBJECT : Table {
  public static MAIL_GUILD_OBJECT GetRootAsMAIL_GUILD_OBJECT(ByteBuffer _bb) { return GetRootAsMAIL_GUILD_OBJECT(_bb, new MAIL_GUILD_OBJECT()); }
  /// <summary>
  /// Reads the 4-byte root offset at the buffer's Position and adds Position to find the table.
  /// This is valid only when the buffer was finished with a MAIL_GUILD_OBJECT as root.
  /// </summary>
  public static MAIL_GUILD_OBJECT GetRootAsMAIL_GUILD_OBJECT(ByteBuffer _bb, MAIL_GUILD_OBJECT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_GUILD_OBJECT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// BattleID is index 0 (vtable entry 4) and is read as an 8-byte long. Fields with higher indices
  /// follow at 2-byte steps.
  /// </summary>
  public long BattleID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int BuildKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CellX { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CellY { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurrentDurability { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// GuildNickName is a plain byte vector, not a FlatBuffers string, so it carries no terminator
  /// and this count is in bytes. Turning the bytes into text is left to the caller.
  /// </summary>
  public int GuildNickNameLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 1 byte wide, so byte j is at start + j. j must stay below GuildNickNameLength,
  /// since no range check is made.
  /// </summary>
  public byte GetGuildNickName(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the nickname bytes in place without copying, or null when the vector is absent.
  /// </summary>
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(14); }
  public long GuildID { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int InjuredUnitCount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Stored as a single byte; any nonzero value reads as true, and a missing field reads as false.
  /// </summary>
  public bool IsDestroy { get { int o = __offset(20); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int LostBattlePower { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LostDurability { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long MailID { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int MaxDurability { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// SendTime is index 13, so its entry is at 4 + 2 × 13 = 30, and it is read as an 8-byte long.
  /// </summary>
  public long SendTime { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SurvivedUnitCount { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// TotalUnitCount is the last index, 15, at entry 34.
  /// </summary>
  public int TotalUnitCount { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Builds the table in one call. The nickname vector must be created first with
  /// CreateGuildNickNameVector, because no vector may be started while the object is open. Zero or
  /// false arguments are left out and read back as defaults.
  /// </summary>
  public static Offset<MAIL_GUILD_OBJECT> CreateMAIL_GUILD_OBJECT(FlatBufferBuilder builder,
      long BattleID = 0,
      int BuildKind = 0,
      int CellX = 0,
      int CellY = 0,
      int CurrentDurability = 0,
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      long GuildID = 0,
      int InjuredUnitCount = 0,
      bool IsDestroy = false,
      int LostBattlePower = 0,
      int LostDurability = 0,
      long MailID = 0,
      int MaxDurability = 0,
      long SendTime = 0,
      int SurvivedUnitCount = 0,
      int TotalUnitCount = 0) {
    // 16 slots, indices 0 to 15.
    builder.StartObject(16);
    // Values are added largest first: the four 8-byte longs, then the 4-byte ints and the nickname
    // offset, then the 1-byte bool. Each value then meets its alignment with the least padding,
    // and the index passed to each Add method keeps every value in its own slot whatever the
    // order.
    MAIL_GUILD_OBJECT.AddSendTime(builder, SendTime);
    MAIL_GUILD_OBJECT.AddMailID(builder, MailID);
    MAIL_GUILD_OBJECT.AddGuildID(builder, GuildID);
    MAIL_GUILD_OBJECT.AddBattleID(builder, BattleID);
    MAIL_GUILD_OBJECT.AddTotalUnitCount(builder, TotalUnitCount);
    MAIL_GUILD_OBJECT.AddSurvivedUnitCount(builder, SurvivedUnitCount);
    MAIL_GUILD_OBJECT.AddMaxDurability(builder, MaxDurability);
    MAIL_GUILD_OBJECT.AddLostDurability(builder, LostDurability);
    MAIL_GUILD_OBJECT.AddLostBattlePower(builder, LostBattlePower);
    MAIL_GUILD_OBJECT.AddInjuredUnitCount(builder, InjuredUnitCount);
    MAIL_GUILD_OBJECT.AddGuildNickName(builder, GuildNickNameOffset);
    MAIL_GUILD_OBJECT.AddCurrentDurability(builder, CurrentDurability);
    MAIL_GUILD_OBJECT.AddCellY(builder, CellY);
    MAIL_GUILD_OBJECT.AddCellX(builder, CellX);
    MAIL_GUILD_OBJECT.AddBuildKind(builder, BuildKind);
    // The bool is the smallest field, so it goes last.
    MAIL_GUILD_OBJECT.AddIsDestroy(builder, IsDestroy);
    return MAIL_GUILD_OBJECT.EndMAIL_GUILD_OBJECT(builder);
  }

  /// <summary>
  /// For building field by field: call this, then Add methods, then EndMAIL_GUILD_OBJECT, with the
  /// nickname vector built beforehand.
  /// </summary>
  public static void StartMAIL_GUILD_OBJECT(FlatBufferBuilder builder) { builder.StartObject(16); }
  public static void AddBattleID(FlatBufferBuilder builder, long BattleID) { builder.AddLong(0, BattleID, 0); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(1, BuildKind, 0); }
  public static void AddCellX(FlatBufferBuilder builder, int CellX) { builder.AddInt(2, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, int CellY) { builder.AddInt(3, CellY, 0); }
  public static void AddCurrentDurability(FlatBufferBuilder builder, int CurrentDurability) { builder.AddInt(4, CurrentDurability, 0); }
  /// <summary>
  /// A default VectorOffset (Value 0) is skipped, so the nickname field stays absent.
  /// </summary>
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(5, GuildNickNameOffset.Value, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(6, GuildID, 0); }
  public static void AddInjuredUnitCount(FlatBufferBuilder builder, int InjuredUnitCount) { builder.AddInt(7, InjuredUnitCount, 0); }
  /// <summary>
  /// With default false, a false value is not written unless the builder forces defaults, and reads
  /// back as false either way.
  /// </summary>
  public static void AddIsDestroy(FlatBufferBuilder builder, bool IsDestroy) { builder.AddBool(8, IsDestroy, false); }
  public static void AddLostBattlePower(FlatBufferBuilder builder, int LostBattlePower) { builder.AddInt(9, LostBattlePower, 0); }
  public static void AddLostDurability(FlatBufferBuilder builder, int LostDurability) { builder.AddInt(10, LostDurability, 0); }
  public static void AddMailID(FlatBufferBuilder builder, long MailID) { builder.AddLong(11, MailID, 0); }
  public static void AddMaxDurability(FlatBufferBuilder builder, int MaxDurability) { builder.AddInt(12, MaxDurability, 0); }
  public static void AddSendTime(FlatBufferBuilder builder, long SendTime) { builder.AddLong(13, SendTime, 0); }
  public static void AddSurvivedUnitCount(FlatBufferBuilder builder, int SurvivedUnitCount) { builder.AddInt(14, SurvivedUnitCount, 0); }
  public static void AddTotalUnitCount(FlatBufferBuilder builder, int TotalUnitCount) { builder.AddInt(15, TotalUnitCount, 0); }
  /// <summary>
  /// Bytes are pushed last-first because the builder writes backwards, so data[0] becomes byte 0.
  /// An element size and alignment of 1 means no padding between bytes.
  /// </summary>
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Follow with numElems builder.AddByte calls in reverse order, then builder.EndVector.
  /// </summary>
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Closes the object and returns its offset for a parent table, a vector, or builder.Finish.
  /// </summary>
  public static Offset<MAIL_GUILD_OBJECT> EndMAIL_GUILD_OBJECT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_GUILD_OBJECT>(o);
  }
};


}
