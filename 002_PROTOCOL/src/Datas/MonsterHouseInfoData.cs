namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class MonsterHouseInfoData : Table {
  public static MonsterHouseInfoData GetRootAsMonsterHouseInfoData(ByteBuffer _bb) { return GetRootAsMonsterHouseInfoData(_bb, new MonsterHouseInfoData()); }
  public static MonsterHouseInfoData GetRootAsMonsterHouseInfoData(ByteBuffer _bb, MonsterHouseInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterHouseInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MonsterHouseLevel { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterLevelMin { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterLevelMax { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterCreateCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterRandomMin { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterRandomMax { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterRandomCont { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterHouseTime { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildingSize { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string MonsterHouseName { get { int o = __offset(22); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetMonsterHouseNameBytes() { return __vector_as_span<byte>(22); }
#else
  public ArraySegment<byte>? GetMonsterHouseNameBytes() { return __vector_as_arraysegment(22); }
#endif
  public string MonsterHouseDesc { get { int o = __offset(24); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetMonsterHouseDescBytes() { return __vector_as_span<byte>(24); }
#else
  public ArraySegment<byte>? GetMonsterHouseDescBytes() { return __vector_as_arraysegment(24); }
#endif
  public int GetDropItemKind(int j) { int o = __offset(26); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int DropItemKindLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<int> GetDropItemKindBytes() { return __vector_as_span<int>(26); }
#else
  public ArraySegment<byte>? GetDropItemKindBytes() { return __vector_as_arraysegment(26); }
#endif
  public string GetDropItemIcon(int j) { int o = __offset(28); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int DropItemIconLength { get { int o = __offset(28); return o != 0 ? __vector_len(o) : 0; } }
  public string TextuserName { get { int o = __offset(30); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTextuserNameBytes() { return __vector_as_span<byte>(30); }
#else
  public ArraySegment<byte>? GetTextuserNameBytes() { return __vector_as_arraysegment(30); }
#endif

  public static Offset<MonsterHouseInfoData> CreateMonsterHouseInfoData(FlatBufferBuilder builder,
      int monsterHouseLevel = 0,
      int monsterLevelMin = 0,
      int monsterLevelMax = 0,
      int monsterCreateCount = 0,
      int monsterRandomMin = 0,
      int monsterRandomMax = 0,
      int monsterRandomCont = 0,
      int monsterHouseTime = 0,
      int buildingSize = 0,
      StringOffset monsterHouseNameOffset = default(StringOffset),
      StringOffset monsterHouseDescOffset = default(StringOffset),
      VectorOffset dropItemKindOffset = default(VectorOffset),
      VectorOffset dropItemIconOffset = default(VectorOffset),
      StringOffset textuserNameOffset = default(StringOffset)) {
    builder.StartObject(14);
    MonsterHouseInfoData.AddTextuserName(builder, textuserNameOffset);
    MonsterHouseInfoData.AddDropItemIcon(builder, dropItemIconOffset);
    MonsterHouseInfoData.AddDropItemKind(builder, dropItemKindOffset);
    MonsterHouseInfoData.AddMonsterHouseDesc(builder, monsterHouseDescOffset);
    MonsterHouseInfoData.AddMonsterHouseName(builder, monsterHouseNameOffset);
    MonsterHouseInfoData.AddBuildingSize(builder, buildingSize);
    MonsterHouseInfoData.AddMonsterHouseTime(builder, monsterHouseTime);
    MonsterHouseInfoData.AddMonsterRandomCont(builder, monsterRandomCont);
    MonsterHouseInfoData.AddMonsterRandomMax(builder, monsterRandomMax);
    MonsterHouseInfoData.AddMonsterRandomMin(builder, monsterRandomMin);
    MonsterHouseInfoData.AddMonsterCreateCount(builder, monsterCreateCount);
    MonsterHouseInfoData.AddMonsterLevelMax(builder, monsterLevelMax);
    MonsterHouseInfoData.AddMonsterLevelMin(builder, monsterLevelMin);
    MonsterHouseInfoData.AddMonsterHouseLevel(builder, monsterHouseLevel);
    return MonsterHouseInfoData.EndMonsterHouseInfoData(builder);
  }

  public static void StartMonsterHouseInfoData(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddMonsterHouseLevel(FlatBufferBuilder builder, int monsterHouseLevel) { builder.AddInt(0, monsterHouseLevel, 0); }
  public static void AddMonsterLevelMin(FlatBufferBuilder builder, int monsterLevelMin) { builder.AddInt(1, monsterLevelMin, 0); }
  public static void AddMonsterLevelMax(FlatBufferBuilder builder, int monsterLevelMax) { builder.AddInt(2, monsterLevelMax, 0); }
  public static void AddMonsterCreateCount(FlatBufferBuilder builder, int monsterCreateCount) { builder.AddInt(3, monsterCreateCount, 0); }
  public static void AddMonsterRandomMin(FlatBufferBuilder builder, int monsterRandomMin) { builder.AddInt(4, monsterRandomMin, 0); }
  public static void AddMonsterRandomMax(FlatBufferBuilder builder, int monsterRandomMax) { builder.AddInt(5, monsterRandomMax, 0); }
  public static void AddMonsterRandomCont(FlatBufferBuilder builder, int monsterRandomCont) { builder.AddInt(6, monsterRandomCont, 0); }
  public static void AddMonsterHouseTime(FlatBufferBuilder builder, int monsterHouseTime) { builder.AddInt(7, monsterHouseTime, 0); }
  public static void AddBuildingSize(FlatBufferBuilder builder, int buildingSize) { builder.AddInt(8, buildingSize, 0); }
  public static void AddMonsterHouseName(FlatBufferBuilder builder, StringOffset monsterHouseNameOffset) { builder.AddOffset(9, monsterHouseNameOffset.Value, 0); }
  public static void AddMonsterHouseDesc(FlatBufferBuilder builder, StringOffset monsterHouseDescOffset) { builder.AddOffset(10, monsterHouseDescOffset.Value, 0); }
  public static void AddDropItemKind(FlatBufferBuilder builder, VectorOffset dropItemKindOffset) { builder.AddOffset(11, dropItemKindOffset.Value, 0); }
  public static VectorOffset CreateDropItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartDropItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddDropItemIcon(FlatBufferBuilder builder, VectorOffset dropItemIconOffset) { builder.AddOffset(12, dropItemIconOffset.Value, 0); }
  public static VectorOffset CreateDropItemIconVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDropItemIconVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddTextuserName(FlatBufferBuilder builder, StringOffset textuserNameOffset) { builder.AddOffset(13, textuserNameOffset.Value, 0); }
  public static Offset<MonsterHouseInfoData> EndMonsterHouseInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterHouseInfoData>(o);
  }
};


}
