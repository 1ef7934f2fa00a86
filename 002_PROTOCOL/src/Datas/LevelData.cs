/*
 * Fixed 12-byte struct of three ints, with Min, Max and Step at bytes 0, 4 and 8.
 */
namespace Datas
{
using FlatBuffers;

public sealed class LevelData : Struct {
  public LevelData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Min { get { return bb.GetInt(bb_pos + 0); } }
  public int Max { get { return bb.GetInt(bb_pos + 4); } }
  public int Step { get { return bb.GetInt(bb_pos + 8); } }

  public static Offset<LevelData> CreateLevelData(FlatBufferBuilder builder, int Min, int Max, int Step) {
    // Fields are written in reverse so that Min lands at byte 0 of the struct.
    builder.Prep(4, 12);
    builder.PutInt(Step);
    builder.PutInt(Max);
    builder.PutInt(Min);
    return new Offset<LevelData>(builder.Offset);
  }
};


}
