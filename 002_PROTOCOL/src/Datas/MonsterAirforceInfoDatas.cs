// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds one vector of MonsterAirforceInfoData tables, which themselves have no fields, so the
/// vector's length is the only information this table can carry. Reading goes through
/// GetRootAsMonsterAirforceInfoDatas and the indexed getter; writing creates the element tables,
/// then the vector, then this table.
/// </summary>
public sealed class MonsterAirforceInfoDatas : Table {
  public static MonsterAirforceInfoDatas GetRootAsMonsterAirforceInfoDatas(ByteBuffer _bb) { return GetRootAsMonsterAirforceInfoDatas(_bb, new MonsterAirforceInfoDatas()); }
  public static MonsterAirforceInfoDatas GetRootAsMonsterAirforceInfoDatas(ByteBuffer _bb, MonsterAirforceInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterAirforceInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MonsterAirforceInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public MonsterAirforceInfoData GetMonsterAirforceInfos(int j) { return GetMonsterAirforceInfos(new MonsterAirforceInfoData(), j); }
  /// <summary>
  /// Returns null for any j when the vector is absent; otherwise __indirect follows the four-byte
  /// offset at position j*4 to the element table.
  /// </summary>
  public MonsterAirforceInfoData GetMonsterAirforceInfos(MonsterAirforceInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<MonsterAirforceInfoDatas> CreateMonsterAirforceInfoDatas(FlatBufferBuilder builder,
      VectorOffset monsterAirforceInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    MonsterAirforceInfoDatas.AddMonsterAirforceInfos(builder, monsterAirforceInfosOffset);
    return MonsterAirforceInfoDatas.EndMonsterAirforceInfoDatas(builder);
  }

  public static void StartMonsterAirforceInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Must be called between StartMonsterAirforceInfoDatas and EndMonsterAirforceInfoDatas, with the
  /// vector already ended.
  /// </summary>
  public static void AddMonsterAirforceInfos(FlatBufferBuilder builder, VectorOffset monsterAirforceInfosOffset) { builder.AddOffset(0, monsterAirforceInfosOffset.Value, 0); }
  /// <summary>
  /// Every element offset must come from this same builder; an empty array still produces a
  /// present, zero-length vector.
  /// </summary>
  public static VectorOffset CreateMonsterAirforceInfosVector(FlatBufferBuilder builder, Offset<MonsterAirforceInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMonsterAirforceInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MonsterAirforceInfoDatas> EndMonsterAirforceInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterAirforceInfoDatas>(o);
  }
};


}
