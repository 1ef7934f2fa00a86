// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Table with a single long field, UID, at slot 4.
/// </summary>
public sealed class GS_GUILD_SHOP_LIST_GET_REQ : Table {
  public static GS_GUILD_SHOP_LIST_GET_REQ GetRootAsGS_GUILD_SHOP_LIST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_SHOP_LIST_GET_REQ(_bb, new GS_GUILD_SHOP_LIST_GET_REQ()); }
  /// <summary>
  /// The root table is found at Position plus the int stored there.
  /// </summary>
  public static GS_GUILD_SHOP_LIST_GET_REQ GetRootAsGS_GUILD_SHOP_LIST_GET_REQ(ByteBuffer _bb, GS_GUILD_SHOP_LIST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SHOP_LIST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// An absent UID reads as 0.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_SHOP_LIST_GET_REQ> CreateGS_GUILD_SHOP_LIST_GET_REQ(FlatBufferBuilder builder,
      long UID = 0) {
    // One slot is enough for the single field, slot 0.
    builder.StartObject(1);
    GS_GUILD_SHOP_LIST_GET_REQ.AddUID(builder, UID);
    return GS_GUILD_SHOP_LIST_GET_REQ.EndGS_GUILD_SHOP_LIST_GET_REQ(builder);
  }

  public static void StartGS_GUILD_SHOP_LIST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Because the default is 0, a UID of 0 is not written. The receiver still reads 0, so an unset
  /// UID and a UID of 0 look the same.
  /// </summary>
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static Offset<GS_GUILD_SHOP_LIST_GET_REQ> EndGS_GUILD_SHOP_LIST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SHOP_LIST_GET_REQ>(o);
  }
};


}
