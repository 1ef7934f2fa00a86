/*
 * Gives in-place access to a fifteen-field FlatBuffers table of scalars and also builds new ones.
 * To read, wrap a received ByteBuffer with GetRootAs; each property then looks up its field in the
 * table's vtable and reads it straight from the buffer, so the buffer must not change while the
 * object is in use. To build, call Create once, or call Start, any Add methods, End and Finish on
 * one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_IMMEDIATE_COMMAND_ARMY_ACK : Table {
  public static GS_IMMEDIATE_COMMAND_ARMY_ACK GetRootAsGS_IMMEDIATE_COMMAND_ARMY_ACK(ByteBuffer _bb) { return GetRootAsGS_IMMEDIATE_COMMAND_ARMY_ACK(_bb, new GS_IMMEDIATE_COMMAND_ARMY_ACK()); }
  /// <summary>
  /// The int at the buffer's Position is the root table's offset measured from that Position, so
  /// adding Position back gives the absolute start. For example, a stored 12 at Position 0 puts the
  /// table at byte 12.
  /// </summary>
  public static GS_IMMEDIATE_COMMAND_ARMY_ACK GetRootAsGS_IMMEDIATE_COMMAND_ARMY_ACK(ByteBuffer _bb, GS_IMMEDIATE_COMMAND_ARMY_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Sets the buffer and table position this accessor reads from and returns itself, so GetRootAs
  /// can reuse an object the caller supplies.
  /// </summary>
  public GS_IMMEDIATE_COMMAND_ARMY_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot numbers run 4 + 2 × field index. __offset returns 0 when the field was never written,
  /// either because it equalled the default or because the buffer has fewer fields, and the
  /// property then yields 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Field 5 sits at slot 4 + 2 × 5 = 14 and is read as a two-byte short, unlike the four- and
  /// eight-byte fields around it.
  /// </summary>
  public short PosIndex { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Food { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DeleteItemKind { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurItemCnt { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Value1 { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Any argument left at 0 is not stored, because every Add passes 0 as its default and the
  /// builder skips values equal to it; the reader still returns 0 for that field.
  /// </summary>
  public static Offset<GS_IMMEDIATE_COMMAND_ARMY_ACK> CreateGS_IMMEDIATE_COMMAND_ARMY_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long TARGETIDX = 0,
      int Kind = 0,
      int Cnt = 0,
      int Level = 0,
      short PosIndex = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long Gold = 0,
      int DeleteItemKind = 0,
      int CurItemCnt = 0,
      long Value1 = 0,
      long Value2 = 0) {
    builder.StartObject(15);
    // Longs go in first, then ints, then the short, which keeps alignment padding small. The order
    // does not affect readers, because each Add names its own field index.
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddValue2(builder, Value2);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddValue1(builder, Value1);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddGold(builder, Gold);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddSilver(builder, Silver);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddOil(builder, Oil);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddIron(builder, Iron);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddFood(builder, Food);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddLevel(builder, Level);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddCnt(builder, Cnt);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddKind(builder, Kind);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddResult(builder, Result);
    GS_IMMEDIATE_COMMAND_ARMY_ACK.AddPosIndex(builder, PosIndex);
    return GS_IMMEDIATE_COMMAND_ARMY_ACK.EndGS_IMMEDIATE_COMMAND_ARMY_ACK(builder);
  }

  /// <summary>
  /// Starts the manual path. The Add calls that follow, End and Finish must all use this builder,
  /// with no other object opened in between.
  /// </summary>
  public static void StartGS_IMMEDIATE_COMMAND_ARMY_ACK(FlatBufferBuilder builder) { builder.StartObject(15); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(2, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(3, Cnt, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(4, Level, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(5, PosIndex, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(6, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(7, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(8, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(9, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(10, Gold, 0); }
  public static void AddDeleteItemKind(FlatBufferBuilder builder, int DeleteItemKind) { builder.AddInt(11, DeleteItemKind, 0); }
  public static void AddCurItemCnt(FlatBufferBuilder builder, int CurItemCnt) { builder.AddInt(12, CurItemCnt, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(13, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(14, Value2, 0); }
  /// <summary>
  /// Closes the object, writes its vtable and returns the table's offset for Finish.
  /// </summary>
  public static Offset<GS_IMMEDIATE_COMMAND_ARMY_ACK> EndGS_IMMEDIATE_COMMAND_ARMY_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_IMMEDIATE_COMMAND_ARMY_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs reads back, so it must be the last step.
  /// </summary>
  public static void FinishGS_IMMEDIATE_COMMAND_ARMY_ACKBuffer(FlatBufferBuilder builder, Offset<GS_IMMEDIATE_COMMAND_ARMY_ACK> offset) { builder.Finish(offset.Value); }
};


}
