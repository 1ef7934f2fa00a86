/*
 * Holds one guild buff record as a FlatBuffers table of seven scalar fields: a guild ID, Type and
 * Kind codes, a level and three 64-bit time values. Decoding goes through GetRootAsGUILD_BUFF and
 * the read-only properties, which look each field up in the table's vtable on every access.
 * Encoding goes through CreateGUILD_BUFF, or through the Start, Add and End sequence on a
 * FlatBufferBuilder.
 */
namespace PROTOCOL.FLATBUFFERS {

using System;
using FlatBuffers;

/// <summary>
///x_
///[ 길드 버프 ]
///x_]
/// </summary>
public sealed class GUILD_BUFF : Table {
  public static GUILD_BUFF GetRootAsGUILD_BUFF(ByteBuffer _bb) { return GetRootAsGUILD_BUFF(_bb, new GUILD_BUFF()); }
  /// <summary>
  /// Passing in an existing instance lets a caller point one accessor object at new buffers instead
  /// of allocating one per message.
  /// </summary>
  public static GUILD_BUFF GetRootAsGUILD_BUFF(ByteBuffer _bb, GUILD_BUFF obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_BUFF __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each number passed to __offset is 4 plus twice the field's slot: GuildID is slot 0, so 4, and
  /// CoolTime is slot 6, so 4 + 12 = 16. A zero result means the field is absent, and the property
  /// returns 0.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte Type { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte BuffLevel { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long StartTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ExpirationTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CoolTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GUILD_BUFF> CreateGUILD_BUFF(FlatBufferBuilder builder,
      long GuildID = 0,
      byte Type = 0,
      int Kind = 0,
      byte BuffLevel = 0,
      long StartTime = 0,
      long ExpirationTime = 0,
      long CoolTime = 0) {
    // Fields are added largest first (four longs, then the int, then the two bytes) so the builder
    // needs less alignment padding. Readers find each field by its slot number, not by the order
    // of these calls.
    builder.StartObject(7);
    GUILD_BUFF.AddCoolTime(builder, CoolTime);
    GUILD_BUFF.AddExpirationTime(builder, ExpirationTime);
    GUILD_BUFF.AddStartTime(builder, StartTime);
    GUILD_BUFF.AddGuildID(builder, GuildID);
    GUILD_BUFF.AddKind(builder, Kind);
    GUILD_BUFF.AddBuffLevel(builder, BuffLevel);
    GUILD_BUFF.AddType(builder, Type);
    return GUILD_BUFF.EndGUILD_BUFF(builder);
  }

  public static void StartGUILD_BUFF(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddType(FlatBufferBuilder builder, byte Type) { builder.AddByte(1, Type, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(2, Kind, 0); }
  public static void AddBuffLevel(FlatBufferBuilder builder, byte BuffLevel) { builder.AddByte(3, BuffLevel, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(4, StartTime, 0); }
  public static void AddExpirationTime(FlatBufferBuilder builder, long ExpirationTime) { builder.AddLong(5, ExpirationTime, 0); }
  public static void AddCoolTime(FlatBufferBuilder builder, long CoolTime) { builder.AddLong(6, CoolTime, 0); }
  /// <summary>
  /// Closes the table opened by StartGUILD_BUFF, writes its vtable and returns the table's
  /// position. No other table may be started on this builder between the two calls.
  /// </summary>
  public static Offset<GUILD_BUFF> EndGUILD_BUFF(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_BUFF>(o);
  }
};


}
