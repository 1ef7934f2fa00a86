namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CraftEquipmentMaterialInfoData : Table {
  public CraftEquipmentMaterialInfoData() {}
  public static CraftEquipmentMaterialInfoData GetRootAsCraftEquipmentMaterialInfoData(ByteBuffer _bb) { return GetRootAsCraftEquipmentMaterialInfoData(_bb, new CraftEquipmentMaterialInfoData()); }
  public static CraftEquipmentMaterialInfoData GetRootAsCraftEquipmentMaterialInfoData(ByteBuffer _bb, CraftEquipmentMaterialInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CraftEquipmentMaterialInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte EquipmentSlot { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public short AppearanceKind { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int GetUidSlot(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int UidSlotLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetUidSlotBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetUidSlotBytes() { return __vector_as_arraysegment(10); }
#endif
  public string BuffDesc { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetBuffDescBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetBuffDescBytes() { return __vector_as_arraysegment(12); }
#endif
  public string DropMonsterInfo { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDropMonsterInfoBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetDropMonsterInfoBytes() { return __vector_as_arraysegment(14); }
#endif
  public int NextCombineItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<CraftEquipmentMaterialInfoData> CreateCraftEquipmentMaterialInfoData(FlatBufferBuilder builder,
      int kind = 0,
      byte equipmentSlot = 0,
      short appearanceKind = 0,
      VectorOffset uidSlotOffset = default(VectorOffset),
      StringOffset buffDescOffset = default(StringOffset),
      StringOffset dropMonsterInfoOffset = default(StringOffset),
      int nextCombineItemKind = 0) {
    builder.StartObject(7);
    CraftEquipmentMaterialInfoData.AddNextCombineItemKind(builder, nextCombineItemKind);
    CraftEquipmentMaterialInfoData.AddDropMonsterInfo(builder, dropMonsterInfoOffset);
    CraftEquipmentMaterialInfoData.AddBuffDesc(builder, buffDescOffset);
    CraftEquipmentMaterialInfoData.AddUidSlot(builder, uidSlotOffset);
    CraftEquipmentMaterialInfoData.AddKind(builder, kind);
    CraftEquipmentMaterialInfoData.AddAppearanceKind(builder, appearanceKind);
    CraftEquipmentMaterialInfoData.AddEquipmentSlot(builder, equipmentSlot);
    return CraftEquipmentMaterialInfoData.EndCraftEquipmentMaterialInfoData(builder);
  }

  public static void StartCraftEquipmentMaterialInfoData(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddEquipmentSlot(FlatBufferBuilder builder, byte equipmentSlot) { builder.AddByte(1, equipmentSlot, 0); }
  public static void AddAppearanceKind(FlatBufferBuilder builder, short appearanceKind) { builder.AddShort(2, appearanceKind, 0); }
  public static void AddUidSlot(FlatBufferBuilder builder, VectorOffset uidSlotOffset) { builder.AddOffset(3, uidSlotOffset.Value, 0); }
  public static VectorOffset CreateUidSlotVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartUidSlotVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBuffDesc(FlatBufferBuilder builder, StringOffset buffDescOffset) { builder.AddOffset(4, buffDescOffset.Value, 0); }
  public static void AddDropMonsterInfo(FlatBufferBuilder builder, StringOffset dropMonsterInfoOffset) { builder.AddOffset(5, dropMonsterInfoOffset.Value, 0); }
  public static void AddNextCombineItemKind(FlatBufferBuilder builder, int nextCombineItemKind) { builder.AddInt(6, nextCombineItemKind, 0); }
  public static Offset<CraftEquipmentMaterialInfoData> EndCraftEquipmentMaterialInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CraftEquipmentMaterialInfoData>(o);
  }
}


}
