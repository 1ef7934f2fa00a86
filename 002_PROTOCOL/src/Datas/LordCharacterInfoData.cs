namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class LordCharacterInfoData : Table {
  public static LordCharacterInfoData GetRootAsLordCharacterInfoData(ByteBuffer _bb) { return GetRootAsLordCharacterInfoData(_bb, new LordCharacterInfoData()); }
  public static LordCharacterInfoData GetRootAsLordCharacterInfoData(ByteBuffer _bb, LordCharacterInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordCharacterInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span<byte>(6, 1); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public string Desc { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDescBytes() { return __vector_as_span<byte>(8, 1); }
#else
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(8); }
#endif
  public int SortNo { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Gender { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<LordCharacterInfoData> CreateLordCharacterInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      StringOffset descOffset = default(StringOffset),
      int sortNo = 0,
      int gender = 0) {
    builder.StartObject(5);
    LordCharacterInfoData.AddGender(builder, gender);
    LordCharacterInfoData.AddSortNo(builder, sortNo);
    LordCharacterInfoData.AddDesc(builder, descOffset);
    LordCharacterInfoData.AddName(builder, nameOffset);
    LordCharacterInfoData.AddKind(builder, kind);
    return LordCharacterInfoData.EndLordCharacterInfoData(builder);
  }

  public static void StartLordCharacterInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(2, descOffset.Value, 0); }
  public static void AddSortNo(FlatBufferBuilder builder, int sortNo) { builder.AddInt(3, sortNo, 0); }
  public static void AddGender(FlatBufferBuilder builder, int gender) { builder.AddInt(4, gender, 0); }
  public static Offset<LordCharacterInfoData> EndLordCharacterInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LordCharacterInfoData>(o);
  }
};


}
