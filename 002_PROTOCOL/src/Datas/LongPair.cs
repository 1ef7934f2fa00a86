/*
 * Fixed 16-byte struct of two longs, Key at byte 0 and Value at byte 8.
 */
namespace Datas
{
using FlatBuffers;

public sealed class LongPair : Struct {
  public LongPair __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long Key { get { return bb.GetLong(bb_pos + 0); } }
  public long Value { get { return bb.GetLong(bb_pos + 8); } }

  public static Offset<LongPair> CreateLongPair(FlatBufferBuilder builder, long Key, long Value) {
    // Aligns to 8 so both longs sit on 8-byte boundaries.
    builder.Prep(8, 16);
    builder.PutLong(Value);
    builder.PutLong(Key);
    return new Offset<LongPair>(builder.Offset);
  }
};


}
