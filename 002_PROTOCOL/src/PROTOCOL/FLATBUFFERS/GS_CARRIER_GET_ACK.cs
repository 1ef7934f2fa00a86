// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_CARRIER_GET_ACK : Table {
  public static GS_CARRIER_GET_ACK GetRootAsGS_CARRIER_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_CARRIER_GET_ACK(_bb, new GS_CARRIER_GET_ACK()); }
  public static GS_CARRIER_GET_ACK GetRootAsGS_CARRIER_GET_ACK(ByteBuffer _bb, GS_CARRIER_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Three vector fields sit in slots 4, 6 and 8, each a list of offsets to nested tables. Each
  /// Length reads 0 when its field was not written.
  /// </summary>
  public int CarrierFreightLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public CARRIER_FREIGHT GetCarrierFreight(int j) { return GetCarrierFreight(new CARRIER_FREIGHT(), j); }
  /// <summary>
  /// Entry j is a 4-byte relative offset at __vector(o) + j × 4, so j = 3 reads the entry 12 bytes
  /// into the vector. __indirect turns that entry into the absolute position of the CARRIER_FREIGHT
  /// table. j is not range-checked, and null comes back when the vector is absent.
  /// </summary>
  public CARRIER_FREIGHT GetCarrierFreight(CARRIER_FREIGHT obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public CARRIER GetCarrier(int j) { return GetCarrier(new CARRIER(), j); }
  public CARRIER GetCarrier(CARRIER obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierPaintingLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public CARRIER_SAIL_PAINTING_INFO GetCarrierPainting(int j) { return GetCarrierPainting(new CARRIER_SAIL_PAINTING_INFO(), j); }
  public CARRIER_SAIL_PAINTING_INFO GetCarrierPainting(CARRIER_SAIL_PAINTING_INFO obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// EffectType is field 3, slot 10, placed after the three vectors. It reads 0 when absent.
  /// </summary>
  public int EffectType { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CARRIER_GET_ACK> CreateGS_CARRIER_GET_ACK(FlatBufferBuilder builder,
      VectorOffset CarrierFreightOffset = default(VectorOffset),
      VectorOffset CarrierOffset = default(VectorOffset),
      VectorOffset CarrierPaintingOffset = default(VectorOffset),
      int EffectType = 0) {
    // EffectType is added first, then the vector offsets from the last field to the first. All are
    // 4 bytes, so this order affects layout only, not which slot each value fills. Every vector
    // must already be finished on this builder.
    builder.StartObject(4);
    GS_CARRIER_GET_ACK.AddEffectType(builder, EffectType);
    GS_CARRIER_GET_ACK.AddCarrierPainting(builder, CarrierPaintingOffset);
    GS_CARRIER_GET_ACK.AddCarrier(builder, CarrierOffset);
    GS_CARRIER_GET_ACK.AddCarrierFreight(builder, CarrierFreightOffset);
    return GS_CARRIER_GET_ACK.EndGS_CARRIER_GET_ACK(builder);
  }

  public static void StartGS_CARRIER_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddCarrierFreight(FlatBufferBuilder builder, VectorOffset CarrierFreightOffset) { builder.AddOffset(0, CarrierFreightOffset.Value, 0); }
  public static void AddCarrier(FlatBufferBuilder builder, VectorOffset CarrierOffset) { builder.AddOffset(1, CarrierOffset.Value, 0); }
  public static void AddCarrierPainting(FlatBufferBuilder builder, VectorOffset CarrierPaintingOffset) { builder.AddOffset(2, CarrierPaintingOffset.Value, 0); }
  public static void AddEffectType(FlatBufferBuilder builder, int EffectType) { builder.AddInt(3, EffectType, 0); }
  /// <summary>
  /// Pushes offsets from the end of the array back to the start because the builder writes toward
  /// lower addresses, so the vector reads in the array's order. An empty array gives a vector of
  /// length 0.
  /// </summary>
  public static VectorOffset CreateCarrierFreightVector(FlatBufferBuilder builder, Offset<CARRIER_FREIGHT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateCarrierVector(FlatBufferBuilder builder, Offset<CARRIER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateCarrierPaintingVector(FlatBufferBuilder builder, Offset<CARRIER_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierPaintingVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CARRIER_GET_ACK> EndGS_CARRIER_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_GET_ACK>(o);
  }
  /// <summary>
  /// Use this only when this table is the message root. When it is nested inside
  /// GS_CARRIER_GET_NFY, the outer table is finished instead.
  /// </summary>
  public static void FinishGS_CARRIER_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
