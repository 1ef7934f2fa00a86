/*
 * Carries one present item sent between guild members as a 13-field FlatBuffers table. The fields
 * are a record index, two user IDs, an item kind and count, a signed open state, a receive time
 * and three OpenItemKind/OpenItemCount pairs. Decoding maps the table onto a ByteBuffer with
 * GetRootAsGUILD_PRESENT_ITEM and reads each field on demand. Encoding runs
 * StartGUILD_PRESENT_ITEM, any Add calls and EndGUILD_PRESENT_ITEM in that order on one
 * FlatBufferBuilder, or uses the single CreateGUILD_PRESENT_ITEM call, which does the same.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

/// <summary>
///x_
///[길드원간에 보내는 선물 전용 아이템 정보]
///x_]
/// </summary>
public sealed class GUILD_PRESENT_ITEM : Table {
  public static GUILD_PRESENT_ITEM GetRootAsGUILD_PRESENT_ITEM(ByteBuffer _bb) { return GetRootAsGUILD_PRESENT_ITEM(_bb, new GUILD_PRESENT_ITEM()); }
  /// <summary>
  /// The int at Position is an offset relative to Position. A buffer whose Position has been
  /// advanced past a header still resolves correctly, as long as the root offset sits at that
  /// Position.
  /// </summary>
  public static GUILD_PRESENT_ITEM GetRootAsGUILD_PRESENT_ITEM(ByteBuffer _bb, GUILD_PRESENT_ITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_PRESENT_ITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offsets are 4 + 2 × slot: IDX (slot 0) gives 4, OpenState (slot 5) gives 14 and
  /// OpenItemCount03 (slot 12) gives 28.
  /// </summary>
  public long IDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long SendUserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// OpenState is signed and ranges from -128 to 127; an absent value reads as 0.
  /// </summary>
  public sbyte OpenState { get { int o = __offset(14); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long ReceiveTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The three pairs occupy slots 7 to 12 and are independent fields. Any member of a pair left at
  /// 0 is not stored and reads back as 0.
  /// </summary>
  public int OpenItemKind01 { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemCount01 { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemKind02 { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemCount02 { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemKind03 { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OpenItemCount03 { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GUILD_PRESENT_ITEM> CreateGUILD_PRESENT_ITEM(FlatBufferBuilder builder,
      long IDX = 0,
      long UserID = 0,
      long SendUserID = 0,
      int ItemKind = 0,
      int ItemCount = 0,
      sbyte OpenState = 0,
      long ReceiveTime = 0,
      int OpenItemKind01 = 0,
      int OpenItemCount01 = 0,
      int OpenItemKind02 = 0,
      int OpenItemCount02 = 0,
      int OpenItemKind03 = 0,
      int OpenItemCount03 = 0) {
    // Fields are added by size: the four longs first, then the eight ints, then the one-byte
    // OpenState. This keeps the 8-byte values aligned with little padding, and slot numbers still
    // decide where readers look.
    builder.StartObject(13);
    GUILD_PRESENT_ITEM.AddReceiveTime(builder, ReceiveTime);
    GUILD_PRESENT_ITEM.AddSendUserID(builder, SendUserID);
    GUILD_PRESENT_ITEM.AddUserID(builder, UserID);
    GUILD_PRESENT_ITEM.AddIDX(builder, IDX);
    GUILD_PRESENT_ITEM.AddOpenItemCount03(builder, OpenItemCount03);
    GUILD_PRESENT_ITEM.AddOpenItemKind03(builder, OpenItemKind03);
    GUILD_PRESENT_ITEM.AddOpenItemCount02(builder, OpenItemCount02);
    GUILD_PRESENT_ITEM.AddOpenItemKind02(builder, OpenItemKind02);
    GUILD_PRESENT_ITEM.AddOpenItemCount01(builder, OpenItemCount01);
    GUILD_PRESENT_ITEM.AddOpenItemKind01(builder, OpenItemKind01);
    GUILD_PRESENT_ITEM.AddItemCount(builder, ItemCount);
    GUILD_PRESENT_ITEM.AddItemKind(builder, ItemKind);
    GUILD_PRESENT_ITEM.AddOpenState(builder, OpenState);
    return GUILD_PRESENT_ITEM.EndGUILD_PRESENT_ITEM(builder);
  }

  /// <summary>
  /// Must be followed by the Add calls and EndGUILD_PRESENT_ITEM on the same builder. The 13
  /// matches the slots 0 to 12 used by the Add methods and the reader offsets 4 to 28.
  /// </summary>
  public static void StartGUILD_PRESENT_ITEM(FlatBufferBuilder builder) { builder.StartObject(13); }
  public static void AddIDX(FlatBufferBuilder builder, long IDX) { builder.AddLong(0, IDX, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddSendUserID(FlatBufferBuilder builder, long SendUserID) { builder.AddLong(2, SendUserID, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(3, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(4, ItemCount, 0); }
  public static void AddOpenState(FlatBufferBuilder builder, sbyte OpenState) { builder.AddSbyte(5, OpenState, 0); }
  public static void AddReceiveTime(FlatBufferBuilder builder, long ReceiveTime) { builder.AddLong(6, ReceiveTime, 0); }
  public static void AddOpenItemKind01(FlatBufferBuilder builder, int OpenItemKind01) { builder.AddInt(7, OpenItemKind01, 0); }
  public static void AddOpenItemCount01(FlatBufferBuilder builder, int OpenItemCount01) { builder.AddInt(8, OpenItemCount01, 0); }
  public static void AddOpenItemKind02(FlatBufferBuilder builder, int OpenItemKind02) { builder.AddInt(9, OpenItemKind02, 0); }
  public static void AddOpenItemCount02(FlatBufferBuilder builder, int OpenItemCount02) { builder.AddInt(10, OpenItemCount02, 0); }
  public static void AddOpenItemKind03(FlatBufferBuilder builder, int OpenItemKind03) { builder.AddInt(11, OpenItemKind03, 0); }
  public static void AddOpenItemCount03(FlatBufferBuilder builder, int OpenItemCount03) { builder.AddInt(12, OpenItemCount03, 0); }
  /// <summary>
  /// Returns the finished table's offset, which can serve as a builder root or be stored as a field
  /// of a parent table.
  /// </summary>
  public static Offset<GUILD_PRESENT_ITEM> EndGUILD_PRESENT_ITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_PRESENT_ITEM>(o);
  }
};


}
