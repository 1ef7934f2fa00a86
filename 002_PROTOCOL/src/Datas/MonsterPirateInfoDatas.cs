// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a vector of MonsterPirateInfoData tables at field index 0. It also has a Finish method, so
/// the object it builds can be the root that GetRootAsMonsterPirateInfoDatas later reads.
/// </summary>
public sealed class MonsterPirateInfoDatas : Table {
  public static MonsterPirateInfoDatas GetRootAsMonsterPirateInfoDatas(ByteBuffer _bb) { return GetRootAsMonsterPirateInfoDatas(_bb, new MonsterPirateInfoDatas()); }
  /// <summary>
  /// The root offset is read at Position and added to Position. With Position 0 and a stored value
  /// of 12, for example, the table starts at byte 12.
  /// </summary>
  public static MonsterPirateInfoDatas GetRootAsMonsterPirateInfoDatas(ByteBuffer _bb, MonsterPirateInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterPirateInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MonsterPirateInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public MonsterPirateInfoData GetMonsterPirateInfos(int j) { return GetMonsterPirateInfos(new MonsterPirateInfoData(), j); }
  /// <summary>
  /// __vector gives the first element. Each 4-byte slot is then followed through __indirect, and
  /// the method returns null only when the whole vector field is absent.
  /// </summary>
  public MonsterPirateInfoData GetMonsterPirateInfos(MonsterPirateInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// The vector has to be built before this call, because the builder allows only one open object
  /// or vector at a time. The default VectorOffset has value 0, which AddOffset treats as the
  /// default and does not write, so the length then reads back as 0.
  /// </summary>
  public static Offset<MonsterPirateInfoDatas> CreateMonsterPirateInfoDatas(FlatBufferBuilder builder,
      VectorOffset monsterPirateInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    MonsterPirateInfoDatas.AddMonsterPirateInfos(builder, monsterPirateInfosOffset);
    return MonsterPirateInfoDatas.EndMonsterPirateInfoDatas(builder);
  }

  public static void StartMonsterPirateInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddMonsterPirateInfos(FlatBufferBuilder builder, VectorOffset monsterPirateInfosOffset) { builder.AddOffset(0, monsterPirateInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed in reverse because the builder grows toward the front. For an array {A, B,
  /// C}, C goes in first and A last, so A ends up at index 0.
  /// </summary>
  public static VectorOffset CreateMonsterPirateInfosVector(FlatBufferBuilder builder, Offset<MonsterPirateInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMonsterPirateInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MonsterPirateInfoDatas> EndMonsterPirateInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterPirateInfoDatas>(o);
  }
  /// <summary>
  /// Writes the 4-byte root offset that GetRootAsMonsterPirateInfoDatas reads at Position. It
  /// belongs after EndMonsterPirateInfoDatas and ends use of the builder for this buffer.
  /// </summary>
  public static void FinishMonsterPirateInfoDatasBuffer(FlatBufferBuilder builder, Offset<MonsterPirateInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
