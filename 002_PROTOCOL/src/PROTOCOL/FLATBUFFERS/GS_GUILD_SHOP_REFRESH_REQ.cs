/*
 * Reads and writes the guild shop refresh request, a FlatBuffers table whose only field is a long
 * UserID. GetRootAs wraps a received buffer, and Create, or Start, AddUserID and End, followed by
 * Finish, build one.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_SHOP_REFRESH_REQ : Table {
  public static GS_GUILD_SHOP_REFRESH_REQ GetRootAsGS_GUILD_SHOP_REFRESH_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_SHOP_REFRESH_REQ(_bb, new GS_GUILD_SHOP_REFRESH_REQ()); }
  public static GS_GUILD_SHOP_REFRESH_REQ GetRootAsGS_GUILD_SHOP_REFRESH_REQ(ByteBuffer _bb, GS_GUILD_SHOP_REFRESH_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SHOP_REFRESH_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads 0 when the field is absent, which happens whenever the sender's UserID was 0 and
  /// defaults were not forced, so 0 cannot be told apart from missing.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_SHOP_REFRESH_REQ> CreateGS_GUILD_SHOP_REFRESH_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_GUILD_SHOP_REFRESH_REQ.AddUserID(builder, UserID);
    return GS_GUILD_SHOP_REFRESH_REQ.EndGS_GUILD_SHOP_REFRESH_REQ(builder);
  }

  public static void StartGS_GUILD_SHOP_REFRESH_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_GUILD_SHOP_REFRESH_REQ> EndGS_GUILD_SHOP_REFRESH_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SHOP_REFRESH_REQ>(o);
  }
  public static void FinishGS_GUILD_SHOP_REFRESH_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SHOP_REFRESH_REQ> offset) { builder.Finish(offset.Value); }
};


}
