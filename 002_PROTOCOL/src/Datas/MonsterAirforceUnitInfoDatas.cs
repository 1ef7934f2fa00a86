/*
 * Reads and writes a FlatBuffers root table whose one field is a vector of
 * MonsterAirforceUnitInfoData tables. Readers call GetRootAs on a finished buffer, then index
 * elements up to MonsterAirforceUnitInfosLength, and each read goes straight to the shared
 * ByteBuffer. Writers build every element table and the offset vector first, then wrap the vector
 * in this table and call the Finish method.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class MonsterAirforceUnitInfoDatas : Table {
  public static MonsterAirforceUnitInfoDatas GetRootAsMonsterAirforceUnitInfoDatas(ByteBuffer _bb) { return GetRootAsMonsterAirforceUnitInfoDatas(_bb, new MonsterAirforceUnitInfoDatas()); }
  /// <summary>
  /// The first int at the buffer's current position is a relative offset to the root table, so the
  /// table starts at that value plus Position.
  /// </summary>
  public static MonsterAirforceUnitInfoDatas GetRootAsMonsterAirforceUnitInfoDatas(ByteBuffer _bb, MonsterAirforceUnitInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterAirforceUnitInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public MonsterAirforceUnitInfoData GetMonsterAirforceUnitInfos(int j) { return GetMonsterAirforceUnitInfos(new MonsterAirforceUnitInfoData(), j); }
  /// <summary>
  /// Slot 4 is field 0, and a zero result means the vector was never written, so the method returns
  /// null. Each element is a 4-byte offset, so j = 2 reads at vector start + 8 and follows that
  /// offset to the child table. j must stay below MonsterAirforceUnitInfosLength.
  /// </summary>
  public MonsterAirforceUnitInfoData GetMonsterAirforceUnitInfos(MonsterAirforceUnitInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int MonsterAirforceUnitInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<MonsterAirforceUnitInfoDatas> CreateMonsterAirforceUnitInfoDatas(FlatBufferBuilder builder,
      VectorOffset monsterAirforceUnitInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    MonsterAirforceUnitInfoDatas.AddMonsterAirforceUnitInfos(builder, monsterAirforceUnitInfosOffset);
    return MonsterAirforceUnitInfoDatas.EndMonsterAirforceUnitInfoDatas(builder);
  }

  public static void StartMonsterAirforceUnitInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddMonsterAirforceUnitInfos(FlatBufferBuilder builder, VectorOffset monsterAirforceUnitInfosOffset) { builder.AddOffset(0, monsterAirforceUnitInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes from back to front, so elements are added last to first. This leaves
  /// data[0] first in the finished vector.
  /// </summary>
  public static VectorOffset CreateMonsterAirforceUnitInfosVector(FlatBufferBuilder builder, Offset<MonsterAirforceUnitInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMonsterAirforceUnitInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MonsterAirforceUnitInfoDatas> EndMonsterAirforceUnitInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterAirforceUnitInfoDatas>(o);
  }
  public static void FinishMonsterAirforceUnitInfoDatasBuffer(FlatBufferBuilder builder, Offset<MonsterAirforceUnitInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
