namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class LoadingTipInfoData : Table {
  public static LoadingTipInfoData GetRootAsLoadingTipInfoData(ByteBuffer _bb) { return GetRootAsLoadingTipInfoData(_bb, new LoadingTipInfoData()); }
  public static LoadingTipInfoData GetRootAsLoadingTipInfoData(ByteBuffer _bb, LoadingTipInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LoadingTipInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ToolTipType Types { get { int o = __offset(8); return (ToolTipType)(o != 0 ? bb.GetInt(o + bb_pos) : (int)ToolTipType.FirstLoading); } }
  public int GetIndexes(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int IndexesLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<int> GetIndexesBytes() { return __vector_as_span<int>(10, 4); }
#else
  public ArraySegment<byte>? GetIndexesBytes() { return __vector_as_arraysegment(10); }
#endif

  public static Offset<LoadingTipInfoData> CreateLoadingTipInfoData(FlatBufferBuilder builder,
      int Kind = 0,
      int Level = 0,
      ToolTipType Types = ToolTipType.FirstLoading,
      VectorOffset IndexesOffset = default(VectorOffset)) {
    builder.StartObject(4);
    LoadingTipInfoData.AddIndexes(builder, IndexesOffset);
    LoadingTipInfoData.AddTypes(builder, Types);
    LoadingTipInfoData.AddLevel(builder, Level);
    LoadingTipInfoData.AddKind(builder, Kind);
    return LoadingTipInfoData.EndLoadingTipInfoData(builder);
  }

  public static void StartLoadingTipInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(1, Level, 0); }
  public static void AddTypes(FlatBufferBuilder builder, ToolTipType Types) { builder.AddInt(2, (int)Types, 0); }
  public static void AddIndexes(FlatBufferBuilder builder, VectorOffset IndexesOffset) { builder.AddOffset(3, IndexesOffset.Value, 0); }
  public static VectorOffset CreateIndexesVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartIndexesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<LoadingTipInfoData> EndLoadingTipInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LoadingTipInfoData>(o);
  }
};


}
