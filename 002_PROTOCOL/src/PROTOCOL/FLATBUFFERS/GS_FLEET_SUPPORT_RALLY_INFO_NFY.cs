/*
 * Reads and builds a FlatBuffers table with one field: a vector of FLEET_SUPPORT_INFO tables in
 * slot 0. A reader wraps a received buffer with GetRootAs and indexes the vector. A writer builds
 * each child table and the vector of their offsets before starting this object, because the
 * builder cannot nest objects.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FLEET_SUPPORT_RALLY_INFO_NFY : Table {
  public static GS_FLEET_SUPPORT_RALLY_INFO_NFY GetRootAsGS_FLEET_SUPPORT_RALLY_INFO_NFY(ByteBuffer _bb) { return GetRootAsGS_FLEET_SUPPORT_RALLY_INFO_NFY(_bb, new GS_FLEET_SUPPORT_RALLY_INFO_NFY()); }
  /// <summary>
  /// The buffer begins with a 32-bit offset counted from Position. With Position 0 and a first int
  /// of 12, the table starts at byte 12.
  /// </summary>
  public static GS_FLEET_SUPPORT_RALLY_INFO_NFY GetRootAsGS_FLEET_SUPPORT_RALLY_INFO_NFY(ByteBuffer _bb, GS_FLEET_SUPPORT_RALLY_INFO_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FLEET_SUPPORT_RALLY_INFO_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public FLEET_SUPPORT_INFO GetFLEETSUPPORTINFOS(int j) { return GetFLEETSUPPORTINFOS(new FLEET_SUPPORT_INFO(), j); }
  /// <summary>
  /// Steps j four-byte entries into the vector and follows that relative offset to the child table.
  /// j must be below FLEETSUPPORTINFOSLength, and an absent vector gives null.
  /// </summary>
  public FLEET_SUPPORT_INFO GetFLEETSUPPORTINFOS(FLEET_SUPPORT_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int FLEETSUPPORTINFOSLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_FLEET_SUPPORT_RALLY_INFO_NFY> CreateGS_FLEET_SUPPORT_RALLY_INFO_NFY(FlatBufferBuilder builder,
      VectorOffset FLEET_SUPPORT_INFOSOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddFLEETSUPPORTINFOS(builder, FLEET_SUPPORT_INFOSOffset);
    return EndGS_FLEET_SUPPORT_RALLY_INFO_NFY(builder);
  }

  public static void StartGS_FLEET_SUPPORT_RALLY_INFO_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddFLEETSUPPORTINFOS(FlatBufferBuilder builder, VectorOffset FLEETSUPPORTINFOSOffset) { builder.AddOffset(0, FLEETSUPPORTINFOSOffset.Value, 0); }
  /// <summary>
  /// Adds offsets from last to first because the builder fills the buffer backward, which leaves
  /// data[0] first when read.
  /// </summary>
  public static VectorOffset CreateFLEETSUPPORTINFOSVector(FlatBufferBuilder builder, Offset<FLEET_SUPPORT_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartFLEETSUPPORTINFOSVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FLEET_SUPPORT_RALLY_INFO_NFY> EndGS_FLEET_SUPPORT_RALLY_INFO_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FLEET_SUPPORT_RALLY_INFO_NFY>(o);
  }
  public static void FinishGS_FLEET_SUPPORT_RALLY_INFO_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FLEET_SUPPORT_RALLY_INFO_NFY> offset) { builder.Finish(offset.Value); }
};

}
