/*
 * Three-byte struct of R, G and B bytes at offsets 0, 1 and 2.
 */
namespace Datas
{
using FlatBuffers;

public sealed class Rgb : Struct {
  public Rgb __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte R { get { return bb.Get(bb_pos + 0); } }
  public byte G { get { return bb.Get(bb_pos + 1); } }
  public byte B { get { return bb.Get(bb_pos + 2); } }

  public static Offset<Rgb> CreateRgb(FlatBufferBuilder builder, byte R, byte G, byte B) {
    // Alignment 1 adds no padding, and writing B first leaves R at offset 0.
    builder.Prep(1, 3);
    builder.PutByte(B);
    builder.PutByte(G);
    builder.PutByte(R);
    return new Offset<Rgb>(builder.Offset);
  }
};


}
