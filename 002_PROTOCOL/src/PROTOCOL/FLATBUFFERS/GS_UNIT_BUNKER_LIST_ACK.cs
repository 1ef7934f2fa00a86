namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// 항구 유닛 보관소 정보
public sealed class GS_UNIT_BUNKER_LIST_ACK : Table {
  public static GS_UNIT_BUNKER_LIST_ACK GetRootAsGS_UNIT_BUNKER_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_UNIT_BUNKER_LIST_ACK(_bb, new GS_UNIT_BUNKER_LIST_ACK()); }
  public static GS_UNIT_BUNKER_LIST_ACK GetRootAsGS_UNIT_BUNKER_LIST_ACK(ByteBuffer _bb, GS_UNIT_BUNKER_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_UNIT_BUNKER_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 함선
  public SHIP GetShipDataInfo(int j) { return GetShipDataInfo(new SHIP(), j); }
  public SHIP GetShipDataInfo(SHIP obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipDataInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// 범선 도색 정보
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(int j) { return GetShipSailPaintingInfo(new SHIP_SAIL_PAINTING_INFO(), j); }
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(SHIP_SAIL_PAINTING_INFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipSailPaintingInfoLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// 함선 병력에 따른 업그레이드 충족 정도
  public int GetShipUpgradePointByCrew(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ShipUpgradePointByCrewLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<int> GetShipUpgradePointByCrewBytes() { return __vector_as_span<int>(8); }
#else
  public ArraySegment<byte>? GetShipUpgradePointByCrewBytes() { return __vector_as_arraysegment(8); }
#endif
  /// 편대
  public SQUADRON GetSquadronDataInfo(int j) { return GetSquadronDataInfo(new SQUADRON(), j); }
  public SQUADRON GetSquadronDataInfo(SQUADRON obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronDataInfoLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_UNIT_BUNKER_LIST_ACK> CreateGS_UNIT_BUNKER_LIST_ACK(FlatBufferBuilder builder,
      VectorOffset ShipDataInfoOffset = default(VectorOffset),
      VectorOffset ShipSailPaintingInfoOffset = default(VectorOffset),
      VectorOffset ShipUpgradePointByCrewOffset = default(VectorOffset),
      VectorOffset SquadronDataInfoOffset = default(VectorOffset)) {
    builder.StartObject(4);
    GS_UNIT_BUNKER_LIST_ACK.AddSquadronDataInfo(builder, SquadronDataInfoOffset);
    GS_UNIT_BUNKER_LIST_ACK.AddShipUpgradePointByCrew(builder, ShipUpgradePointByCrewOffset);
    GS_UNIT_BUNKER_LIST_ACK.AddShipSailPaintingInfo(builder, ShipSailPaintingInfoOffset);
    GS_UNIT_BUNKER_LIST_ACK.AddShipDataInfo(builder, ShipDataInfoOffset);
    return GS_UNIT_BUNKER_LIST_ACK.EndGS_UNIT_BUNKER_LIST_ACK(builder);
  }

  public static void StartGS_UNIT_BUNKER_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddShipDataInfo(FlatBufferBuilder builder, VectorOffset ShipDataInfoOffset) { builder.AddOffset(0, ShipDataInfoOffset.Value, 0); }
  public static VectorOffset CreateShipDataInfoVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipDataInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipSailPaintingInfo(FlatBufferBuilder builder, VectorOffset ShipSailPaintingInfoOffset) { builder.AddOffset(1, ShipSailPaintingInfoOffset.Value, 0); }
  public static VectorOffset CreateShipSailPaintingInfoVector(FlatBufferBuilder builder, Offset<SHIP_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipSailPaintingInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipUpgradePointByCrew(FlatBufferBuilder builder, VectorOffset ShipUpgradePointByCrewOffset) { builder.AddOffset(2, ShipUpgradePointByCrewOffset.Value, 0); }
  public static VectorOffset CreateShipUpgradePointByCrewVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipUpgradePointByCrewVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddSquadronDataInfo(FlatBufferBuilder builder, VectorOffset SquadronDataInfoOffset) { builder.AddOffset(3, SquadronDataInfoOffset.Value, 0); }
  public static VectorOffset CreateSquadronDataInfoVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronDataInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_UNIT_BUNKER_LIST_ACK> EndGS_UNIT_BUNKER_LIST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_UNIT_BUNKER_LIST_ACK>(o);
  }
  public static void FinishGS_UNIT_BUNKER_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_UNIT_BUNKER_LIST_ACK> offset) { builder.Finish(offset.Value); }
};


}
