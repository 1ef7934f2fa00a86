// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root container for the list of ShipSkillInfoData tables, with the vector in slot 0.
/// </summary>
public sealed class ShipSkillInfoDatas : Table {
  public static ShipSkillInfoDatas GetRootAsShipSkillInfoDatas(ByteBuffer _bb) { return GetRootAsShipSkillInfoDatas(_bb, new ShipSkillInfoDatas()); }
  public static ShipSkillInfoDatas GetRootAsShipSkillInfoDatas(ByteBuffer _bb, ShipSkillInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipSkillInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShipSkillInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ShipSkillInfoData GetShipSkillInfos(int j) { return GetShipSkillInfos(new ShipSkillInfoData(), j); }
  /// <summary>
  /// __indirect follows the 4-byte entry at j × 4 to the element table. The method returns null
  /// when the vector is absent, and j is not range-checked.
  /// </summary>
  public ShipSkillInfoData GetShipSkillInfos(ShipSkillInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// The default VectorOffset, with value 0, is omitted by AddOffset, so a reader then sees
  /// ShipSkillInfosLength as 0.
  /// </summary>
  public static Offset<ShipSkillInfoDatas> CreateShipSkillInfoDatas(FlatBufferBuilder builder,
      VectorOffset shipSkillInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ShipSkillInfoDatas.AddShipSkillInfos(builder, shipSkillInfosOffset);
    return ShipSkillInfoDatas.EndShipSkillInfoDatas(builder);
  }

  public static void StartShipSkillInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShipSkillInfos(FlatBufferBuilder builder, VectorOffset shipSkillInfosOffset) { builder.AddOffset(0, shipSkillInfosOffset.Value, 0); }
  /// <summary>
  /// Element tables must be ended first. The reverse loop keeps data[0] at index 0 in the finished
  /// vector.
  /// </summary>
  public static VectorOffset CreateShipSkillInfosVector(FlatBufferBuilder builder, Offset<ShipSkillInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipSkillInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ShipSkillInfoDatas> EndShipSkillInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShipSkillInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsShipSkillInfoDatas reads. This must be the final step for
  /// the buffer.
  /// </summary>
  public static void FinishShipSkillInfoDatasBuffer(FlatBufferBuilder builder, Offset<ShipSkillInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
