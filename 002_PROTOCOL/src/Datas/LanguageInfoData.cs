// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Views and builds one language record as an eight-field FlatBuffers table. Font is stored as an
/// int and cast to FontLocalizerManager.eFONTTYPE on read, Kind and Unitysystem are shorts, and
/// Name, TransCode and Type are offsets to strings. CreateLanguageInfoData builds the whole table
/// in one call from string offsets the caller made beforehand, while Start, the Add methods and End
/// allow only some fields to be set.
/// </summary>
public sealed class LanguageInfoData : Table {
  public static LanguageInfoData GetRootAsLanguageInfoData(ByteBuffer _bb) { return GetRootAsLanguageInfoData(_bb, new LanguageInfoData()); }
  public static LanguageInfoData GetRootAsLanguageInfoData(ByteBuffer _bb, LanguageInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LanguageInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The cast does not check the value, so an int with no matching eFONTTYPE member comes back as
  /// an undeclared enum value; an absent field yields member 0.
  /// </summary>
  public FontLocalizerManager.eFONTTYPE Font { get { int o = __offset(4); return (FontLocalizerManager.eFONTTYPE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)0); } }
  public short Kind { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public string Name { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(8); }
  public int Sequence { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string TransCode { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetTransCodeBytes() { return __vector_as_arraysegment(12); }
  public string Type { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetTypeBytes() { return __vector_as_arraysegment(14); }
  public short Unitysystem { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Use { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Every parameter defaults to a zero value, and zero values and default string offsets store
  /// nothing, so omitted fields read back as 0, enum member 0 or null.
  /// </summary>
  public static Offset<LanguageInfoData> CreateLanguageInfoData(FlatBufferBuilder builder,
      FontLocalizerManager.eFONTTYPE font = (FontLocalizerManager.eFONTTYPE)0,
      short kind = 0,
      StringOffset nameOffset = default(StringOffset),
      int sequence = 0,
      StringOffset transCodeOffset = default(StringOffset),
      StringOffset typeOffset = default(StringOffset),
      short unitysystem = 0,
      int use = 0) {
    // Field slot, not call order, decides where a reader finds each value; the four-byte ints and
    // string offsets are added before the two shorts so that the shorts pack together at the end
    // with less alignment padding.
    builder.StartObject(8);
    LanguageInfoData.AddUse(builder, use);
    LanguageInfoData.AddType(builder, typeOffset);
    LanguageInfoData.AddTransCode(builder, transCodeOffset);
    LanguageInfoData.AddSequence(builder, sequence);
    LanguageInfoData.AddName(builder, nameOffset);
    LanguageInfoData.AddFont(builder, font);
    LanguageInfoData.AddUnitysystem(builder, unitysystem);
    LanguageInfoData.AddKind(builder, kind);
    return LanguageInfoData.EndLanguageInfoData(builder);
  }

  public static void StartLanguageInfoData(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// The enum is written as its int value in field 0, which Font reads back through vtable offset
  /// 4.
  /// </summary>
  public static void AddFont(FlatBufferBuilder builder, FontLocalizerManager.eFONTTYPE font) { builder.AddInt(0, (int)font, 0); }
  public static void AddKind(FlatBufferBuilder builder, short kind) { builder.AddShort(1, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(2, nameOffset.Value, 0); }
  public static void AddSequence(FlatBufferBuilder builder, int sequence) { builder.AddInt(3, sequence, 0); }
  public static void AddTransCode(FlatBufferBuilder builder, StringOffset transCodeOffset) { builder.AddOffset(4, transCodeOffset.Value, 0); }
  public static void AddType(FlatBufferBuilder builder, StringOffset typeOffset) { builder.AddOffset(5, typeOffset.Value, 0); }
  public static void AddUnitysystem(FlatBufferBuilder builder, short unitysystem) { builder.AddShort(6, unitysystem, 0); }
  public static void AddUse(FlatBufferBuilder builder, int use) { builder.AddInt(7, use, 0); }
  public static Offset<LanguageInfoData> EndLanguageInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LanguageInfoData>(o);
  }
};


}
