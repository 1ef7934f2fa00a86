// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds two slots: int CityKind (0) and a vector of TROOP_USER table offsets (1).
/// </summary>
public sealed class GS_TRADECITY_TROOP_GET_ACK : Table {
  public static GS_TRADECITY_TROOP_GET_ACK GetRootAsGS_TRADECITY_TROOP_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_TROOP_GET_ACK(_bb, new GS_TRADECITY_TROOP_GET_ACK()); }
  /// <summary>
  /// The table start is the int at Position plus Position. Passing obj reuses an existing wrapper.
  /// </summary>
  public static GS_TRADECITY_TROOP_GET_ACK GetRootAsGS_TRADECITY_TROOP_GET_ACK(ByteBuffer _bb, GS_TRADECITY_TROOP_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_TROOP_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 1 is at vtable offset 6. An absent vector reads as length 0.
  /// </summary>
  public int TroopLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new TROOP_USER on every call. In a loop, passing one instance to the other
  /// overload avoids the extra allocations.
  /// </summary>
  public TROOP_USER GetTroop(int j) { return GetTroop(new TROOP_USER(), j); }
  /// <summary>
  /// Each vector element is a 4-byte offset, and __indirect follows element j's offset to that
  /// TROOP_USER table. When the vector is absent, this returns null rather than an empty wrapper.
  /// </summary>
  public TROOP_USER GetTroop(TROOP_USER obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GS_TRADECITY_TROOP_GET_ACK> CreateGS_TRADECITY_TROOP_GET_ACK(FlatBufferBuilder builder,
      int CityKind = 0,
      VectorOffset TroopOffset = default(VectorOffset)) {
    // Adds the vector offset before the int. Both are 4 bytes.
    builder.StartObject(2);
    GS_TRADECITY_TROOP_GET_ACK.AddTroop(builder, TroopOffset);
    GS_TRADECITY_TROOP_GET_ACK.AddCityKind(builder, CityKind);
    return GS_TRADECITY_TROOP_GET_ACK.EndGS_TRADECITY_TROOP_GET_ACK(builder);
  }

  public static void StartGS_TRADECITY_TROOP_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(0, CityKind, 0); }
  /// <summary>
  /// The vector must be finished before StartGS_TRADECITY_TROOP_GET_ACK. A default offset leaves
  /// the troop list out.
  /// </summary>
  public static void AddTroop(FlatBufferBuilder builder, VectorOffset TroopOffset) { builder.AddOffset(1, TroopOffset.Value, 0); }
  /// <summary>
  /// Every TROOP_USER table must be ended before the vector is started, since no table can be open
  /// during the vector. The reversed loop keeps data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateTroopVector(FlatBufferBuilder builder, Offset<TROOP_USER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems offsets in reverse order with builder.AddOffset, then call
  /// builder.EndVector.
  /// </summary>
  public static void StartTroopVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_TRADECITY_TROOP_GET_ACK> EndGS_TRADECITY_TROOP_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_TROOP_GET_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset. It must be the last call on the builder.
  /// </summary>
  public static void FinishGS_TRADECITY_TROOP_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_TROOP_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
