// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUFF_INFO_NFY : Table {
  public static GS_GUILD_BUFF_INFO_NFY GetRootAsGS_GUILD_BUFF_INFO_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUFF_INFO_NFY(_bb, new GS_GUILD_BUFF_INFO_NFY()); }
  public static GS_GUILD_BUFF_INFO_NFY GetRootAsGS_GUILD_BUFF_INFO_NFY(ByteBuffer _bb, GS_GUILD_BUFF_INFO_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUFF_INFO_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the vector field is absent, so a loop from 0 to BuffInfoLength runs zero times
  /// on a message without buff data.
  /// </summary>
  public int BuffInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new GUILD_BUFF on every call. The overload that takes obj lets a loop reuse one
  /// accessor.
  /// </summary>
  public GUILD_BUFF GetBuffInfo(int j) { return GetBuffInfo(new GUILD_BUFF(), j); }
  /// <summary>
  /// Each vector element is a 4-byte uoffset, so element j sits at __vector(o) + j × 4 and
  /// __indirect follows it to its GUILD_BUFF table. For example, j = 2 reads 8 bytes past the first
  /// element. j must be below BuffInfoLength.
  /// </summary>
  public GUILD_BUFF GetBuffInfo(GUILD_BUFF obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GS_GUILD_BUFF_INFO_NFY> CreateGS_GUILD_BUFF_INFO_NFY(FlatBufferBuilder builder,
      VectorOffset BuffInfoOffset = default(VectorOffset)) {
    // The vector passed in must be created with CreateBuffInfoVector before StartObject, because
    // nested data cannot be built while this table is open.
    builder.StartObject(1);
    // A default VectorOffset of 0 is skipped, so BuffInfoLength then reads 0 and GetBuffInfo
    // returns null.
    GS_GUILD_BUFF_INFO_NFY.AddBuffInfo(builder, BuffInfoOffset);
    return GS_GUILD_BUFF_INFO_NFY.EndGS_GUILD_BUFF_INFO_NFY(builder);
  }

  public static void StartGS_GUILD_BUFF_INFO_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBuffInfo(FlatBufferBuilder builder, VectorOffset BuffInfoOffset) { builder.AddOffset(0, BuffInfoOffset.Value, 0); }
  /// <summary>
  /// The builder writes from back to front, so elements are added from the last index down, and the
  /// finished vector reads in the original array order. Each GUILD_BUFF offset must already be
  /// finished in the same builder. An empty array gives a valid zero-length vector.
  /// </summary>
  public static VectorOffset CreateBuffInfoVector(FlatBufferBuilder builder, Offset<GUILD_BUFF>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// On the manual path, add numElems offsets in reverse order after this call and close with
  /// builder.EndVector.
  /// </summary>
  public static void StartBuffInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_BUFF_INFO_NFY> EndGS_GUILD_BUFF_INFO_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUFF_INFO_NFY>(o);
  }
  /// <summary>
  /// Writes the root uoffset read by GetRootAsGS_GUILD_BUFF_INFO_NFY. It must be the last step on
  /// the builder.
  /// </summary>
  public static void FinishGS_GUILD_BUFF_INFO_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUFF_INFO_NFY> offset) { builder.Finish(offset.Value); }
};


}
