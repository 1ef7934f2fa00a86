// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The root table of a buffer that holds a list of GamblinghouseData entries. Writers finish every
/// entry, gather their offsets with CreateGamblinghousesVector, open this table with
/// CreateGamblinghouseDatas, and call FinishGamblinghouseDatasBuffer last. Readers call
/// GetRootAsGamblinghouseDatas and index the list with GetGamblinghouses, bounded by
/// GamblinghousesLength. Nothing is copied out of the buffer, so it must stay unchanged while
/// readers use it.
/// </summary>
public sealed class GamblinghouseDatas : Table {
  public static GamblinghouseDatas GetRootAsGamblinghouseDatas(ByteBuffer _bb) { return GetRootAsGamblinghouseDatas(_bb, new GamblinghouseDatas()); }
  public static GamblinghouseDatas GetRootAsGamblinghouseDatas(ByteBuffer _bb, GamblinghouseDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GamblinghouseDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Gives 0 when the vector was never written.
  /// </summary>
  public int GamblinghousesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public GamblinghouseData GetGamblinghouses(int j) { return GetGamblinghouses(new GamblinghouseData(), j); }
  /// <summary>
  /// Reads the 4-byte offset at vector start plus j * 4 and follows it with __indirect to the
  /// entry's table. Callers bound j by GamblinghousesLength.
  /// </summary>
  public GamblinghouseData GetGamblinghouses(GamblinghouseData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GamblinghouseDatas> CreateGamblinghouseDatas(FlatBufferBuilder builder,
      VectorOffset gamblinghousesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GamblinghouseDatas.AddGamblinghouses(builder, gamblinghousesOffset);
    return GamblinghouseDatas.EndGamblinghouseDatas(builder);
  }

  public static void StartGamblinghouseDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGamblinghouses(FlatBufferBuilder builder, VectorOffset gamblinghousesOffset) { builder.AddOffset(0, gamblinghousesOffset.Value, 0); }
  /// <summary>
  /// The pushes run from the last element to the first, so read order matches array order.
  /// </summary>
  public static VectorOffset CreateGamblinghousesVector(FlatBufferBuilder builder, Offset<GamblinghouseData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGamblinghousesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GamblinghouseDatas> EndGamblinghouseDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GamblinghouseDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGamblinghouseDatas reads back. It must be the last call
  /// on the builder for this buffer.
  /// </summary>
  public static void FinishGamblinghouseDatasBuffer(FlatBufferBuilder builder, Offset<GamblinghouseDatas> offset) { builder.Finish(offset.Value); }
};


}
