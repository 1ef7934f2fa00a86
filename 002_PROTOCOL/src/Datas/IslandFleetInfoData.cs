namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class IslandFleetInfoData : Table {
  public static IslandFleetInfoData GetRootAsIslandFleetInfoData(ByteBuffer _bb) { return GetRootAsIslandFleetInfoData(_bb, new IslandFleetInfoData()); }
  public static IslandFleetInfoData GetRootAsIslandFleetInfoData(ByteBuffer _bb, IslandFleetInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public IslandFleetInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public int GetShipKind(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ShipKindLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipKindBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetShipKindBytes() { return __vector_as_arraysegment(8); }
#endif
  public IntPairList GetShipTroop(int j) { return GetShipTroop(new IntPairList(), j); }
  public IntPairList GetShipTroop(IntPairList obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipTroopLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<IslandFleetInfoData> CreateIslandFleetInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      VectorOffset shipKindOffset = default(VectorOffset),
      VectorOffset shipTroopOffset = default(VectorOffset)) {
    builder.StartObject(4);
    AddShipTroop(builder, shipTroopOffset);
    AddShipKind(builder, shipKindOffset);
    AddName(builder, nameOffset);
    AddKind(builder, kind);
    return EndIslandFleetInfoData(builder);
  }

  public static void StartIslandFleetInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, VectorOffset shipKindOffset) { builder.AddOffset(2, shipKindOffset.Value, 0); }
  public static VectorOffset CreateShipKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipTroop(FlatBufferBuilder builder, VectorOffset shipTroopOffset) { builder.AddOffset(3, shipTroopOffset.Value, 0); }
  public static VectorOffset CreateShipTroopVector(FlatBufferBuilder builder, Offset<IntPairList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipTroopVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<IslandFleetInfoData> EndIslandFleetInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<IslandFleetInfoData>(o);
  }
}


}
