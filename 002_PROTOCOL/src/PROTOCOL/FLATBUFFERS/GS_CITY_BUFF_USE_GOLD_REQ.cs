/*
 * Reads and writes a three-field FlatBuffers table: two 64-bit amounts and one int item kind.
 * Decoding goes through GetRootAs and getters that read on demand; encoding goes through Create,
 * or Start, the Add methods and End, and then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CITY_BUFF_USE_GOLD_REQ : Table {
  public static GS_CITY_BUFF_USE_GOLD_REQ GetRootAsGS_CITY_BUFF_USE_GOLD_REQ(ByteBuffer _bb) { return GetRootAsGS_CITY_BUFF_USE_GOLD_REQ(_bb, new GS_CITY_BUFF_USE_GOLD_REQ()); }
  public static GS_CITY_BUFF_USE_GOLD_REQ GetRootAsGS_CITY_BUFF_USE_GOLD_REQ(ByteBuffer _bb, GS_CITY_BUFF_USE_GOLD_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CITY_BUFF_USE_GOLD_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is field index 0; an absent field or one written as 0 both read as 0.
  /// </summary>
  public long CurrentUserGold { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long NeedGold { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CITY_BUFF_USE_GOLD_REQ> CreateGS_CITY_BUFF_USE_GOLD_REQ(FlatBufferBuilder builder,
      long CurrentUserGold = 0,
      long NeedGold = 0,
      int ItemKind = 0) {
    // Three slots, one per field; the two longs are added before the int to keep alignment padding
    // low.
    builder.StartObject(3);
    GS_CITY_BUFF_USE_GOLD_REQ.AddNeedGold(builder, NeedGold);
    GS_CITY_BUFF_USE_GOLD_REQ.AddCurrentUserGold(builder, CurrentUserGold);
    GS_CITY_BUFF_USE_GOLD_REQ.AddItemKind(builder, ItemKind);
    return GS_CITY_BUFF_USE_GOLD_REQ.EndGS_CITY_BUFF_USE_GOLD_REQ(builder);
  }

  public static void StartGS_CITY_BUFF_USE_GOLD_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddCurrentUserGold(FlatBufferBuilder builder, long CurrentUserGold) { builder.AddLong(0, CurrentUserGold, 0); }
  public static void AddNeedGold(FlatBufferBuilder builder, long NeedGold) { builder.AddLong(1, NeedGold, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(2, ItemKind, 0); }
  /// <summary>
  /// Only valid after Start or inside Create, before any other table is begun.
  /// </summary>
  public static Offset<GS_CITY_BUFF_USE_GOLD_REQ> EndGS_CITY_BUFF_USE_GOLD_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CITY_BUFF_USE_GOLD_REQ>(o);
  }
  public static void FinishGS_CITY_BUFF_USE_GOLD_REQBuffer(FlatBufferBuilder builder, Offset<GS_CITY_BUFF_USE_GOLD_REQ> offset) { builder.Finish(offset.Value); }
};
}
