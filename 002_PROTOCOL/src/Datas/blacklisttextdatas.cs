/*
 * Keeps a list of BlacklistTextData entries as the root of a FlatBuffers buffer. Writers end each
 * entry, build the offset vector with CreateBlacklistTextsVector, wrap it with
 * CreateBlacklistTextDatas and finish the buffer. Readers start at GetRootAsBlacklistTextDatas and
 * walk GetBlacklistTexts from 0 to BlacklistTextsLength - 1.
 */
namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class BlacklistTextDatas : Table {
  public BlacklistTextDatas() { }
  public static BlacklistTextDatas GetRootAsBlacklistTextDatas(ByteBuffer _bb) { return GetRootAsBlacklistTextDatas(_bb, new BlacklistTextDatas()); }
  public static BlacklistTextDatas GetRootAsBlacklistTextDatas(ByteBuffer _bb, BlacklistTextDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BlacklistTextDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BlacklistTextData GetBlacklistTexts(int j) { return GetBlacklistTexts(new BlacklistTextData(), j); }
  /// <summary>
  /// Finds the element at j*4 and follows its relative offset to the entry table. A missing vector
  /// gives null, and j is not checked against the length.
  /// </summary>
  public BlacklistTextData GetBlacklistTexts(BlacklistTextData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Gives 0 when the vector is absent, the same as an empty list.
  /// </summary>
  public int BlacklistTextsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BlacklistTextDatas> CreateBlacklistTextDatas(FlatBufferBuilder builder,
      VectorOffset blacklistTextsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    BlacklistTextDatas.AddBlacklistTexts(builder, blacklistTextsOffset);
    return BlacklistTextDatas.EndBlacklistTextDatas(builder);
  }

  public static void StartBlacklistTextDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBlacklistTexts(FlatBufferBuilder builder, VectorOffset blacklistTextsOffset) { builder.AddOffset(0, blacklistTextsOffset.Value, 0); }
  /// <summary>
  /// Elements go in from the last to the first because the builder prepends, so index 0 of the
  /// result is data[0].
  /// </summary>
  public static VectorOffset CreateBlacklistTextsVector(FlatBufferBuilder builder, Offset<BlacklistTextData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual form: after this call push numElems offsets in reverse order, then call EndVector.
  /// </summary>
  public static void StartBlacklistTextsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BlacklistTextDatas> EndBlacklistTextDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BlacklistTextDatas>(o);
  }
  /// <summary>
  /// Records the root offset at the front of the finished buffer, which GetRootAsBlacklistTextDatas
  /// reads.
  /// </summary>
  public static void FinishBlacklistTextDatasBuffer(FlatBufferBuilder builder, Offset<BlacklistTextDatas> offset) { builder.Finish(offset.Value); }
};

}
