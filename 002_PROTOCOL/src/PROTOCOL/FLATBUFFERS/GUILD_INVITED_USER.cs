/*
 * Reads and writes a FlatBuffers table holding two long fields, UserID and InviteTime: readers
 * wrap a ByteBuffer with GetRootAs, while writers call CreateGUILD_INVITED_USER or Start, the Add
 * methods, then End, in that order, on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GUILD_INVITED_USER : Table {
  public static GUILD_INVITED_USER GetRootAsGUILD_INVITED_USER(ByteBuffer _bb) { return GetRootAsGUILD_INVITED_USER(_bb, new GUILD_INVITED_USER()); }
  /// <summary>
  /// The int stored at the buffer's Position is the root table's offset relative to that Position,
  /// so adding Position gives the table's absolute start.
  /// </summary>
  public static GUILD_INVITED_USER GetRootAsGUILD_INVITED_USER(ByteBuffer _bb, GUILD_INVITED_USER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_INVITED_USER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is field slot 0 (4 + 2 × slot). A result of 0 means the field was never
  /// written, so the getter returns the default 0.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long InviteTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GUILD_INVITED_USER> CreateGUILD_INVITED_USER(FlatBufferBuilder builder,
      long UserID = 0,
      long InviteTime = 0) {
    builder.StartObject(2);
    GUILD_INVITED_USER.AddInviteTime(builder, InviteTime);
    GUILD_INVITED_USER.AddUserID(builder, UserID);
    return GUILD_INVITED_USER.EndGUILD_INVITED_USER(builder);
  }

  public static void StartGUILD_INVITED_USER(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddInviteTime(FlatBufferBuilder builder, long InviteTime) { builder.AddLong(1, InviteTime, 0); }
  public static Offset<GUILD_INVITED_USER> EndGUILD_INVITED_USER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_INVITED_USER>(o);
  }
}


}
