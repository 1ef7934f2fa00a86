// automatically generated, do not modify

namespace Datas
{
using FlatBuffers;

public sealed class HellEventInfoData : Table {
  public HellEventInfoData() {}
  public static HellEventInfoData GetRootAsHellEventInfoData(ByteBuffer _bb) { return GetRootAsHellEventInfoData(_bb, new HellEventInfoData()); }
  /// <summary>
  /// Adds the offset stored at the buffer's Position to that Position to get the table start, then
  /// binds obj there.
  /// </summary>
  public static HellEventInfoData GetRootAsHellEventInfoData(ByteBuffer _bb, HellEventInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HellEventInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A zero vtable entry means the field was omitted, so 0 is returned. This cannot be told apart
  /// from an explicit 0.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventAchivementKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair GetEventPointKindList(int j) { return GetEventPointKindList(new IntPair(), j); }
  /// <summary>
  /// IntPair elements sit inline, 8 bytes each, so there is no __indirect. For example, j = 2 reads
  /// 16 bytes past the vector start. An absent field gives null, and j is not checked against
  /// Length.
  /// </summary>
  public IntPair GetEventPointKindList(IntPair obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  /// <summary>
  /// Returns 0 when the list was omitted.
  /// </summary>
  public int EventPointKindListLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetEventPointKindCountList(int j) { return GetEventPointKindCountList(new IntPair(), j); }
  public IntPair GetEventPointKindCountList(IntPair obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int EventPointKindCountListLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// Both vector offsets must be built before this call, because they cannot be created while the
  /// table is open.
  /// </summary>
  public static Offset<HellEventInfoData> CreateHellEventInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int eventAchivementKind = 0,
      VectorOffset eventPointKindListOffset = default(VectorOffset),
      VectorOffset eventPointKindCountListOffset = default(VectorOffset)) {
    // The 4-byte vector offsets are added before the ints. None of these fields is 8 bytes, so the
    // order only affects layout, not which slot each field reads from.
    builder.StartObject(4);
    HellEventInfoData.AddEventPointKindCountList(builder, eventPointKindCountListOffset);
    HellEventInfoData.AddEventPointKindList(builder, eventPointKindListOffset);
    HellEventInfoData.AddEventAchivementKind(builder, eventAchivementKind);
    HellEventInfoData.AddKind(builder, kind);
    return HellEventInfoData.EndHellEventInfoData(builder);
  }

  public static void StartHellEventInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddEventAchivementKind(FlatBufferBuilder builder, int eventAchivementKind) { builder.AddInt(1, eventAchivementKind, 0); }
  public static void AddEventPointKindList(FlatBufferBuilder builder, VectorOffset eventPointKindListOffset) { builder.AddOffset(2, eventPointKindListOffset.Value, 0); }
  /// <summary>
  /// Starts a vector of inline pairs: 8-byte elements with 4-byte alignment. There is no Create
  /// helper, so the caller writes numElems pairs in reverse order, ends the vector, and passes the
  /// result to AddEventPointKindList.
  /// </summary>
  public static void StartEventPointKindListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void AddEventPointKindCountList(FlatBufferBuilder builder, VectorOffset eventPointKindCountListOffset) { builder.AddOffset(3, eventPointKindCountListOffset.Value, 0); }
  /// <summary>
  /// Same layout as the kind list: 8 bytes per pair, written last-to-first, then ended before this
  /// table starts.
  /// </summary>
  public static void StartEventPointKindCountListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  /// <summary>
  /// Closes the table opened by Start or Create and returns its offset, for use in a parent vector
  /// or by the builder's Finish.
  /// </summary>
  public static Offset<HellEventInfoData> EndHellEventInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HellEventInfoData>(o);
  }
};


}
