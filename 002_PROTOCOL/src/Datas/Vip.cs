namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// VIP表
public sealed class VipActiveInfoData : Table {
  public VipActiveInfoData() { }
  public static VipActiveInfoData GetRootAsVipActiveInfoData(ByteBuffer _bb) { return GetRootAsVipActiveInfoData(_bb, new VipActiveInfoData()); }
  public static VipActiveInfoData GetRootAsVipActiveInfoData(ByteBuffer _bb, VipActiveInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public VipActiveInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Level { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long RequirePoint { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int GetBuffUid(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int BuffUidLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetBuffUidBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetBuffUidBytes() { return __vector_as_arraysegment(8); }
#endif
  public string VipLevelMark { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetVipLevelMarkBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetVipLevelMarkBytes() { return __vector_as_arraysegment(10); }
#endif

  public static Offset<VipActiveInfoData> CreateVipActiveInfoData(FlatBufferBuilder builder,
      int level = 0,
      long requirePoint = 0,
      VectorOffset buffUidOffset = default(VectorOffset),
      StringOffset vipLevelMarkOffset = default(StringOffset)) {
    builder.StartObject(4);
    VipActiveInfoData.AddRequirePoint(builder, requirePoint);
    VipActiveInfoData.AddVipLevelMark(builder, vipLevelMarkOffset);
    VipActiveInfoData.AddBuffUid(builder, buffUidOffset);
    VipActiveInfoData.AddLevel(builder, level);
    return VipActiveInfoData.EndVipActiveInfoData(builder);
  }

  public static void StartVipActiveInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(0, level, 0); }
  public static void AddRequirePoint(FlatBufferBuilder builder, long requirePoint) { builder.AddLong(1, requirePoint, 0); }
  public static void AddBuffUid(FlatBufferBuilder builder, VectorOffset buffUidOffset) { builder.AddOffset(2, buffUidOffset.Value, 0); }
  public static VectorOffset CreateBuffUidVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartBuffUidVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddVipLevelMark(FlatBufferBuilder builder, StringOffset vipLevelMarkOffset) { builder.AddOffset(3, vipLevelMarkOffset.Value, 0); }
  public static Offset<VipActiveInfoData> EndVipActiveInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<VipActiveInfoData>(o);
  }
};

/// VIP表
public sealed class VipActiveInfoDatas : Table {
  public VipActiveInfoDatas() { }
  public static VipActiveInfoDatas GetRootAsVipActiveInfoDatas(ByteBuffer _bb) { return GetRootAsVipActiveInfoDatas(_bb, new VipActiveInfoDatas()); }
  public static VipActiveInfoDatas GetRootAsVipActiveInfoDatas(ByteBuffer _bb, VipActiveInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public VipActiveInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public VipActiveInfoData GetVipActiveInfos(int j) { return GetVipActiveInfos(new VipActiveInfoData(), j); }
  public VipActiveInfoData GetVipActiveInfos(VipActiveInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int VipActiveInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<VipActiveInfoDatas> CreateVipActiveInfoDatas(FlatBufferBuilder builder,
      VectorOffset vipActiveInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    VipActiveInfoDatas.AddVipActiveInfos(builder, vipActiveInfosOffset);
    return VipActiveInfoDatas.EndVipActiveInfoDatas(builder);
  }

  public static void StartVipActiveInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddVipActiveInfos(FlatBufferBuilder builder, VectorOffset vipActiveInfosOffset) { builder.AddOffset(0, vipActiveInfosOffset.Value, 0); }
  public static VectorOffset CreateVipActiveInfosVector(FlatBufferBuilder builder, Offset<VipActiveInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartVipActiveInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<VipActiveInfoDatas> EndVipActiveInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<VipActiveInfoDatas>(o);
  }
  public static void FinishVipActiveInfoDatasBuffer(FlatBufferBuilder builder, Offset<VipActiveInfoDatas> offset) { builder.Finish(offset.Value); }
};

/// VIP表
public sealed class VipInfoData : Table {
  public VipInfoData() { }
  public static VipInfoData GetRootAsVipInfoData(ByteBuffer _bb) { return GetRootAsVipInfoData(_bb, new VipInfoData()); }
  public static VipInfoData GetRootAsVipInfoData(ByteBuffer _bb, VipInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public VipInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Level { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long RequirePoint { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int GetBuffUid(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int BuffUidLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetBuffUidBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetBuffUidBytes() { return __vector_as_arraysegment(8); }
#endif
  public string VipLevelMark { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetVipLevelMarkBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetVipLevelMarkBytes() { return __vector_as_arraysegment(10); }
#endif

  public static Offset<VipInfoData> CreateVipInfoData(FlatBufferBuilder builder,
      int level = 0,
      long requirePoint = 0,
      VectorOffset buffUidOffset = default(VectorOffset),
      StringOffset vipLevelMarkOffset = default(StringOffset)) {
    builder.StartObject(4);
    VipInfoData.AddRequirePoint(builder, requirePoint);
    VipInfoData.AddVipLevelMark(builder, vipLevelMarkOffset);
    VipInfoData.AddBuffUid(builder, buffUidOffset);
    VipInfoData.AddLevel(builder, level);
    return VipInfoData.EndVipInfoData(builder);
  }

  public static void StartVipInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(0, level, 0); }
  public static void AddRequirePoint(FlatBufferBuilder builder, long requirePoint) { builder.AddLong(1, requirePoint, 0); }
  public static void AddBuffUid(FlatBufferBuilder builder, VectorOffset buffUidOffset) { builder.AddOffset(2, buffUidOffset.Value, 0); }
  public static VectorOffset CreateBuffUidVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartBuffUidVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddVipLevelMark(FlatBufferBuilder builder, StringOffset vipLevelMarkOffset) { builder.AddOffset(3, vipLevelMarkOffset.Value, 0); }
  public static Offset<VipInfoData> EndVipInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<VipInfoData>(o);
  }
};

/// VIP表
public sealed class VipInfoDatas : Table {
  public VipInfoDatas() { }
  public static VipInfoDatas GetRootAsVipInfoDatas(ByteBuffer _bb) { return GetRootAsVipInfoDatas(_bb, new VipInfoDatas()); }
  public static VipInfoDatas GetRootAsVipInfoDatas(ByteBuffer _bb, VipInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public VipInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public VipInfoData GetVipInfos(int j) { return GetVipInfos(new VipInfoData(), j); }
  public VipInfoData GetVipInfos(VipInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int VipInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<VipInfoDatas> CreateVipInfoDatas(FlatBufferBuilder builder,
      VectorOffset vipInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    VipInfoDatas.AddVipInfos(builder, vipInfosOffset);
    return VipInfoDatas.EndVipInfoDatas(builder);
  }

  public static void StartVipInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddVipInfos(FlatBufferBuilder builder, VectorOffset vipInfosOffset) { builder.AddOffset(0, vipInfosOffset.Value, 0); }
  public static VectorOffset CreateVipInfosVector(FlatBufferBuilder builder, Offset<VipInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartVipInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<VipInfoDatas> EndVipInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<VipInfoDatas>(o);
  }
  public static void FinishVipInfoDatasBuffer(FlatBufferBuilder builder, Offset<VipInfoDatas> offset) { builder.Finish(offset.Value); }
};

/// VIP表
public sealed class VipUiInfoData : Table {
  public VipUiInfoData() { }
  public static VipUiInfoData GetRootAsVipUiInfoData(ByteBuffer _bb) { return GetRootAsVipUiInfoData(_bb, new VipUiInfoData()); }
  public static VipUiInfoData GetRootAsVipUiInfoData(ByteBuffer _bb, VipUiInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public VipUiInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Instruction { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetInstructionBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(6); }
#endif
  public string Icon { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(8); }
#endif
  public short OpenLevel { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Type { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<VipUiInfoData> CreateVipUiInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset instructionOffset = default(StringOffset),
      StringOffset iconOffset = default(StringOffset),
      short openLevel = 0,
      int type = 0) {
    builder.StartObject(5);
    VipUiInfoData.AddType(builder, type);
    VipUiInfoData.AddIcon(builder, iconOffset);
    VipUiInfoData.AddInstruction(builder, instructionOffset);
    VipUiInfoData.AddKind(builder, kind);
    VipUiInfoData.AddOpenLevel(builder, openLevel);
    return VipUiInfoData.EndVipUiInfoData(builder);
  }

  public static void StartVipUiInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(1, instructionOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(2, iconOffset.Value, 0); }
  public static void AddOpenLevel(FlatBufferBuilder builder, short openLevel) { builder.AddShort(3, openLevel, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(4, type, 0); }
  public static Offset<VipUiInfoData> EndVipUiInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<VipUiInfoData>(o);
  }
};

/// VIP表
public sealed class VipUiInfoDatas : Table {
  public VipUiInfoDatas() { }
  public static VipUiInfoDatas GetRootAsVipUiInfoDatas(ByteBuffer _bb) { return GetRootAsVipUiInfoDatas(_bb, new VipUiInfoDatas()); }
  public static VipUiInfoDatas GetRootAsVipUiInfoDatas(ByteBuffer _bb, VipUiInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public VipUiInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public VipUiInfoData GetVipUiInfos(int j) { return GetVipUiInfos(new VipUiInfoData(), j); }
  public VipUiInfoData GetVipUiInfos(VipUiInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int VipUiInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<VipUiInfoDatas> CreateVipUiInfoDatas(FlatBufferBuilder builder,
      VectorOffset vipUiInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    VipUiInfoDatas.AddVipUiInfos(builder, vipUiInfosOffset);
    return VipUiInfoDatas.EndVipUiInfoDatas(builder);
  }

  public static void StartVipUiInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddVipUiInfos(FlatBufferBuilder builder, VectorOffset vipUiInfosOffset) { builder.AddOffset(0, vipUiInfosOffset.Value, 0); }
  public static VectorOffset CreateVipUiInfosVector(FlatBufferBuilder builder, Offset<VipUiInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartVipUiInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<VipUiInfoDatas> EndVipUiInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<VipUiInfoDatas>(o);
  }
  public static void FinishVipUiInfoDatasBuffer(FlatBufferBuilder builder, Offset<VipUiInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
