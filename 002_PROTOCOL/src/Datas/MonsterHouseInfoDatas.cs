/*
 * Holds a root table with a single vector of MonsterHouseInfoData entries and the helpers that
 * read or build it. Reading resolves the root offset and then each element's 4-byte offset.
 * Building goes in this order: element tables, then the vector, then this table, then Finish.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class MonsterHouseInfoDatas : Table {
  public static MonsterHouseInfoDatas GetRootAsMonsterHouseInfoDatas(ByteBuffer _bb) { return GetRootAsMonsterHouseInfoDatas(_bb, new MonsterHouseInfoDatas()); }
  public static MonsterHouseInfoDatas GetRootAsMonsterHouseInfoDatas(ByteBuffer _bb, MonsterHouseInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterHouseInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public MonsterHouseInfoData GetMonsterHouseInfos(int j) { return GetMonsterHouseInfos(new MonsterHouseInfoData(), j); }
  /// <summary>
  /// For j = 0, the first stored offset is dereferenced to reach the element table. If the field is
  /// absent, the method returns null instead of reading.
  /// </summary>
  public MonsterHouseInfoData GetMonsterHouseInfos(MonsterHouseInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the field is absent, so a loop bounded by this value skips the getter.
  /// </summary>
  public int MonsterHouseInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<MonsterHouseInfoDatas> CreateMonsterHouseInfoDatas(FlatBufferBuilder builder,
      VectorOffset monsterHouseInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    MonsterHouseInfoDatas.AddMonsterHouseInfos(builder, monsterHouseInfosOffset);
    return MonsterHouseInfoDatas.EndMonsterHouseInfoDatas(builder);
  }

  public static void StartMonsterHouseInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddMonsterHouseInfos(FlatBufferBuilder builder, VectorOffset monsterHouseInfosOffset) { builder.AddOffset(0, monsterHouseInfosOffset.Value, 0); }
  public static VectorOffset CreateMonsterHouseInfosVector(FlatBufferBuilder builder, Offset<MonsterHouseInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds numElems offsets in reverse order and then ends the vector on
  /// the builder itself.
  /// </summary>
  public static void StartMonsterHouseInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MonsterHouseInfoDatas> EndMonsterHouseInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterHouseInfoDatas>(o);
  }
  public static void FinishMonsterHouseInfoDatasBuffer(FlatBufferBuilder builder, Offset<MonsterHouseInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
