/*
 * Keeps a list of ArmyInfoData tables as the root of a FlatBuffers buffer. Writers end each
 * ArmyInfoData, collect the offsets with CreateArmyInfosVector, wrap the vector with
 * CreateArmyInfoDatas and call FinishArmyInfoDatasBuffer. Readers call GetRootAsArmyInfoDatas and
 * index GetArmyInfos from 0 to ArmyInfosLength - 1.
 */
namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class ArmyInfoDatas : Table {
  public ArmyInfoDatas() { }
  public static ArmyInfoDatas GetRootAsArmyInfoDatas(ByteBuffer _bb) { return GetRootAsArmyInfoDatas(_bb, new ArmyInfoDatas()); }
  public static ArmyInfoDatas GetRootAsArmyInfoDatas(ByteBuffer _bb, ArmyInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ArmyInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ArmyInfoData GetArmyInfos(int j) { return GetArmyInfos(new ArmyInfoData(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset. j*4 finds the element, and __indirect follows it to
  /// the child table. Passing obj avoids one allocation per element.
  /// </summary>
  public ArmyInfoData GetArmyInfos(ArmyInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ArmyInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<ArmyInfoDatas> CreateArmyInfoDatas(FlatBufferBuilder builder,
      VectorOffset armyInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ArmyInfoDatas.AddArmyInfos(builder, armyInfosOffset);
    return ArmyInfoDatas.EndArmyInfoDatas(builder);
  }

  public static void StartArmyInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddArmyInfos(FlatBufferBuilder builder, VectorOffset armyInfosOffset) { builder.AddOffset(0, armyInfosOffset.Value, 0); }
  /// <summary>
  /// The builder prepends, so elements are added from last to first, which keeps data[0] at index
  /// 0.
  /// </summary>
  public static VectorOffset CreateArmyInfosVector(FlatBufferBuilder builder, Offset<ArmyInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartArmyInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ArmyInfoDatas> EndArmyInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ArmyInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsArmyInfoDatas later reads at the buffer's start.
  /// </summary>
  public static void FinishArmyInfoDatasBuffer(FlatBufferBuilder builder, Offset<ArmyInfoDatas> offset) { builder.Finish(offset.Value); }
};

}
