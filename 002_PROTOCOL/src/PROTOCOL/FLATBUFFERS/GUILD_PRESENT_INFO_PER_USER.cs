/*
 * Describes one item kind and its count for a single user, as a three-field FlatBuffers table: a
 * 64-bit user ID and two 32-bit values. Readers get it with GetRootAsGUILD_PRESENT_INFO_PER_USER.
 * Writers build it with CreateGUILD_PRESENT_INFO_PER_USER, or with the Start, Add and End methods
 * on one builder.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

/// <summary>
///x_
///[ 유저별 선물정보 ]
///x_]
/// </summary>
public sealed class GUILD_PRESENT_INFO_PER_USER : Table {
  public static GUILD_PRESENT_INFO_PER_USER GetRootAsGUILD_PRESENT_INFO_PER_USER(ByteBuffer _bb) { return GetRootAsGUILD_PRESENT_INFO_PER_USER(_bb, new GUILD_PRESENT_INFO_PER_USER()); }
  public static GUILD_PRESENT_INFO_PER_USER GetRootAsGUILD_PRESENT_INFO_PER_USER(ByteBuffer _bb, GUILD_PRESENT_INFO_PER_USER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_PRESENT_INFO_PER_USER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// UserID, ItemKind and ItemCount use vtable offsets 4, 6 and 8. An absent field reads as 0, so a
  /// reader cannot tell a missing count from a count of zero.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GUILD_PRESENT_INFO_PER_USER> CreateGUILD_PRESENT_INFO_PER_USER(FlatBufferBuilder builder,
      long UserID = 0,
      int ItemKind = 0,
      int ItemCount = 0) {
    builder.StartObject(3);
    GUILD_PRESENT_INFO_PER_USER.AddUserID(builder, UserID);
    // ItemCount is added before ItemKind, the reverse of slot order. This is harmless because each
    // Add names its slot explicitly.
    GUILD_PRESENT_INFO_PER_USER.AddItemCount(builder, ItemCount);
    GUILD_PRESENT_INFO_PER_USER.AddItemKind(builder, ItemKind);
    return GUILD_PRESENT_INFO_PER_USER.EndGUILD_PRESENT_INFO_PER_USER(builder);
  }

  public static void StartGUILD_PRESENT_INFO_PER_USER(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// The builder drops a value equal to the given default of 0, so passing 0 writes nothing and the
  /// reader falls back to 0.
  /// </summary>
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(1, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(2, ItemCount, 0); }
  public static Offset<GUILD_PRESENT_INFO_PER_USER> EndGUILD_PRESENT_INFO_PER_USER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_PRESENT_INFO_PER_USER>(o);
  }
};


}
