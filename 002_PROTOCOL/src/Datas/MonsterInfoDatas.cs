// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reader and builder for a table with one field at index 0: a vector of MonsterInfoData tables. A
/// reader is only a position plus a ByteBuffer, so nothing is read until a getter runs.
/// </summary>
public sealed class MonsterInfoDatas : Table {
  public static MonsterInfoDatas GetRootAsMonsterInfoDatas(ByteBuffer _bb) { return GetRootAsMonsterInfoDatas(_bb, new MonsterInfoDatas()); }
  /// <summary>
  /// A finished buffer starts with a 4-byte offset that is relative to Position, so the root table
  /// starts at that value plus Position.
  /// </summary>
  public static MonsterInfoDatas GetRootAsMonsterInfoDatas(ByteBuffer _bb, MonsterInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// If the vector field was never written, __offset returns 0 and the length reads as 0, so
  /// callers can loop without a null check.
  /// </summary>
  public int MonsterInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public MonsterInfoData GetMonsterInfos(int j) { return GetMonsterInfos(new MonsterInfoData(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so j*4 steps to it and __indirect follows it
  /// to the element table. j is expected to be between 0 and MonsterInfosLength - 1. Passing the
  /// same obj each time reuses one reader inside a loop.
  /// </summary>
  public MonsterInfoData GetMonsterInfos(MonsterInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<MonsterInfoDatas> CreateMonsterInfoDatas(FlatBufferBuilder builder,
      VectorOffset monsterInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    MonsterInfoDatas.AddMonsterInfos(builder, monsterInfosOffset);
    return MonsterInfoDatas.EndMonsterInfoDatas(builder);
  }

  public static void StartMonsterInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddMonsterInfos(FlatBufferBuilder builder, VectorOffset monsterInfosOffset) { builder.AddOffset(0, monsterInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the back of the buffer toward the front. Adding offsets from last to
  /// first therefore leaves data[0] at index 0 when the vector is read. Every element table must
  /// already be finished before this call.
  /// </summary>
  public static VectorOffset CreateMonsterInfosVector(FlatBufferBuilder builder, Offset<MonsterInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMonsterInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MonsterInfoDatas> EndMonsterInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterInfoDatas>(o);
  }
};


}
