// automatically generated, do not modify

namespace Datas
{

using System;
using FlatBuffers;

public sealed class GuildSkillUiInfoData : Table {
  public GuildSkillUiInfoData() {}
  public static GuildSkillUiInfoData GetRootAsGuildSkillUiInfoData(ByteBuffer _bb) { return GetRootAsGuildSkillUiInfoData(_bb, new GuildSkillUiInfoData()); }
  public static GuildSkillUiInfoData GetRootAsGuildSkillUiInfoData(ByteBuffer _bb, GuildSkillUiInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildSkillUiInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Category { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Icon { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(8); }
#endif
  public short PositionX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PositionY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public ShortPair GetTreeBranch(int j) { return GetTreeBranch(new ShortPair(), j); }
  public ShortPair GetTreeBranch(ShortPair obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__vector(o) + j * 4, bb) : null; }
  public int TreeBranchLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public string Name { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(16); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(16); }
#endif
  public string Instruction { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetInstructionBytes() { return __vector_as_span(18); }
#else
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(18); }
#endif
  public string Measure { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetMeasureBytes() { return __vector_as_span(20); }
#else
  public ArraySegment<byte>? GetMeasureBytes() { return __vector_as_arraysegment(20); }
#endif

  public static Offset<GuildSkillUiInfoData> CreateGuildSkillUiInfoData(FlatBufferBuilder builder,
      int category = 0,
      int kind = 0,
      StringOffset iconOffset = default(StringOffset),
      short positionX = 0,
      short positionY = 0,
      VectorOffset treeBranchOffset = default(VectorOffset),
      StringOffset nameOffset = default(StringOffset),
      StringOffset instructionOffset = default(StringOffset),
      StringOffset measureOffset = default(StringOffset)) {
    builder.StartObject(9);
    GuildSkillUiInfoData.AddMeasure(builder, measureOffset);
    GuildSkillUiInfoData.AddInstruction(builder, instructionOffset);
    GuildSkillUiInfoData.AddName(builder, nameOffset);
    GuildSkillUiInfoData.AddTreeBranch(builder, treeBranchOffset);
    GuildSkillUiInfoData.AddIcon(builder, iconOffset);
    GuildSkillUiInfoData.AddKind(builder, kind);
    GuildSkillUiInfoData.AddCategory(builder, category);
    GuildSkillUiInfoData.AddPositionY(builder, positionY);
    GuildSkillUiInfoData.AddPositionX(builder, positionX);
    return GuildSkillUiInfoData.EndGuildSkillUiInfoData(builder);
  }

  public static void StartGuildSkillUiInfoData(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddCategory(FlatBufferBuilder builder, int category) { builder.AddInt(0, category, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(1, kind, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(2, iconOffset.Value, 0); }
  public static void AddPositionX(FlatBufferBuilder builder, short positionX) { builder.AddShort(3, positionX, 0); }
  public static void AddPositionY(FlatBufferBuilder builder, short positionY) { builder.AddShort(4, positionY, 0); }
  public static void AddTreeBranch(FlatBufferBuilder builder, VectorOffset treeBranchOffset) { builder.AddOffset(5, treeBranchOffset.Value, 0); }
  public static void StartTreeBranchVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 2); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(6, nameOffset.Value, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(7, instructionOffset.Value, 0); }
  public static void AddMeasure(FlatBufferBuilder builder, StringOffset measureOffset) { builder.AddOffset(8, measureOffset.Value, 0); }
  public static Offset<GuildSkillUiInfoData> EndGuildSkillUiInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildSkillUiInfoData>(o);
  }
};


}
