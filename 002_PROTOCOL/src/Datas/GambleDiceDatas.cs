// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The root table of a buffer that holds a vector of GambleDiceData tables. Every GambleDiceData
/// must be finished before CreateGambleDicesVector gathers their offsets, and that vector must
/// exist before CreateGambleDiceDatas opens this table. FinishGambleDiceDatasBuffer then writes the
/// root offset that GetRootAsGambleDiceDatas later reads from the buffer's position.
/// </summary>
public sealed class GambleDiceDatas : Table {
  public static GambleDiceDatas GetRootAsGambleDiceDatas(ByteBuffer _bb) { return GetRootAsGambleDiceDatas(_bb, new GambleDiceDatas()); }
  /// <summary>
  /// Reads the 4-byte root offset stored at the buffer's current position and adds that position to
  /// find the table. No check is made that the bytes really hold a GambleDiceDatas.
  /// </summary>
  public static GambleDiceDatas GetRootAsGambleDiceDatas(ByteBuffer _bb, GambleDiceDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GambleDiceDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the vector is absent as well as when it is empty.
  /// </summary>
  public int GambleDicesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public GambleDiceData GetGambleDices(int j) { return GetGambleDices(new GambleDiceData(), j); }
  /// <summary>
  /// Returns null only when the vector field is missing. An index at or past GambleDicesLength
  /// reads unrelated bytes, so callers keep j in range. The obj overload reuses one instance for
  /// every element.
  /// </summary>
  public GambleDiceData GetGambleDices(GambleDiceData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GambleDiceDatas> CreateGambleDiceDatas(FlatBufferBuilder builder,
      VectorOffset gambleDicesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GambleDiceDatas.AddGambleDices(builder, gambleDicesOffset);
    return GambleDiceDatas.EndGambleDiceDatas(builder);
  }

  public static void StartGambleDiceDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGambleDices(FlatBufferBuilder builder, VectorOffset gambleDicesOffset) { builder.AddOffset(0, gambleDicesOffset.Value, 0); }
  /// <summary>
  /// The offsets are added in reverse because the builder writes toward the front of its buffer.
  /// For three items it pushes data[2], then data[1], then data[0].
  /// </summary>
  public static VectorOffset CreateGambleDicesVector(FlatBufferBuilder builder, Offset<GambleDiceData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGambleDicesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GambleDiceDatas> EndGambleDiceDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GambleDiceDatas>(o);
  }
  public static void FinishGambleDiceDatasBuffer(FlatBufferBuilder builder, Offset<GambleDiceDatas> offset) { builder.Finish(offset.Value); }
};


}
