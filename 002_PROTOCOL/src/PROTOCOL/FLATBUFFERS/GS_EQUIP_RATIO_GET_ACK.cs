// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries a vector of EQUIP_RATIO tables together with three scalars: MaterialGrade, NeedSilver
/// and NeedTime. A writer first builds each EQUIP_RATIO, collects their offsets into
/// CreateRatiosVector, then passes that VectorOffset and the scalars to Create and finishes the
/// buffer. A reader takes the count from RatiosLength and fetches each element by index. The
/// element tables and the vector must be complete before this table is started.
/// </summary>
public sealed class GS_EQUIP_RATIO_GET_ACK : Table {
  public static GS_EQUIP_RATIO_GET_ACK GetRootAsGS_EQUIP_RATIO_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_EQUIP_RATIO_GET_ACK(_bb, new GS_EQUIP_RATIO_GET_ACK()); }
  public static GS_EQUIP_RATIO_GET_ACK GetRootAsGS_EQUIP_RATIO_GET_ACK(ByteBuffer _bb, GS_EQUIP_RATIO_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIP_RATIO_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 both for a missing vector and for an empty one, so a loop up to this count needs no
  /// separate null check.
  /// </summary>
  public int RatiosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public EQUIP_RATIO GetRatios(int j) { return GetRatios(new EQUIP_RATIO(), j); }
  /// <summary>
  /// Each element is a four-byte relative offset, so element j sits at the vector start plus j*4,
  /// and __indirect resolves it to its table. For j = 2 this reads 8 bytes in. The method returns
  /// null only when the whole vector is absent.
  /// </summary>
  public EQUIP_RATIO GetRatios(EQUIP_RATIO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int MaterialGrade { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int NeedSilver { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long NeedTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_EQUIP_RATIO_GET_ACK> CreateGS_EQUIP_RATIO_GET_ACK(FlatBufferBuilder builder,
      VectorOffset RatiosOffset = default(VectorOffset),
      int MaterialGrade = 0,
      int NeedSilver = 0,
      long NeedTime = 0) {
    builder.StartObject(4);
    // Fields are added widest first: the long NeedTime goes before the ints and the offset, which
    // keeps alignment padding small. Slot numbers come from the Add methods, not from this order.
    GS_EQUIP_RATIO_GET_ACK.AddNeedTime(builder, NeedTime);
    GS_EQUIP_RATIO_GET_ACK.AddNeedSilver(builder, NeedSilver);
    GS_EQUIP_RATIO_GET_ACK.AddMaterialGrade(builder, MaterialGrade);
    GS_EQUIP_RATIO_GET_ACK.AddRatios(builder, RatiosOffset);
    return GS_EQUIP_RATIO_GET_ACK.EndGS_EQUIP_RATIO_GET_ACK(builder);
  }

  public static void StartGS_EQUIP_RATIO_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddRatios(FlatBufferBuilder builder, VectorOffset RatiosOffset) { builder.AddOffset(0, RatiosOffset.Value, 0); }
  public static void AddMaterialGrade(FlatBufferBuilder builder, int MaterialGrade) { builder.AddInt(1, MaterialGrade, 0); }
  public static void AddNeedSilver(FlatBufferBuilder builder, int NeedSilver) { builder.AddInt(2, NeedSilver, 0); }
  public static void AddNeedTime(FlatBufferBuilder builder, long NeedTime) { builder.AddLong(3, NeedTime, 0); }
  /// <summary>
  /// The builder writes back to front, so pushing the last offset first leaves data[0] at index 0
  /// when read. With three elements the loop adds data[2], then data[1], then data[0]. An empty
  /// array still yields a present, zero-length vector.
  /// </summary>
  public static VectorOffset CreateRatiosVector(FlatBufferBuilder builder, Offset<EQUIP_RATIO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller must add exactly numElems offsets in reverse order and then call
  /// builder.EndVector itself.
  /// </summary>
  public static void StartRatiosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_EQUIP_RATIO_GET_ACK> EndGS_EQUIP_RATIO_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIP_RATIO_GET_ACK>(o);
  }
  public static void FinishGS_EQUIP_RATIO_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EQUIP_RATIO_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
