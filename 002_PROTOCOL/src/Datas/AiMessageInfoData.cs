// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Like the other record tables here, this is a position in a shared buffer, with the Kind int in
/// slot 0 and the Message string in slot 1.
/// </summary>
public sealed class AiMessageInfoData : Table {
  public static AiMessageInfoData GetRootAsAiMessageInfoData(ByteBuffer _bb) { return GetRootAsAiMessageInfoData(_bb, new AiMessageInfoData()); }
  public static AiMessageInfoData GetRootAsAiMessageInfoData(ByteBuffer _bb, AiMessageInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AiMessageInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Decodes a new string on each call and returns null when no message was stored. GetMessageBytes
  /// gives the same UTF-8 bytes without decoding them.
  /// </summary>
  public string Message { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetMessageBytes() { return __vector_as_arraysegment(6); }

  public static Offset<AiMessageInfoData> CreateAiMessageInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset messageOffset = default(StringOffset)) {
    // Reserves two slots, one per field. messageOffset must come from a string built before this
    // call, since the builder allows no other object to be built while this one is open.
    builder.StartObject(2);
    AiMessageInfoData.AddMessage(builder, messageOffset);
    AiMessageInfoData.AddKind(builder, kind);
    return AiMessageInfoData.EndAiMessageInfoData(builder);
  }

  public static void StartAiMessageInfoData(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// Unless the builder forces defaults, AddInt leaves out a value equal to the default 0; the
  /// reader returns 0 for a missing field, so the result is the same.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddMessage(FlatBufferBuilder builder, StringOffset messageOffset) { builder.AddOffset(1, messageOffset.Value, 0); }
  public static Offset<AiMessageInfoData> EndAiMessageInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AiMessageInfoData>(o);
  }
};


}
