/*
 * Maps a FlatBuffers table of three ints. The ITEM view reads ItemKind, ItemNum and ItemType from
 * a ByteBuffer. The static helpers write them into a FlatBufferBuilder between StartITEM and
 * EndITEM, or in one call through CreateITEM.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::FlatBuffers;

public sealed class ITEM : Table {
  public static ITEM GetRootAsITEM(ByteBuffer _bb) { return GetRootAsITEM(_bb, new ITEM()); }
  /// <summary>
  /// The root offset is relative to Position, so a table that does not start at the buffer's
  /// beginning still decodes when Position marks its start.
  /// </summary>
  public static ITEM GetRootAsITEM(ByteBuffer _bb, ITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Item table Types and UseTypes the mail reward list tells apart (written from that caller):
  /// warp items hand out something other than an item, named by their UseType.
  /// </summary>
  public enum TYPE { WARP_ITEM = 56 }
  /// <summary>
  /// Each member's value is fixed explicitly, so reordering the members keeps the numbers they
  /// stand for.
  /// </summary>
  public enum WARP_USE_TYPE { CHAR_EXP = 1, PROMO_TICKET = 2, COUNTRY_EXP = 3 }

  /// <summary>
  /// Fields 0 to 2 live at vtable slots 4, 6 and 8. A field that is missing, or was left at 0 when
  /// built, reads as 0.
  /// </summary>
  public int ItemKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemNum { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<ITEM> CreateITEM(FlatBufferBuilder builder,
      int ItemKind = 0,
      int ItemNum = 0,
      int ItemType = 0) {
    // All three fields are 4 bytes wide, so the order in which they are added makes no difference
    // to padding.
    builder.StartObject(3);
    ITEM.AddItemType(builder, ItemType);
    ITEM.AddItemNum(builder, ItemNum);
    ITEM.AddItemKind(builder, ItemKind);
    return ITEM.EndITEM(builder);
  }

  public static void StartITEM(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(0, ItemKind, 0); }
  public static void AddItemNum(FlatBufferBuilder builder, int ItemNum) { builder.AddInt(1, ItemNum, 0); }
  public static void AddItemType(FlatBufferBuilder builder, int ItemType) { builder.AddInt(2, ItemType, 0); }
  public static Offset<ITEM> EndITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ITEM>(o);
  }
}


}
