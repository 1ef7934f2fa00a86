/*
 * Handles a FlatBuffers table of seven scalar fields: three kind codes, a completion flag and
 * three long amounts. Getters read each value from the ByteBuffer, and an absent field reads as 0.
 * Writing calls Start, the Add methods and End, or calls Create for all of them. No Finish helper
 * is declared, so building this table as a root needs a direct builder.Finish call on the returned
 * offset.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class QUEST_INFO : Table {
  public QUEST_INFO() {}
  public static QUEST_INFO GetRootAsQUEST_INFO(ByteBuffer _bb) { return GetRootAsQUEST_INFO(_bb, new QUEST_INFO()); }
  public static QUEST_INFO GetRootAsQUEST_INFO(ByteBuffer _bb, QUEST_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QUEST_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter's vtable slot is 4 plus twice the field index used by its Add method; for example,
  /// Star has index 6, so its slot is 4 + 2×6 = 16.
  /// </summary>
  public sbyte QuestPackageKind { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte QuestGroupKind { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public short QuestKind { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// The flag is a signed byte rather than a bool, and a missing field reads as 0.
  /// </summary>
  public sbyte IsComplete { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long Food { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Star { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<QUEST_INFO> CreateQUEST_INFO(FlatBufferBuilder builder,
      sbyte QuestPackageKind = 0,
      sbyte QuestGroupKind = 0,
      short QuestKind = 0,
      sbyte IsComplete = 0,
      long Food = 0,
      long Iron = 0,
      long Star = 0) {
    // Fields are added from largest to smallest (longs, then the short, then the sbytes), which
    // reduces alignment padding. Correctness does not depend on this order, because each Add names
    // its own slot index.
    builder.StartObject(7);
    QUEST_INFO.AddStar(builder, Star);
    QUEST_INFO.AddIron(builder, Iron);
    QUEST_INFO.AddFood(builder, Food);
    QUEST_INFO.AddQuestKind(builder, QuestKind);
    QUEST_INFO.AddIsComplete(builder, IsComplete);
    QUEST_INFO.AddQuestGroupKind(builder, QuestGroupKind);
    QUEST_INFO.AddQuestPackageKind(builder, QuestPackageKind);
    return QUEST_INFO.EndQUEST_INFO(builder);
  }

  public static void StartQUEST_INFO(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddQuestPackageKind(FlatBufferBuilder builder, sbyte QuestPackageKind) { builder.AddSbyte(0, QuestPackageKind, 0); }
  public static void AddQuestGroupKind(FlatBufferBuilder builder, sbyte QuestGroupKind) { builder.AddSbyte(1, QuestGroupKind, 0); }
  public static void AddQuestKind(FlatBufferBuilder builder, short QuestKind) { builder.AddShort(2, QuestKind, 0); }
  public static void AddIsComplete(FlatBufferBuilder builder, sbyte IsComplete) { builder.AddSbyte(3, IsComplete, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(4, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(5, Iron, 0); }
  public static void AddStar(FlatBufferBuilder builder, long Star) { builder.AddLong(6, Star, 0); }
  /// <summary>
  /// EndObject closes the table opened by StartObject(7) and returns its position. The typed Offset
  /// can then go to builder.Finish or to any field that takes this offset type.
  /// </summary>
  public static Offset<QUEST_INFO> EndQUEST_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QUEST_INFO>(o);
  }
}


}
