namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CraftEquipmentAppearanceInfoData : Table {
  public static CraftEquipmentAppearanceInfoData GetRootAsCraftEquipmentAppearanceInfoData(ByteBuffer _bb) { return GetRootAsCraftEquipmentAppearanceInfoData(_bb, new CraftEquipmentAppearanceInfoData()); }
  public static CraftEquipmentAppearanceInfoData GetRootAsCraftEquipmentAppearanceInfoData(ByteBuffer _bb, CraftEquipmentAppearanceInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CraftEquipmentAppearanceInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short Kind { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte EquipmentSlot { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int Group { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Icon { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(10); }
#endif
  public string Name { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(12); }
#endif
  public string IconAtlas { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconAtlasBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetIconAtlasBytes() { return __vector_as_arraysegment(14); }
#endif
  public string EquipmentDesc { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetEquipmentDescBytes() { return __vector_as_span(16); }
#else
  public ArraySegment<byte>? GetEquipmentDescBytes() { return __vector_as_arraysegment(16); }
#endif

  public static Offset<CraftEquipmentAppearanceInfoData> CreateCraftEquipmentAppearanceInfoData(FlatBufferBuilder builder,
      short kind = 0,
      byte equipmentSlot = 0,
      int group = 0,
      StringOffset iconOffset = default(StringOffset),
      StringOffset nameOffset = default(StringOffset),
      StringOffset iconAtlasOffset = default(StringOffset),
      StringOffset equipmentDescOffset = default(StringOffset)) {
    builder.StartObject(7);
    CraftEquipmentAppearanceInfoData.AddEquipmentDesc(builder, equipmentDescOffset);
    CraftEquipmentAppearanceInfoData.AddIconAtlas(builder, iconAtlasOffset);
    CraftEquipmentAppearanceInfoData.AddName(builder, nameOffset);
    CraftEquipmentAppearanceInfoData.AddIcon(builder, iconOffset);
    CraftEquipmentAppearanceInfoData.AddGroup(builder, group);
    CraftEquipmentAppearanceInfoData.AddKind(builder, kind);
    CraftEquipmentAppearanceInfoData.AddEquipmentSlot(builder, equipmentSlot);
    return CraftEquipmentAppearanceInfoData.EndCraftEquipmentAppearanceInfoData(builder);
  }

  public static void StartCraftEquipmentAppearanceInfoData(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddKind(FlatBufferBuilder builder, short kind) { builder.AddShort(0, kind, 0); }
  public static void AddEquipmentSlot(FlatBufferBuilder builder, byte equipmentSlot) { builder.AddByte(1, equipmentSlot, 0); }
  public static void AddGroup(FlatBufferBuilder builder, int group) { builder.AddInt(2, group, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(3, iconOffset.Value, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(4, nameOffset.Value, 0); }
  public static void AddIconAtlas(FlatBufferBuilder builder, StringOffset iconAtlasOffset) { builder.AddOffset(5, iconAtlasOffset.Value, 0); }
  public static void AddEquipmentDesc(FlatBufferBuilder builder, StringOffset equipmentDescOffset) { builder.AddOffset(6, equipmentDescOffset.Value, 0); }
  public static Offset<CraftEquipmentAppearanceInfoData> EndCraftEquipmentAppearanceInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CraftEquipmentAppearanceInfoData>(o);
  }
};


}
