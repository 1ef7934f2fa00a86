/*
 * Wraps a vector of MonsterFleetInfoData tables as a FlatBuffers root table, both for reading and
 * for building. The read side follows stored offsets within one ByteBuffer. The build side must
 * create the element tables and their vector before StartObject opens this table.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class MonsterFleetInfoDatas : Table {
  public static MonsterFleetInfoDatas GetRootAsMonsterFleetInfoDatas(ByteBuffer _bb) { return GetRootAsMonsterFleetInfoDatas(_bb, new MonsterFleetInfoDatas()); }
  /// <summary>
  /// Passing an existing obj re-points it at the new root instead of allocating a new accessor.
  /// </summary>
  public static MonsterFleetInfoDatas GetRootAsMonsterFleetInfoDatas(ByteBuffer _bb, MonsterFleetInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterFleetInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public MonsterFleetInfoData GetMonsterFleetInfos(int j) { return GetMonsterFleetInfos(new MonsterFleetInfoData(), j); }
  public MonsterFleetInfoData GetMonsterFleetInfos(MonsterFleetInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int MonsterFleetInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<MonsterFleetInfoDatas> CreateMonsterFleetInfoDatas(FlatBufferBuilder builder,
      VectorOffset monsterFleetInfosOffset = default(VectorOffset)) {
    // monsterFleetInfosOffset must already exist here, because the builder does not allow a vector
    // to be built while a table is open.
    builder.StartObject(1);
    MonsterFleetInfoDatas.AddMonsterFleetInfos(builder, monsterFleetInfosOffset);
    return MonsterFleetInfoDatas.EndMonsterFleetInfoDatas(builder);
  }

  public static void StartMonsterFleetInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A default VectorOffset has value 0, which equals the default, so the field is omitted. Readers
  /// then see a length of 0 and get null elements.
  /// </summary>
  public static void AddMonsterFleetInfos(FlatBufferBuilder builder, VectorOffset monsterFleetInfosOffset) { builder.AddOffset(0, monsterFleetInfosOffset.Value, 0); }
  public static VectorOffset CreateMonsterFleetInfosVector(FlatBufferBuilder builder, Offset<MonsterFleetInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMonsterFleetInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MonsterFleetInfoDatas> EndMonsterFleetInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterFleetInfoDatas>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsMonsterFleetInfoDatas later reads at the buffer
  /// position.
  /// </summary>
  public static void FinishMonsterFleetInfoDatasBuffer(FlatBufferBuilder builder, Offset<MonsterFleetInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
