/*
 * Reads and builds a FlatBuffers root table whose single field is a vector of HelpTooltipInfoData
 * tables. Reading starts at GetRootAsHelpTooltipInfoDatas, which locates the table from the offset
 * stored at the buffer's current position; entries are then fetched by index and share the same
 * ByteBuffer. Building goes child tables first, then CreateHelpTooltipInfosVector, then the root
 * object, and FinishHelpTooltipInfoDatasBuffer last.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class HelpTooltipInfoDatas : Table {
  public static HelpTooltipInfoDatas GetRootAsHelpTooltipInfoDatas(ByteBuffer _bb) { return GetRootAsHelpTooltipInfoDatas(_bb, new HelpTooltipInfoDatas()); }
  public static HelpTooltipInfoDatas GetRootAsHelpTooltipInfoDatas(ByteBuffer _bb, HelpTooltipInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HelpTooltipInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public HelpTooltipInfoData GetHelpTooltipInfos(int j) { return GetHelpTooltipInfos(new HelpTooltipInfoData(), j); }
  /// <summary>
  /// Vtable slot 4 is field 0, and each vector element is a 4-byte offset resolved with __indirect,
  /// so element j sits at vector start plus j*4. Keep j below HelpTooltipInfosLength. Passing obj
  /// reuses it instead of allocating.
  /// </summary>
  public HelpTooltipInfoData GetHelpTooltipInfos(HelpTooltipInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int HelpTooltipInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<HelpTooltipInfoDatas> CreateHelpTooltipInfoDatas(FlatBufferBuilder builder,
      VectorOffset helpTooltipInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddHelpTooltipInfos(builder, helpTooltipInfosOffset);
    return EndHelpTooltipInfoDatas(builder);
  }

  public static void StartHelpTooltipInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddHelpTooltipInfos(FlatBufferBuilder builder, VectorOffset helpTooltipInfosOffset) { builder.AddOffset(0, helpTooltipInfosOffset.Value, 0); }
  /// <summary>
  /// Elements are added last to first because the builder fills its buffer from the back, so
  /// data[0] ends up first when read.
  /// </summary>
  public static VectorOffset CreateHelpTooltipInfosVector(FlatBufferBuilder builder, Offset<HelpTooltipInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartHelpTooltipInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<HelpTooltipInfoDatas> EndHelpTooltipInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HelpTooltipInfoDatas>(o);
  }
  public static void FinishHelpTooltipInfoDatasBuffer(FlatBufferBuilder builder, Offset<HelpTooltipInfoDatas> offset) { builder.Finish(offset.Value); }
}


}
