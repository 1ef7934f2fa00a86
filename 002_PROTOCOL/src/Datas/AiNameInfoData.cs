// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Two string fields, Name in slot 0 and Type in slot 1; both read as null when absent.
/// </summary>
public sealed class AiNameInfoData : Table {
  public static AiNameInfoData GetRootAsAiNameInfoData(ByteBuffer _bb) { return GetRootAsAiNameInfoData(_bb, new AiNameInfoData()); }
  public static AiNameInfoData GetRootAsAiNameInfoData(ByteBuffer _bb, AiNameInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AiNameInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Decodes a new string from UTF-8 on every access, so repeated reads allocate repeatedly.
  /// </summary>
  public string Name { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(4); }
  public string Type { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetTypeBytes() { return __vector_as_arraysegment(6); }

  public static Offset<AiNameInfoData> CreateAiNameInfoData(FlatBufferBuilder builder,
      StringOffset nameOffset = default(StringOffset),
      StringOffset typeOffset = default(StringOffset)) {
    // Both string offsets must be created before StartObject. Type is added ahead of Name, which
    // leaves the slots unchanged.
    builder.StartObject(2);
    AiNameInfoData.AddType(builder, typeOffset);
    AiNameInfoData.AddName(builder, nameOffset);
    return AiNameInfoData.EndAiNameInfoData(builder);
  }

  public static void StartAiNameInfoData(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// An offset equal to the default 0 is not written, so a default StringOffset leaves Name absent,
  /// and it reads back as null.
  /// </summary>
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(0, nameOffset.Value, 0); }
  public static void AddType(FlatBufferBuilder builder, StringOffset typeOffset) { builder.AddOffset(1, typeOffset.Value, 0); }
  public static Offset<AiNameInfoData> EndAiNameInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AiNameInfoData>(o);
  }
};


}
