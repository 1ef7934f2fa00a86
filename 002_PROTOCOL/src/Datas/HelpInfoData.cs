/*
 * FlatBuffers table for one help entry with eight fields: an int No, a short Priority, an int
 * GroupType and five strings. Reads go through vtable slots and return 0 or null for absent
 * fields. Writes need every string offset created first, then StartObject, the Add calls and End.
 */
namespace Datas
{

using System;
using FlatBuffers;

public sealed class HelpInfoData : Table {
  public HelpInfoData() {}

  public static HelpInfoData GetRootAsHelpInfoData(ByteBuffer _bb) { return GetRootAsHelpInfoData(_bb, new HelpInfoData()); }
  public static HelpInfoData GetRootAsHelpInfoData(ByteBuffer _bb, HelpInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HelpInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 at vtable offset 4; 0 when absent or when written as 0.
  /// </summary>
  public int No { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string DlgName { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDlgNameBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// Slot 2 is a 2-byte field, so it is read with GetShort rather than GetInt.
  /// </summary>
  public short Priority { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public string IconAtlas { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconAtlasBytes() { return __vector_as_arraysegment(10); }
  public string IconName { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconNameBytes() { return __vector_as_arraysegment(12); }
  public string Name { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(14); }
  /// <summary>
  /// Slot 6 at vtable offset 16; null when absent.
  /// </summary>
  public string Desc { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(16); }
  /// <summary>
  /// Slot 7 at vtable offset 4 + 2 * 7 = 18, the last of the eight slots StartObject(8) reserves.
  /// </summary>
  public int GroupType { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// dlgNameOffset, iconAtlasOffset, iconNameOffset, nameOffset and descOffset must already be
  /// built with the builder, because strings cannot be written while the table is open.
  /// </summary>
  public static Offset<HelpInfoData> CreateHelpInfoData(FlatBufferBuilder builder,
      int no = 0,
      StringOffset dlgNameOffset = default(StringOffset),
      short priority = 0,
      StringOffset iconAtlasOffset = default(StringOffset),
      StringOffset iconNameOffset = default(StringOffset),
      StringOffset nameOffset = default(StringOffset),
      StringOffset descOffset = default(StringOffset),
      int groupType = 0) {
    builder.StartObject(8);
    AddGroupType(builder, groupType);
    AddDesc(builder, descOffset);
    AddName(builder, nameOffset);
    AddIconName(builder, iconNameOffset);
    AddIconAtlas(builder, iconAtlasOffset);
    AddDlgName(builder, dlgNameOffset);
    AddNo(builder, no);
    // The 2-byte Priority is added after all the 4-byte values, so the larger fields are placed
    // first and padding stays small.
    AddPriority(builder, priority);
    return EndHelpInfoData(builder);
  }

  public static void StartHelpInfoData(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddNo(FlatBufferBuilder builder, int no) { builder.AddInt(0, no, 0); }
  public static void AddDlgName(FlatBufferBuilder builder, StringOffset dlgNameOffset) { builder.AddOffset(1, dlgNameOffset.Value, 0); }
  /// <summary>
  /// AddShort omits the field when priority equals 0, which reads back the same as an absent field.
  /// </summary>
  public static void AddPriority(FlatBufferBuilder builder, short priority) { builder.AddShort(2, priority, 0); }
  public static void AddIconAtlas(FlatBufferBuilder builder, StringOffset iconAtlasOffset) { builder.AddOffset(3, iconAtlasOffset.Value, 0); }
  public static void AddIconName(FlatBufferBuilder builder, StringOffset iconNameOffset) { builder.AddOffset(4, iconNameOffset.Value, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(5, nameOffset.Value, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(6, descOffset.Value, 0); }
  public static void AddGroupType(FlatBufferBuilder builder, int groupType) { builder.AddInt(7, groupType, 0); }
  public static Offset<HelpInfoData> EndHelpInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HelpInfoData>(o);
  }
};


}
