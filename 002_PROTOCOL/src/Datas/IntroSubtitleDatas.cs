/*
 * Wraps a FlatBuffers table that lists IntroSubtitleData entries, used both to read a finished
 * buffer and to write one. A reader calls GetRootAsIntroSubtitleDatas, checks
 * IntroSubtitlesLength, then fetches entries by index, each viewing the shared ByteBuffer. A
 * writer must finish every entry and the offset vector before StartIntroSubtitleDatas, since the
 * builder cannot nest objects, and ends with FinishIntroSubtitleDatasBuffer.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class IntroSubtitleDatas : Table {
  public static IntroSubtitleDatas GetRootAsIntroSubtitleDatas(ByteBuffer _bb) { return GetRootAsIntroSubtitleDatas(_bb, new IntroSubtitleDatas()); }
  public static IntroSubtitleDatas GetRootAsIntroSubtitleDatas(ByteBuffer _bb, IntroSubtitleDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public IntroSubtitleDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public IntroSubtitleData GetIntroSubtitles(int j) { return GetIntroSubtitles(new IntroSubtitleData(), j); }
  public IntroSubtitleData GetIntroSubtitles(IntroSubtitleData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector field is absent, for example when the table was built with the
  /// default VectorOffset, whose value equals the field default of 0 and so is not written.
  /// </summary>
  public int IntroSubtitlesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<IntroSubtitleDatas> CreateIntroSubtitleDatas(FlatBufferBuilder builder,
      VectorOffset introSubtitlesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddIntroSubtitles(builder, introSubtitlesOffset);
    return EndIntroSubtitleDatas(builder);
  }

  public static void StartIntroSubtitleDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddIntroSubtitles(FlatBufferBuilder builder, VectorOffset introSubtitlesOffset) { builder.AddOffset(0, introSubtitlesOffset.Value, 0); }
  public static VectorOffset CreateIntroSubtitlesVector(FlatBufferBuilder builder, Offset<IntroSubtitleData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartIntroSubtitlesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<IntroSubtitleDatas> EndIntroSubtitleDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<IntroSubtitleDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsIntroSubtitleDatas reads back; call it once, after
  /// EndIntroSubtitleDatas.
  /// </summary>
  public static void FinishIntroSubtitleDatasBuffer(FlatBufferBuilder builder, Offset<IntroSubtitleDatas> offset) { builder.Finish(offset.Value); }
}


}
