namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class MonsterFleetInfoData : Table {
  public static MonsterFleetInfoData GetRootAsMonsterFleetInfoData(ByteBuffer _bb) { return GetRootAsMonsterFleetInfoData(_bb, new MonsterFleetInfoData()); }
  public static MonsterFleetInfoData GetRootAsMonsterFleetInfoData(ByteBuffer _bb, MonsterFleetInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterFleetInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetShipKind(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ShipKindLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<int> GetShipKindBytes() { return __vector_as_span<int>(8); }
#else
  public ArraySegment<byte>? GetShipKindBytes() { return __vector_as_arraysegment(8); }
#endif

  public static Offset<MonsterFleetInfoData> CreateMonsterFleetInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int level = 0,
      VectorOffset shipKindOffset = default(VectorOffset)) {
    builder.StartObject(3);
    MonsterFleetInfoData.AddShipKind(builder, shipKindOffset);
    MonsterFleetInfoData.AddLevel(builder, level);
    MonsterFleetInfoData.AddKind(builder, kind);
    return MonsterFleetInfoData.EndMonsterFleetInfoData(builder);
  }

  public static void StartMonsterFleetInfoData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(1, level, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, VectorOffset shipKindOffset) { builder.AddOffset(2, shipKindOffset.Value, 0); }
  public static VectorOffset CreateShipKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MonsterFleetInfoData> EndMonsterFleetInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterFleetInfoData>(o);
  }
};


}
