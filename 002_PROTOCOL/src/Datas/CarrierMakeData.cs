namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CarrierMakeData : Table {
  public static CarrierMakeData GetRootAsCarrierMakeData(ByteBuffer _bb) { return GetRootAsCarrierMakeData(_bb, new CarrierMakeData()); }
  public static CarrierMakeData GetRootAsCarrierMakeData(ByteBuffer _bb, CarrierMakeData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarrierMakeData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public short Group { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Type { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Grade { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int MakeType { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long BuildFood { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildIron { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildOil { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildSilver { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public Datas.IntPair GetBuildItem(int j) { return GetBuildItem(new Datas.IntPair(), j); }
  public Datas.IntPair GetBuildItem(Datas.IntPair obj, int j) { int o = __offset(24); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int BuildItemLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  public int ProductionBulidingLevel { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Instruction { get { int o = __offset(28); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetInstructionBytes() { return __vector_as_span(28); }
#else
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(28); }
#endif
  public string Icon { get { int o = __offset(30); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(30); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(30); }
#endif
  public string Portrait { get { int o = __offset(32); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPortraitBytes() { return __vector_as_span(32); }
#else
  public ArraySegment<byte>? GetPortraitBytes() { return __vector_as_arraysegment(32); }
#endif
  public string GradeColor { get { int o = __offset(34); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGradeColorBytes() { return __vector_as_span(34); }
#else
  public ArraySegment<byte>? GetGradeColorBytes() { return __vector_as_arraysegment(34); }
#endif
  public string Possession { get { int o = __offset(36); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPossessionBytes() { return __vector_as_span(36); }
#else
  public ArraySegment<byte>? GetPossessionBytes() { return __vector_as_arraysegment(36); }
#endif

  public static Offset<CarrierMakeData> CreateCarrierMakeData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      short group = 0,
      short type = 0,
      short grade = 0,
      int makeType = 0,
      long buildFood = 0,
      long buildIron = 0,
      long buildOil = 0,
      long buildSilver = 0,
      VectorOffset buildItemOffset = default(VectorOffset),
      int productionBulidingLevel = 0,
      StringOffset instructionOffset = default(StringOffset),
      StringOffset iconOffset = default(StringOffset),
      StringOffset portraitOffset = default(StringOffset),
      StringOffset gradeColorOffset = default(StringOffset),
      StringOffset possessionOffset = default(StringOffset)) {
    builder.StartObject(17);
    AddBuildSilver(builder, buildSilver);
    AddBuildOil(builder, buildOil);
    AddBuildIron(builder, buildIron);
    AddBuildFood(builder, buildFood);
    AddPossession(builder, possessionOffset);
    AddGradeColor(builder, gradeColorOffset);
    AddPortrait(builder, portraitOffset);
    AddIcon(builder, iconOffset);
    AddInstruction(builder, instructionOffset);
    AddProductionBulidingLevel(builder, productionBulidingLevel);
    AddBuildItem(builder, buildItemOffset);
    AddMakeType(builder, makeType);
    AddName(builder, nameOffset);
    AddKind(builder, kind);
    AddGrade(builder, grade);
    AddType(builder, type);
    AddGroup(builder, group);
    return EndCarrierMakeData(builder);
  }

  public static void StartCarrierMakeData(FlatBufferBuilder builder) { builder.StartObject(17); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddGroup(FlatBufferBuilder builder, short group) { builder.AddShort(2, group, 0); }
  public static void AddType(FlatBufferBuilder builder, short type) { builder.AddShort(3, type, 0); }
  public static void AddGrade(FlatBufferBuilder builder, short grade) { builder.AddShort(4, grade, 0); }
  public static void AddMakeType(FlatBufferBuilder builder, int makeType) { builder.AddInt(5, makeType, 0); }
  public static void AddBuildFood(FlatBufferBuilder builder, long buildFood) { builder.AddLong(6, buildFood, 0); }
  public static void AddBuildIron(FlatBufferBuilder builder, long buildIron) { builder.AddLong(7, buildIron, 0); }
  public static void AddBuildOil(FlatBufferBuilder builder, long buildOil) { builder.AddLong(8, buildOil, 0); }
  public static void AddBuildSilver(FlatBufferBuilder builder, long buildSilver) { builder.AddLong(9, buildSilver, 0); }
  public static void AddBuildItem(FlatBufferBuilder builder, VectorOffset buildItemOffset) { builder.AddOffset(10, buildItemOffset.Value, 0); }
  public static void StartBuildItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void AddProductionBulidingLevel(FlatBufferBuilder builder, int productionBulidingLevel) { builder.AddInt(11, productionBulidingLevel, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(12, instructionOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(13, iconOffset.Value, 0); }
  public static void AddPortrait(FlatBufferBuilder builder, StringOffset portraitOffset) { builder.AddOffset(14, portraitOffset.Value, 0); }
  public static void AddGradeColor(FlatBufferBuilder builder, StringOffset gradeColorOffset) { builder.AddOffset(15, gradeColorOffset.Value, 0); }
  public static void AddPossession(FlatBufferBuilder builder, StringOffset possessionOffset) { builder.AddOffset(16, possessionOffset.Value, 0); }
  public static Offset<CarrierMakeData> EndCarrierMakeData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CarrierMakeData>(o);
  }
};


}
