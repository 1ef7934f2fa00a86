/*
 * Reads and writes one buff info record in FlatBuffers form, with a Kind, a Name string and a
 * BuffItemKind integer. Readers get 0 or null for absent fields. Writers create the Name string
 * first, then use CreateBmBuffInfoData or the Start/Add/End methods.
 */
namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class BmBuffInfoData : Table {
  public BmBuffInfoData() { }
  public static BmBuffInfoData GetRootAsBmBuffInfoData(ByteBuffer _bb) { return GetRootAsBmBuffInfoData(_bb, new BmBuffInfoData()); }
  public static BmBuffInfoData GetRootAsBmBuffInfoData(ByteBuffer _bb, BmBuffInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BmBuffInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// 唯一种类[100+]（走马灯和搜索类型一致）
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 名字
  /// </summary>
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Gives Name as raw UTF-8 bytes without decoding, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// 搜索类型
  /// </summary>
  public int BuffItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Adds slots in reverse, 2 down to 0; readers locate fields by slot, so the order has no effect
  /// on them. Zero integers and an empty name offset are left out of the table.
  /// </summary>
  public static Offset<BmBuffInfoData> CreateBmBuffInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      int buffItemKind = 0) {
    builder.StartObject(3);
    BmBuffInfoData.AddBuffItemKind(builder, buffItemKind);
    BmBuffInfoData.AddName(builder, nameOffset);
    BmBuffInfoData.AddKind(builder, kind);
    return BmBuffInfoData.EndBmBuffInfoData(builder);
  }

  public static void StartBmBuffInfoData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  /// <summary>
  /// Slot 2. BuffItemKind reads it back at vtable offset 8 (4 + 2*2).
  /// </summary>
  public static void AddBuffItemKind(FlatBufferBuilder builder, int buffItemKind) { builder.AddInt(2, buffItemKind, 0); }
  public static Offset<BmBuffInfoData> EndBmBuffInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BmBuffInfoData>(o);
  }
};

}
