/*
 * Fixed 12-byte struct of three ints, First, Second and Third at bytes 0, 4 and 8, stored inline
 * in vectors or tables.
 */
namespace Datas
{
using FlatBuffers;

public sealed class IntTriple : Struct {
  public IntTriple __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int First { get { return bb.GetInt(bb_pos + 0); } }
  public int Second { get { return bb.GetInt(bb_pos + 4); } }
  public int Third { get { return bb.GetInt(bb_pos + 8); } }

  public static Offset<IntTriple> CreateIntTriple(FlatBufferBuilder builder, int First, int Second, int Third) {
    // Writing Third first leaves First at the lowest address.
    builder.Prep(4, 12);
    builder.PutInt(Third);
    builder.PutInt(Second);
    builder.PutInt(First);
    return new Offset<IntTriple>(builder.Offset);
  }
};


}
