// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_CARRIER_HOSPITAL_GET_ACK : Table {
  public static GS_CARRIER_HOSPITAL_GET_ACK GetRootAsGS_CARRIER_HOSPITAL_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_CARRIER_HOSPITAL_GET_ACK(_bb, new GS_CARRIER_HOSPITAL_GET_ACK()); }
  public static GS_CARRIER_HOSPITAL_GET_ACK GetRootAsGS_CARRIER_HOSPITAL_GET_ACK(ByteBuffer _bb, GS_CARRIER_HOSPITAL_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_HOSPITAL_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// CarrierID is a 4-byte int in slot 4 and reads 0 when absent.
  /// </summary>
  public int CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each of the three int vectors carries its own length prefix, and nothing in this class ties
  /// those lengths together.
  /// </summary>
  public int UnitCountLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j is read 4 × j bytes past the vector start, so j = 5 reads offset 20. Indices outside
  /// 0..UnitCountLength-1 are not checked, and an absent vector gives 0 for every j.
  /// </summary>
  public int GetUnitCount(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns null when the field is absent. Otherwise it returns a segment over the vector's raw
  /// bytes, four per element in little-endian order.
  /// </summary>
  public ArraySegment<byte>? GetUnitCountBytes() { return __vector_as_arraysegment(6); }
  public int UnitCureCountLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int GetUnitCureCount(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetUnitCureCountBytes() { return __vector_as_arraysegment(8); }
  public int UnitKindLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public int GetUnitKind(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetUnitKindBytes() { return __vector_as_arraysegment(10); }

  public static Offset<GS_CARRIER_HOSPITAL_GET_ACK> CreateGS_CARRIER_HOSPITAL_GET_ACK(FlatBufferBuilder builder,
      int CarrierID = 0,
      VectorOffset UnitCountOffset = default(VectorOffset),
      VectorOffset UnitCureCountOffset = default(VectorOffset),
      VectorOffset UnitKindOffset = default(VectorOffset)) {
    // Vector offsets are added from field 3 down to field 1, with CarrierID last. Each is 4 bytes,
    // so this order only affects layout. All three vectors must be built on this builder before
    // this call, and any left at default are omitted.
    builder.StartObject(4);
    GS_CARRIER_HOSPITAL_GET_ACK.AddUnitKind(builder, UnitKindOffset);
    GS_CARRIER_HOSPITAL_GET_ACK.AddUnitCureCount(builder, UnitCureCountOffset);
    GS_CARRIER_HOSPITAL_GET_ACK.AddUnitCount(builder, UnitCountOffset);
    GS_CARRIER_HOSPITAL_GET_ACK.AddCarrierID(builder, CarrierID);
    return GS_CARRIER_HOSPITAL_GET_ACK.EndGS_CARRIER_HOSPITAL_GET_ACK(builder);
  }

  public static void StartGS_CARRIER_HOSPITAL_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddCarrierID(FlatBufferBuilder builder, int CarrierID) { builder.AddInt(0, CarrierID, 0); }
  public static void AddUnitCount(FlatBufferBuilder builder, VectorOffset UnitCountOffset) { builder.AddOffset(1, UnitCountOffset.Value, 0); }
  public static void AddUnitCureCount(FlatBufferBuilder builder, VectorOffset UnitCureCountOffset) { builder.AddOffset(2, UnitCureCountOffset.Value, 0); }
  public static void AddUnitKind(FlatBufferBuilder builder, VectorOffset UnitKindOffset) { builder.AddOffset(3, UnitKindOffset.Value, 0); }
  /// <summary>
  /// Writes data from the last index to the first because the builder fills from the end, so the
  /// finished vector reads back in the array's original order. A null array throws when data.Length
  /// is read.
  /// </summary>
  public static VectorOffset CreateUnitCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For callers that fill the vector themselves: add numElems ints in reverse order, call
  /// builder.EndVector, and pass the result to AddUnitCount.
  /// </summary>
  public static void StartUnitCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateUnitCureCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartUnitCureCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateUnitKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartUnitKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CARRIER_HOSPITAL_GET_ACK> EndGS_CARRIER_HOSPITAL_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_HOSPITAL_GET_ACK>(o);
  }
  public static void FinishGS_CARRIER_HOSPITAL_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_HOSPITAL_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
