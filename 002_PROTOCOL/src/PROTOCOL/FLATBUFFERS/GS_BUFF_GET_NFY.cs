// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Carries one field, a vector of BUFF tables in slot 0.
/// </summary>
public sealed class GS_BUFF_GET_NFY : Table {
  public static GS_BUFF_GET_NFY GetRootAsGS_BUFF_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_BUFF_GET_NFY(_bb, new GS_BUFF_GET_NFY()); }
  public static GS_BUFF_GET_NFY GetRootAsGS_BUFF_GET_NFY(ByteBuffer _bb, GS_BUFF_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BUFF_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BUFF GetBuffs(int j) { return GetBuffs(new BUFF(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so element j sits at vector start + 4j, and
  /// __indirect follows it to the BUFF table. Passing obj lets a loop reuse one instance instead of
  /// allocating a new one. Returns null when the vector is absent, and j should stay below
  /// BuffsLength.
  /// </summary>
  public BUFF GetBuffs(BUFF obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 both for an absent vector and for an empty one.
  /// </summary>
  public int BuffsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_BUFF_GET_NFY> CreateGS_BUFF_GET_NFY(FlatBufferBuilder builder,
      VectorOffset BuffsOffset = default(VectorOffset)) {
    // BuffsOffset must come from CreateBuffsVector, or from StartBuffsVector followed by
    // EndVector, and it must be built before this StartObject.
    builder.StartObject(1);
    GS_BUFF_GET_NFY.AddBuffs(builder, BuffsOffset);
    return GS_BUFF_GET_NFY.EndGS_BUFF_GET_NFY(builder);
  }

  public static void StartGS_BUFF_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBuffs(FlatBufferBuilder builder, VectorOffset BuffsOffset) { builder.AddOffset(0, BuffsOffset.Value, 0); }
  /// <summary>
  /// Each BUFF must be finished with its own End call before this one. Offsets are pushed in
  /// reverse so data[0] becomes element 0; for data of length 3 the loop adds data[2], then
  /// data[1], then data[0].
  /// </summary>
  public static VectorOffset CreateBuffsVector(FlatBufferBuilder builder, Offset<BUFF>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems offsets in reverse order and then call builder.EndVector.
  /// </summary>
  public static void StartBuffsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_BUFF_GET_NFY> EndGS_BUFF_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BUFF_GET_NFY>(o);
  }
  public static void FinishGS_BUFF_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_BUFF_GET_NFY> offset) { builder.Finish(offset.Value); }
};


}
