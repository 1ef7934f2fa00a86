/*
 * Reads and writes a flatbuffer table holding an int Kind and the strings Icon and Name, in vtable
 * slots 4, 6 and 8. __init binds an instance to a position in a shared ByteBuffer, and the
 * instance decodes each field on access. A reused object therefore reflects whichever entry it was
 * last bound to. Building needs the Icon and Name string offsets created before the table starts.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class GuildNationalFlagInfoData : Table {
  public static GuildNationalFlagInfoData GetRootAsGuildNationalFlagInfoData(ByteBuffer _bb) { return GetRootAsGuildNationalFlagInfoData(_bb, new GuildNationalFlagInfoData()); }
  public static GuildNationalFlagInfoData GetRootAsGuildNationalFlagInfoData(ByteBuffer _bb, GuildNationalFlagInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Rebinding instead of constructing lets a caller reuse one wrapper across many vector entries.
  /// </summary>
  public GuildNationalFlagInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Icon { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(6); }
  public string Name { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(8); }

  /// <summary>
  /// A default StringOffset has the value 0, which AddOffset treats as the default and skips, so
  /// omitted strings read back as null.
  /// </summary>
  public static Offset<GuildNationalFlagInfoData> CreateGuildNationalFlagInfoData(FlatBufferBuilder builder,
      int Kind = 0,
      StringOffset IconOffset = default(StringOffset),
      StringOffset NameOffset = default(StringOffset)) {
    builder.StartObject(3);
    GuildNationalFlagInfoData.AddName(builder, NameOffset);
    GuildNationalFlagInfoData.AddIcon(builder, IconOffset);
    GuildNationalFlagInfoData.AddKind(builder, Kind);
    return GuildNationalFlagInfoData.EndGuildNationalFlagInfoData(builder);
  }

  public static void StartGuildNationalFlagInfoData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset IconOffset) { builder.AddOffset(1, IconOffset.Value, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset NameOffset) { builder.AddOffset(2, NameOffset.Value, 0); }
  public static Offset<GuildNationalFlagInfoData> EndGuildNationalFlagInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildNationalFlagInfoData>(o);
  }
};


}
