// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with no fields, so each entry carries nothing but its presence. A RestorationInfoDatas
/// list therefore conveys only a count.
/// </summary>
public sealed class RestorationInfoData : Table {
  public static RestorationInfoData GetRootAsRestorationInfoData(ByteBuffer _bb) { return GetRootAsRestorationInfoData(_bb, new RestorationInfoData()); }
  public static RestorationInfoData GetRootAsRestorationInfoData(ByteBuffer _bb, RestorationInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RestorationInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// StartObject(0) still produces a table with an empty vtable, and the offset returned is what
  /// RestorationInfoDatas.CreateRestorationInfosVector takes.
  /// </summary>
  public static Offset<RestorationInfoData> CreateRestorationInfoData(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return RestorationInfoData.EndRestorationInfoData(builder);
  }

  public static void StartRestorationInfoData(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<RestorationInfoData> EndRestorationInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RestorationInfoData>(o);
  }
};


}
