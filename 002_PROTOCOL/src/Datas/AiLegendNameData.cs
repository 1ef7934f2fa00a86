// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds only a buffer and a position; each property reads the bytes on every access, and __init
/// can point the same instance at another record.
/// </summary>
public sealed class AiLegendNameData : Table {
  public static AiLegendNameData GetRootAsAiLegendNameData(ByteBuffer _bb) { return GetRootAsAiLegendNameData(_bb, new AiLegendNameData()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the root table's offset relative to Position;
  /// adding the two gives the table's start.
  /// </summary>
  public static AiLegendNameData GetRootAsAiLegendNameData(ByteBuffer _bb, AiLegendNameData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AiLegendNameData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable entry 4 is field slot 0, the slot AddKind writes; a Kind left out while building reads
  /// back as 0.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Returns null when no name was stored, and decodes a new string on each call otherwise.
  /// </summary>
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }

  public static Offset<AiLegendNameData> CreateAiLegendNameData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset)) {
    builder.StartObject(2);
    // Name is added before Kind, which does not matter because each field goes to its own slot.
    // nameOffset must already be in the builder before StartObject.
    AiLegendNameData.AddName(builder, nameOffset);
    AiLegendNameData.AddKind(builder, kind);
    return AiLegendNameData.EndAiLegendNameData(builder);
  }

  public static void StartAiLegendNameData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static Offset<AiLegendNameData> EndAiLegendNameData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AiLegendNameData>(o);
  }
};


}
