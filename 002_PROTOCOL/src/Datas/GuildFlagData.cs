/*
 * Reads and writes one flatbuffer table with five fields: an int Kind and the strings Name,
 * SprName, Instruction and BgColor. Readers reach a table either through GetRootAsGuildFlagData or
 * through an entry of a GuildFlagDatas vector. Each property looks up its vtable slot on every
 * call and returns 0 or null when the field was never written. Writers must create the string
 * offsets first, because the builder can't build strings while a table is open. They then call
 * CreateGuildFlagData, or StartGuildFlagData, the Add methods and EndGuildFlagData in that order.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class GuildFlagData : Table {
  public static GuildFlagData GetRootAsGuildFlagData(ByteBuffer _bb) { return GetRootAsGuildFlagData(_bb, new GuildFlagData()); }
  /// <summary>
  /// The buffer's current position holds a 32-bit offset to the root table, and adding the position
  /// back gives the table's absolute start, which __init stores as bb_pos.
  /// </summary>
  public static GuildFlagData GetRootAsGuildFlagData(ByteBuffer _bb, GuildFlagData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildFlagData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field id 0, since slot = 4 + 2 × id, so Name is 6 and BgColor is 12; __offset
  /// returns 0 when the vtable has no entry for the slot.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Returns the raw UTF-8 bytes as a segment over the buffer without decoding them, or null when
  /// Name is absent.
  /// </summary>
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
  public string SprName { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSprNameBytes() { return __vector_as_arraysegment(8); }
  public string Instruction { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(10); }
  public string BgColor { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetBgColorBytes() { return __vector_as_arraysegment(12); }

  public static Offset<GuildFlagData> CreateGuildFlagData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      StringOffset sprNameOffset = default(StringOffset),
      StringOffset instructionOffset = default(StringOffset),
      StringOffset bgColorOffset = default(StringOffset)) {
    builder.StartObject(5);
    GuildFlagData.AddBgColor(builder, bgColorOffset);
    GuildFlagData.AddInstruction(builder, instructionOffset);
    GuildFlagData.AddSprName(builder, sprNameOffset);
    GuildFlagData.AddName(builder, nameOffset);
    GuildFlagData.AddKind(builder, kind);
    return GuildFlagData.EndGuildFlagData(builder);
  }

  public static void StartGuildFlagData(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// With a default of 0 the builder skips writing a kind of 0 unless it forces defaults, and
  /// readers fall back to 0 anyway.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddSprName(FlatBufferBuilder builder, StringOffset sprNameOffset) { builder.AddOffset(2, sprNameOffset.Value, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(3, instructionOffset.Value, 0); }
  public static void AddBgColor(FlatBufferBuilder builder, StringOffset bgColorOffset) { builder.AddOffset(4, bgColorOffset.Value, 0); }
  public static Offset<GuildFlagData> EndGuildFlagData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildFlagData>(o);
  }
};


}
