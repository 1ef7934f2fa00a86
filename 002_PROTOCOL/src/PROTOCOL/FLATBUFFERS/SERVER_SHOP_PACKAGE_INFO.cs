/*
 * Holds a FlatBuffers table that pairs an int ShopKind with a short Revision, both read as zero
 * when missing. Construction goes through CreateSERVER_SHOP_PACKAGE_INFO or the Start, Add and End
 * sequence on one builder, with no other object or vector begun in between.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class SERVER_SHOP_PACKAGE_INFO : Table {
  public static SERVER_SHOP_PACKAGE_INFO GetRootAsSERVER_SHOP_PACKAGE_INFO(ByteBuffer _bb) { return GetRootAsSERVER_SHOP_PACKAGE_INFO(_bb, new SERVER_SHOP_PACKAGE_INFO()); }
  public static SERVER_SHOP_PACKAGE_INFO GetRootAsSERVER_SHOP_PACKAGE_INFO(ByteBuffer _bb, SERVER_SHOP_PACKAGE_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SERVER_SHOP_PACKAGE_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShopKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Revision { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<SERVER_SHOP_PACKAGE_INFO> CreateSERVER_SHOP_PACKAGE_INFO(FlatBufferBuilder builder,
      int ShopKind = 0,
      short Revision = 0) {
    // StartObject(2) reserves the two vtable slots, indices 0 and 1, used by AddShopKind and
    // AddRevision; the int is added before the short to keep alignment padding small.
    builder.StartObject(2);
    SERVER_SHOP_PACKAGE_INFO.AddShopKind(builder, ShopKind);
    SERVER_SHOP_PACKAGE_INFO.AddRevision(builder, Revision);
    return SERVER_SHOP_PACKAGE_INFO.EndSERVER_SHOP_PACKAGE_INFO(builder);
  }

  public static void StartSERVER_SHOP_PACKAGE_INFO(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddShopKind(FlatBufferBuilder builder, int ShopKind) { builder.AddInt(0, (int)ShopKind, (int)0); }
  public static void AddRevision(FlatBufferBuilder builder, short Revision) { builder.AddShort(1, (short)Revision, (short)0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's position, wrapped here as a typed Offset
  /// for the caller.
  /// </summary>
  public static Offset<SERVER_SHOP_PACKAGE_INFO> EndSERVER_SHOP_PACKAGE_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SERVER_SHOP_PACKAGE_INFO>(o);
  }
}


}
