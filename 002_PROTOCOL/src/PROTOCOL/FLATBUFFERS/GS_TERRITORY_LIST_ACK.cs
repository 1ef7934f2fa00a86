/*
 * Carries a single vector of TERRITORY tables in slot 0 of a FlatBuffers table. Readers get the
 * count from TerritoriesLength and fetch element j through GetTerritories. Writers first build
 * each TERRITORY table and pack their offsets with CreateTerritoriesVector, or with
 * StartTerritoriesVector plus their own adds. They then pass the resulting VectorOffset to Create,
 * or to AddTerritories between Start and End.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_LIST_ACK : Table {
  public GS_TERRITORY_LIST_ACK() { }
  public static GS_TERRITORY_LIST_ACK GetRootAsGS_TERRITORY_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_LIST_ACK(_bb, new GS_TERRITORY_LIST_ACK()); }
  public static GS_TERRITORY_LIST_ACK GetRootAsGS_TERRITORY_LIST_ACK(ByteBuffer _bb, GS_TERRITORY_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public TERRITORY GetTerritories(int j) { return GetTerritories(new TERRITORY(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at the vector start plus j × 4; for example, j = 3 reads 12 bytes
  /// in. j is not checked against the length. Null comes back only when the whole vector is absent.
  /// </summary>
  public TERRITORY GetTerritories(TERRITORY obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector was never added, so a loop bounded by this length runs zero times on
  /// an absent field.
  /// </summary>
  public int TerritoriesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_TERRITORY_LIST_ACK> CreateGS_TERRITORY_LIST_ACK(FlatBufferBuilder builder,
      VectorOffset TerritoriesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_TERRITORY_LIST_ACK.AddTerritories(builder, TerritoriesOffset);
    return GS_TERRITORY_LIST_ACK.EndGS_TERRITORY_LIST_ACK(builder);
  }

  public static void StartGS_TERRITORY_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddTerritories(FlatBufferBuilder builder, VectorOffset TerritoriesOffset) { builder.AddOffset(0, TerritoriesOffset.Value, 0); }
  /// <summary>
  /// Offsets are added from the last element to the first because the builder fills the buffer
  /// backwards. An empty array still produces a zero-length vector.
  /// </summary>
  public static VectorOffset CreateTerritoriesVector(FlatBufferBuilder builder, Offset<TERRITORY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTerritoriesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_TERRITORY_LIST_ACK> EndGS_TERRITORY_LIST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_LIST_ACK>(o);
  }
  public static void FinishGS_TERRITORY_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_LIST_ACK> offset) { builder.Finish(offset.Value); }
};


}
