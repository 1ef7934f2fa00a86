/*
 * Fixed 4-byte struct of two shorts, Key at byte 0 and Value at byte 2.
 */
namespace Datas
{
using FlatBuffers;

public sealed class ShortPair : Struct {
  public ShortPair __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short Key { get { return bb.GetShort(bb_pos + 0); } }
  public short Value { get { return bb.GetShort(bb_pos + 2); } }

  public static Offset<ShortPair> CreateShortPair(FlatBufferBuilder builder, short Key, short Value) {
    // Aligns to 2 and writes Value first so Key lands at byte 0.
    builder.Prep(2, 4);
    builder.PutShort(Value);
    builder.PutShort(Key);
    return new Offset<ShortPair>(builder.Offset);
  }
};


}
