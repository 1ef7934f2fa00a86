/*
 * Serves as the root FlatBuffers table for a list of MailshopPackageInfoData entries, stored as a
 * single offset vector in slot 0. The GetRoot methods bind a view to a finished buffer, the
 * accessors walk that vector, and the static builder methods produce the layout the readers
 * expect.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class MailshopPackageInfoDatas : Table {
  public MailshopPackageInfoDatas() { }
  public static MailshopPackageInfoDatas GetRootAsMailshopPackageInfoDatas(ByteBuffer _bb) { return GetRootAsMailshopPackageInfoDatas(_bb, new MailshopPackageInfoDatas()); }
  public static MailshopPackageInfoDatas GetRootAsMailshopPackageInfoDatas(ByteBuffer _bb, MailshopPackageInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MailshopPackageInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public MailshopPackageInfoData GetMailshopPackageInfos(int j) { return GetMailshopPackageInfos(new MailshopPackageInfoData(), j); }
  /// <summary>
  /// For j = 2 the slot read is 8 bytes past the vector start, and the 4-byte relative offset
  /// stored there is followed to the table; a missing vector returns null.
  /// </summary>
  public MailshopPackageInfoData GetMailshopPackageInfos(MailshopPackageInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int MailshopPackageInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static FlatBuffers.Offset<MailshopPackageInfoDatas> CreateMailshopPackageInfoDatas(FlatBuffers.FlatBufferBuilder builder,
      VectorOffset mailshopPackageInfosOffset = default(VectorOffset)) {
    // StartObject(1) matches the single slot; the default VectorOffset has value 0, and AddOffset
    // skips a 0 equal to its default, so omitting the argument leaves the field absent and
    // MailshopPackageInfosLength reads 0.
    builder.StartObject(1);
    MailshopPackageInfoDatas.AddMailshopPackageInfos(builder, mailshopPackageInfosOffset);
    return MailshopPackageInfoDatas.EndMailshopPackageInfoDatas(builder);
  }

  public static void StartMailshopPackageInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddMailshopPackageInfos(FlatBuffers.FlatBufferBuilder builder, VectorOffset mailshopPackageInfosOffset) { builder.AddOffset(0, mailshopPackageInfosOffset.Value, 0); }
  public static VectorOffset CreateMailshopPackageInfosVector(FlatBuffers.FlatBufferBuilder builder, Offset<MailshopPackageInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMailshopPackageInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static FlatBuffers.Offset<MailshopPackageInfoDatas> EndMailshopPackageInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<MailshopPackageInfoDatas>(o);
  }
  /// <summary>
  /// Call this last, once the table is ended; it writes the root offset that
  /// GetRootAsMailshopPackageInfoDatas reads at the buffer position.
  /// </summary>
  public static void FinishMailshopPackageInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.MailshopPackageInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
