// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// <summary>
/// Six-slot table with scalars in slots 0 to 4 and a reference to a nested ASSET table in slot 5.
/// Scalar getters return 0 and the nested getter returns null when their slot is absent.
/// </summary>
public sealed class GUILD_REQUIRE_ASSET : Table {
  public static GUILD_REQUIRE_ASSET GetRootAsGUILD_REQUIRE_ASSET(ByteBuffer _bb) { return GetRootAsGUILD_REQUIRE_ASSET(_bb, new GUILD_REQUIRE_ASSET()); }
  public static GUILD_REQUIRE_ASSET GetRootAsGUILD_REQUIRE_ASSET(ByteBuffer _bb, GUILD_REQUIRE_ASSET obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_REQUIRE_ASSET __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 1 is read as an unsigned byte, so stored values range from 0 to 255.
  /// </summary>
  public byte Type { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Index { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long FieldObjectID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Allocates a new ASSET wrapper on every read; to avoid that, call GetRequirement with an
  /// existing instance.
  /// </summary>
  public ASSET Requirement { get { return GetRequirement(new ASSET()); } }
  /// <summary>
  /// __indirect follows the relative offset stored in the field to the start of the nested table.
  /// That position, in the same buffer, becomes the wrapper's position.
  /// </summary>
  public ASSET GetRequirement(ASSET obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// The ASSET table must be finished before this call, because a table cannot be started while
  /// another is open. Fields are added by size: the two longs, then the 4-byte offset and the int,
  /// then the short, then the byte.
  /// </summary>
  public static Offset<GUILD_REQUIRE_ASSET> CreateGUILD_REQUIRE_ASSET(FlatBufferBuilder builder,
      long GuildID = 0,
      byte Type = 0,
      int Kind = 0,
      short Index = 0,
      long FieldObjectID = 0,
      Offset<ASSET> RequirementOffset = default(Offset<ASSET>)) {
    builder.StartObject(6);
    GUILD_REQUIRE_ASSET.AddFieldObjectID(builder, FieldObjectID);
    GUILD_REQUIRE_ASSET.AddGuildID(builder, GuildID);
    GUILD_REQUIRE_ASSET.AddRequirement(builder, RequirementOffset);
    GUILD_REQUIRE_ASSET.AddKind(builder, Kind);
    GUILD_REQUIRE_ASSET.AddIndex(builder, Index);
    GUILD_REQUIRE_ASSET.AddType(builder, Type);
    return GUILD_REQUIRE_ASSET.EndGUILD_REQUIRE_ASSET(builder);
  }

  public static void StartGUILD_REQUIRE_ASSET(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddType(FlatBufferBuilder builder, byte Type) { builder.AddByte(1, Type, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(2, Kind, 0); }
  public static void AddIndex(FlatBufferBuilder builder, short Index) { builder.AddShort(3, Index, 0); }
  public static void AddFieldObjectID(FlatBufferBuilder builder, long FieldObjectID) { builder.AddLong(4, FieldObjectID, 0); }
  /// <summary>
  /// An offset of 0, as from default(Offset&lt;ASSET&gt;), equals the default and is not written,
  /// so Requirement then reads back as null.
  /// </summary>
  public static void AddRequirement(FlatBufferBuilder builder, Offset<ASSET> RequirementOffset) { builder.AddOffset(5, RequirementOffset.Value, 0); }
  public static Offset<GUILD_REQUIRE_ASSET> EndGUILD_REQUIRE_ASSET(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_REQUIRE_ASSET>(o);
  }
};


}
