/*
 * Reads and writes one blacklist text entry in FlatBuffers form: an integer Index and a Text
 * string. The string must be created in the builder before CreateBlacklistTextData or
 * StartBlacklistTextData, because the builder can't build a string while a table is open.
 */
namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class BlacklistTextData : Table {
  public BlacklistTextData() { }
  public static BlacklistTextData GetRootAsBlacklistTextData(ByteBuffer _bb) { return GetRootAsBlacklistTextData(_bb, new BlacklistTextData()); }
  public static BlacklistTextData GetRootAsBlacklistTextData(ByteBuffer _bb, BlacklistTextData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BlacklistTextData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// 【不用填写，自动】[唯一索引字段]
  /// </summary>
  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 历史词汇
  /// </summary>
  public string Text { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Gives Text as raw UTF-8 bytes without decoding, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetTextBytes() { return __vector_as_arraysegment(6); }

  /// <summary>
  /// With the default arguments both slots are left out: index 0 and an empty text offset equal the
  /// defaults, so Index reads 0 and Text reads null.
  /// </summary>
  public static Offset<BlacklistTextData> CreateBlacklistTextData(FlatBufferBuilder builder,
      int index = 0,
      StringOffset textOffset = default(StringOffset)) {
    builder.StartObject(2);
    BlacklistTextData.AddText(builder, textOffset);
    BlacklistTextData.AddIndex(builder, index);
    return BlacklistTextData.EndBlacklistTextData(builder);
  }

  public static void StartBlacklistTextData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(0, index, 0); }
  public static void AddText(FlatBufferBuilder builder, StringOffset textOffset) { builder.AddOffset(1, textOffset.Value, 0); }
  public static Offset<BlacklistTextData> EndBlacklistTextData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BlacklistTextData>(o);
  }
};

}
