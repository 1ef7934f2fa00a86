// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Four int fields in slots 0 to 3: Grade, ItemKind, MaxLevel and MinLevel, each reading 0 when
/// absent.
/// </summary>
public sealed class AiTicketInfoData : Table {
  public static AiTicketInfoData GetRootAsAiTicketInfoData(ByteBuffer _bb) { return GetRootAsAiTicketInfoData(_bb, new AiTicketInfoData()); }
  public static AiTicketInfoData GetRootAsAiTicketInfoData(ByteBuffer _bb, AiTicketInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AiTicketInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offsets are 4 plus twice the slot number: Grade, in slot 0, reads __offset(4), and
  /// MinLevel, in slot 3, reads __offset(10).
  /// </summary>
  public int Grade { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Nothing in this table relates MaxLevel to MinLevel; a range whose minimum exceeds its maximum
  /// is stored as given.
  /// </summary>
  public int MaxLevel { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MinLevel { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<AiTicketInfoData> CreateAiTicketInfoData(FlatBufferBuilder builder,
      int grade = 0,
      int itemKind = 0,
      int maxLevel = 0,
      int minLevel = 0) {
    // Adds the fields from the last slot to the first. The order affects only the byte layout,
    // because each field is read back through its own slot.
    builder.StartObject(4);
    AiTicketInfoData.AddMinLevel(builder, minLevel);
    AiTicketInfoData.AddMaxLevel(builder, maxLevel);
    AiTicketInfoData.AddItemKind(builder, itemKind);
    AiTicketInfoData.AddGrade(builder, grade);
    return AiTicketInfoData.EndAiTicketInfoData(builder);
  }

  public static void StartAiTicketInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  /// <summary>
  /// The third argument is the default: a grade of 0 is left out and still reads back as 0.
  /// </summary>
  public static void AddGrade(FlatBufferBuilder builder, int grade) { builder.AddInt(0, grade, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int itemKind) { builder.AddInt(1, itemKind, 0); }
  public static void AddMaxLevel(FlatBufferBuilder builder, int maxLevel) { builder.AddInt(2, maxLevel, 0); }
  public static void AddMinLevel(FlatBufferBuilder builder, int minLevel) { builder.AddInt(3, minLevel, 0); }
  public static Offset<AiTicketInfoData> EndAiTicketInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AiTicketInfoData>(o);
  }
};


}
