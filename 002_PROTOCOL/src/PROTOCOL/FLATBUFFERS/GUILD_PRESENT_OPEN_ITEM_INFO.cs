/*
 * Pairs a record index with three item kind/count pairs in a seven-field FlatBuffers table.
 * Reading starts with GetRootAsGUILD_PRESENT_OPEN_ITEM_INFO, which positions the accessor at the
 * root table; each property then reads its field straight from the shared ByteBuffer. Writing uses
 * CreateGUILD_PRESENT_OPEN_ITEM_INFO, or StartGUILD_PRESENT_OPEN_ITEM_INFO, the Add methods and
 * EndGUILD_PRESENT_OPEN_ITEM_INFO in that order on one builder.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

public sealed class GUILD_PRESENT_OPEN_ITEM_INFO : Table {
  public static GUILD_PRESENT_OPEN_ITEM_INFO GetRootAsGUILD_PRESENT_OPEN_ITEM_INFO(ByteBuffer _bb) { return GetRootAsGUILD_PRESENT_OPEN_ITEM_INFO(_bb, new GUILD_PRESENT_OPEN_ITEM_INFO()); }
  public static GUILD_PRESENT_OPEN_ITEM_INFO GetRootAsGUILD_PRESENT_OPEN_ITEM_INFO(ByteBuffer _bb, GUILD_PRESENT_OPEN_ITEM_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Stores only a position and a buffer reference, so later reads reflect whatever bytes that
  /// buffer then holds.
  /// </summary>
  public GUILD_PRESENT_OPEN_ITEM_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long IDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// These pairs use slots 1 to 6 (offsets 6 to 16), while the OpenItem pairs of GUILD_PRESENT_ITEM
  /// use slots 7 to 12. The bytes of one table therefore cannot be read through the other table's
  /// accessor.
  /// </summary>
  public int OpenItemKind1 { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemCount1 { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemKind2 { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemCount2 { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemKind3 { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemCount3 { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GUILD_PRESENT_OPEN_ITEM_INFO> CreateGUILD_PRESENT_OPEN_ITEM_INFO(FlatBufferBuilder builder,
      long IDX = 0,
      int OpenItemKind1 = 0,
      int OpenItemCount1 = 0,
      int OpenItemKind2 = 0,
      int OpenItemCount2 = 0,
      int OpenItemKind3 = 0,
      int OpenItemCount3 = 0) {
    builder.StartObject(7);
    // IDX is the only long, so it is added first for alignment. The ints follow from the last pair
    // backwards, which changes the byte layout but not the slot lookup.
    GUILD_PRESENT_OPEN_ITEM_INFO.AddIDX(builder, IDX);
    GUILD_PRESENT_OPEN_ITEM_INFO.AddOpenItemCount3(builder, OpenItemCount3);
    GUILD_PRESENT_OPEN_ITEM_INFO.AddOpenItemKind3(builder, OpenItemKind3);
    GUILD_PRESENT_OPEN_ITEM_INFO.AddOpenItemCount2(builder, OpenItemCount2);
    GUILD_PRESENT_OPEN_ITEM_INFO.AddOpenItemKind2(builder, OpenItemKind2);
    GUILD_PRESENT_OPEN_ITEM_INFO.AddOpenItemCount1(builder, OpenItemCount1);
    GUILD_PRESENT_OPEN_ITEM_INFO.AddOpenItemKind1(builder, OpenItemKind1);
    return GUILD_PRESENT_OPEN_ITEM_INFO.EndGUILD_PRESENT_OPEN_ITEM_INFO(builder);
  }

  public static void StartGUILD_PRESENT_OPEN_ITEM_INFO(FlatBufferBuilder builder) { builder.StartObject(7); }
  /// <summary>
  /// As with every Add here, a value equal to the default of 0 is left out of the buffer and reads
  /// back as 0.
  /// </summary>
  public static void AddIDX(FlatBufferBuilder builder, long IDX) { builder.AddLong(0, IDX, 0); }
  public static void AddOpenItemKind1(FlatBufferBuilder builder, int OpenItemKind1) { builder.AddInt(1, OpenItemKind1, 0); }
  public static void AddOpenItemCount1(FlatBufferBuilder builder, int OpenItemCount1) { builder.AddInt(2, OpenItemCount1, 0); }
  public static void AddOpenItemKind2(FlatBufferBuilder builder, int OpenItemKind2) { builder.AddInt(3, OpenItemKind2, 0); }
  public static void AddOpenItemCount2(FlatBufferBuilder builder, int OpenItemCount2) { builder.AddInt(4, OpenItemCount2, 0); }
  public static void AddOpenItemKind3(FlatBufferBuilder builder, int OpenItemKind3) { builder.AddInt(5, OpenItemKind3, 0); }
  public static void AddOpenItemCount3(FlatBufferBuilder builder, int OpenItemCount3) { builder.AddInt(6, OpenItemCount3, 0); }
  public static Offset<GUILD_PRESENT_OPEN_ITEM_INFO> EndGUILD_PRESENT_OPEN_ITEM_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_PRESENT_OPEN_ITEM_INFO>(o);
  }
};


}
