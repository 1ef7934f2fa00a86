/*
 * Fixed 8-byte struct of two ints, Key at byte 0 and Value at byte 4, stored inline.
 */
namespace Datas
{
using FlatBuffers;

public sealed class IntPair : Struct {
  public IntPair __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Key { get { return bb.GetInt(bb_pos + 0); } }
  public int Value { get { return bb.GetInt(bb_pos + 4); } }

  public static Offset<IntPair> CreateIntPair(FlatBufferBuilder builder, int Key, int Value) {
    // Value is written first because the builder writes downward.
    builder.Prep(4, 8);
    builder.PutInt(Value);
    builder.PutInt(Key);
    return new Offset<IntPair>(builder.Offset);
  }
};


}
