/*
 * Root table holding one vector of offsets to HelpInfoData rows. A reader starts at
 * GetRootAsHelpInfoDatas and then indexes rows below HelpInfosLength; a writer builds the rows,
 * then the vector, then this table, then calls Finish.
 */
namespace Datas
{
using FlatBuffers;

public sealed class HelpInfoDatas : Table {
  public HelpInfoDatas() {}

  public static HelpInfoDatas GetRootAsHelpInfoDatas(ByteBuffer _bb) { return GetRootAsHelpInfoDatas(_bb, new HelpInfoDatas()); }
  public static HelpInfoDatas GetRootAsHelpInfoDatas(ByteBuffer _bb, HelpInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HelpInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public HelpInfoData GetHelpInfos(int j) { return GetHelpInfos(new HelpInfoData(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at __vector(o) + j * 4, and __indirect follows it to the row. j
  /// is not checked against HelpInfosLength.
  /// </summary>
  public HelpInfoData GetHelpInfos(HelpInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int HelpInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<HelpInfoDatas> CreateHelpInfoDatas(FlatBufferBuilder builder,
      VectorOffset helpInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddHelpInfos(builder, helpInfosOffset);
    return EndHelpInfoDatas(builder);
  }

  public static void StartHelpInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddHelpInfos(FlatBufferBuilder builder, VectorOffset helpInfosOffset) { builder.AddOffset(0, helpInfosOffset.Value, 0); }
  /// <summary>
  /// The offsets are added last to first, so data[0] reads back as GetHelpInfos(0).
  /// </summary>
  public static VectorOffset CreateHelpInfosVector(FlatBufferBuilder builder, Offset<HelpInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartHelpInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<HelpInfoDatas> EndHelpInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HelpInfoDatas>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsHelpInfoDatas reads from the buffer's Position.
  /// </summary>
  public static void FinishHelpInfoDatasBuffer(FlatBufferBuilder builder, Offset<HelpInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
