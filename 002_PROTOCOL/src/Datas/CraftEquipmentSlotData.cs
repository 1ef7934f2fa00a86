namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CraftEquipmentSlotData : Table {
  public CraftEquipmentSlotData() {}
  public static CraftEquipmentSlotData GetRootAsCraftEquipmentSlotData(ByteBuffer _bb) { return GetRootAsCraftEquipmentSlotData(_bb, new CraftEquipmentSlotData()); }
  public static CraftEquipmentSlotData GetRootAsCraftEquipmentSlotData(ByteBuffer _bb, CraftEquipmentSlotData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CraftEquipmentSlotData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetParts(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int PartsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPartsBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetPartsBytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<CraftEquipmentSlotData> CreateCraftEquipmentSlotData(FlatBufferBuilder builder,
      int index = 0,
      VectorOffset partsOffset = default(VectorOffset)) {
    builder.StartObject(2);
    CraftEquipmentSlotData.AddParts(builder, partsOffset);
    CraftEquipmentSlotData.AddIndex(builder, index);
    return CraftEquipmentSlotData.EndCraftEquipmentSlotData(builder);
  }

  public static void StartCraftEquipmentSlotData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(0, index, 0); }
  public static void AddParts(FlatBufferBuilder builder, VectorOffset partsOffset) { builder.AddOffset(1, partsOffset.Value, 0); }
  public static VectorOffset CreatePartsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartPartsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CraftEquipmentSlotData> EndCraftEquipmentSlotData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CraftEquipmentSlotData>(o);
  }
}


}
