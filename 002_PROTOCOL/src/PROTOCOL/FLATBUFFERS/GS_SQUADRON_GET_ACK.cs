/*
 * Carries two lists of SQUADRON tables, a main list and a bunker list, plus a Refresh flag. A
 * reader binds through GetRootAsGS_SQUADRON_GET_ACK and walks each list by index up to its Length
 * property. A missing list gives length 0, and its element getter returns null. A writer builds
 * every SQUADRON first, packs them with the Create...Vector helpers, and passes the offsets to
 * CreateGS_SQUADRON_GET_ACK before calling Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_SQUADRON_GET_ACK : Table {
  public static GS_SQUADRON_GET_ACK GetRootAsGS_SQUADRON_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_GET_ACK(_bb, new GS_SQUADRON_GET_ACK()); }
  public static GS_SQUADRON_GET_ACK GetRootAsGS_SQUADRON_GET_ACK(ByteBuffer _bb, GS_SQUADRON_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public SQUADRON GetSquadrons(int j) { return GetSquadrons(new SQUADRON(), j); }
  /// <summary>
  /// Vtable offset 4 is slot 0. The element lies at the vector start plus j*4 and is reached
  /// through its relative offset. j is not checked against SquadronsLength.
  /// </summary>
  public SQUADRON GetSquadrons(SQUADRON obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON GetBunkerSquadrons(int j) { return GetBunkerSquadrons(new SQUADRON(), j); }
  /// <summary>
  /// Same lookup as GetSquadrons, but through slot 1 at vtable offset 6.
  /// </summary>
  public SQUADRON GetBunkerSquadrons(SQUADRON obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BunkerSquadronsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Stored as one byte, so any nonzero byte reads true and a missing field reads false.
  /// </summary>
  public bool Refresh { get { int o = __offset(8); return o != 0 ? 0!=bb.Get(o + bb_pos) : false; } }

  public static FlatBuffers.Offset<GS_SQUADRON_GET_ACK> CreateGS_SQUADRON_GET_ACK(FlatBufferBuilder builder,
      VectorOffset SquadronsOffset = default(VectorOffset),
      VectorOffset bunkerSquadronsOffset = default(VectorOffset),
      bool Refresh = false) {
    builder.StartObject(3);
    // The vector offsets go in before the 1-byte flag to keep padding small.
    GS_SQUADRON_GET_ACK.AddBunkerSquadrons(builder, bunkerSquadronsOffset);
    GS_SQUADRON_GET_ACK.AddSquadrons(builder, SquadronsOffset);
    GS_SQUADRON_GET_ACK.AddRefresh(builder, Refresh);
    return GS_SQUADRON_GET_ACK.EndGS_SQUADRON_GET_ACK(builder);
  }

  public static void StartGS_SQUADRON_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddSquadrons(FlatBufferBuilder builder, VectorOffset SquadronsOffset) { builder.AddOffset(0, SquadronsOffset.Value, 0); }
  /// <summary>
  /// Offsets are added in reverse so that data[0] reads back as element 0. The SQUADRON tables must
  /// be ended before StartVector.
  /// </summary>
  public static VectorOffset CreateSquadronsVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBunkerSquadrons(FlatBufferBuilder builder, VectorOffset bunkerSquadronsOffset) { builder.AddOffset(1, bunkerSquadronsOffset.Value, 0); }
  public static VectorOffset CreateBunkerSquadronsVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBunkerSquadronsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// With a default of false, a false Refresh is normally left out of the buffer, and readers still
  /// get false.
  /// </summary>
  public static void AddRefresh(FlatBufferBuilder builder, bool Refresh) { builder.AddBool(2, Refresh, false); }
  public static Offset<GS_SQUADRON_GET_ACK> EndGS_SQUADRON_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_GET_ACK>(o);
  }
  public static void FinishGS_SQUADRON_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
