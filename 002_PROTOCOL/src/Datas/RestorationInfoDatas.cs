// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Container holding, in slot 0, a vector of field-less RestorationInfoData tables. It can be
/// finished as a buffer root.
/// </summary>
public sealed class RestorationInfoDatas : Table {
  public static RestorationInfoDatas GetRootAsRestorationInfoDatas(ByteBuffer _bb) { return GetRootAsRestorationInfoDatas(_bb, new RestorationInfoDatas()); }
  public static RestorationInfoDatas GetRootAsRestorationInfoDatas(ByteBuffer _bb, RestorationInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RestorationInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Because the rows hold no data, this length is the only information the container exposes, and
  /// it reads 0 when the vector is absent.
  /// </summary>
  public int RestorationInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public RestorationInfoData GetRestorationInfos(int j) { return GetRestorationInfos(new RestorationInfoData(), j); }
  /// <summary>
  /// Element j is the 4-byte offset at the vector start plus j*4, followed by __indirect. j must be
  /// below RestorationInfosLength.
  /// </summary>
  public RestorationInfoData GetRestorationInfos(RestorationInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<RestorationInfoDatas> CreateRestorationInfoDatas(FlatBufferBuilder builder,
      VectorOffset restorationInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    RestorationInfoDatas.AddRestorationInfos(builder, restorationInfosOffset);
    return RestorationInfoDatas.EndRestorationInfoDatas(builder);
  }

  public static void StartRestorationInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddRestorationInfos(FlatBufferBuilder builder, VectorOffset restorationInfosOffset) { builder.AddOffset(0, restorationInfosOffset.Value, 0); }
  /// <summary>
  /// Each entry still needs its own ended RestorationInfoData offset. They are pushed last-first so
  /// data[0] lands at index 0.
  /// </summary>
  public static VectorOffset CreateRestorationInfosVector(FlatBufferBuilder builder, Offset<RestorationInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRestorationInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<RestorationInfoDatas> EndRestorationInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RestorationInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset ahead of the data. Call it only after EndRestorationInfoDatas.
  /// </summary>
  public static void FinishRestorationInfoDatasBuffer(FlatBufferBuilder builder, Offset<RestorationInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
