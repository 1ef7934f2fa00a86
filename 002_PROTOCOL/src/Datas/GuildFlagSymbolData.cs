/*
 * Reads and writes a three-field flatbuffer table holding a 16-bit Kind and the strings Name and
 * SprName. Properties read vtable slots 4, 6 and 8 on each access from the shared buffer. Writers
 * create both strings before calling CreateGuildFlagSymbolData or running the Start/Add/End
 * sequence.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class GuildFlagSymbolData : Table {
  public static GuildFlagSymbolData GetRootAsGuildFlagSymbolData(ByteBuffer _bb) { return GetRootAsGuildFlagSymbolData(_bb, new GuildFlagSymbolData()); }
  public static GuildFlagSymbolData GetRootAsGuildFlagSymbolData(ByteBuffer _bb, GuildFlagSymbolData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildFlagSymbolData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Kind is stored as a 2-byte short, so a missing field and an explicit 0 both read back as 0.
  /// </summary>
  public short Kind { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
  public string SprName { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSprNameBytes() { return __vector_as_arraysegment(8); }

  public static Offset<GuildFlagSymbolData> CreateGuildFlagSymbolData(FlatBufferBuilder builder,
      short kind = 0,
      StringOffset nameOffset = default(StringOffset),
      StringOffset sprNameOffset = default(StringOffset)) {
    // Fields may be added in any order between StartObject and EndObject, because the vtable built
    // by EndObject maps each field id to wherever its value landed.
    builder.StartObject(3);
    GuildFlagSymbolData.AddSprName(builder, sprNameOffset);
    GuildFlagSymbolData.AddName(builder, nameOffset);
    GuildFlagSymbolData.AddKind(builder, kind);
    return GuildFlagSymbolData.EndGuildFlagSymbolData(builder);
  }

  public static void StartGuildFlagSymbolData(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// A kind of 0 matches the default and is not written unless the builder forces defaults; readers
  /// then fall back to 0.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, short kind) { builder.AddShort(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddSprName(FlatBufferBuilder builder, StringOffset sprNameOffset) { builder.AddOffset(2, sprNameOffset.Value, 0); }
  public static Offset<GuildFlagSymbolData> EndGuildFlagSymbolData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildFlagSymbolData>(o);
  }
};


}
