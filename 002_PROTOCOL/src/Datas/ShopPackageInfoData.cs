// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Stores one shop package entry (Price, Kind, the string Tilte and Discount) as a four-slot
/// FlatBuffers table. CreateShopPackageInfoData opens, fills and closes the table in one call. The
/// Tilte string must therefore already be in the builder. The Start/Add/End methods do the same
/// work step by step.
/// </summary>
public sealed class ShopPackageInfoData : Table {
  public static ShopPackageInfoData GetRootAsShopPackageInfoData(ByteBuffer _bb) { return GetRootAsShopPackageInfoData(_bb, new ShopPackageInfoData()); }
  public static ShopPackageInfoData GetRootAsShopPackageInfoData(ByteBuffer _bb, ShopPackageInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShopPackageInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Price, Kind, Tilte and Discount use vtable entries 4, 6, 8 and 10. Ints read 0 when absent.
  /// </summary>
  public int Price { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Null when absent. GetTilteBytes returns the raw UTF-8 bytes in place, or null.
  /// </summary>
  public string Tilte { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetTilteBytes() { return __vector_as_arraysegment(8); }
  public int Discount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Fields are added in slot order. All are 4 bytes, so the order changes only layout, never what
  /// the accessors read. Zero arguments and the default StringOffset are skipped and read back as 0
  /// or null.
  /// </summary>
  public static Offset<ShopPackageInfoData> CreateShopPackageInfoData(FlatBufferBuilder builder,
      int Price = 0,
      int Kind = 0,
      StringOffset TilteOffset = default(StringOffset),
      int Discount = 0) {
    builder.StartObject(4);
    ShopPackageInfoData.AddPrice(builder, Price);
    ShopPackageInfoData.AddKind(builder, Kind);
    ShopPackageInfoData.AddTilte(builder, TilteOffset);
    ShopPackageInfoData.AddDiscount(builder, Discount);
    return ShopPackageInfoData.EndShopPackageInfoData(builder);
  }

  /// <summary>
  /// Four is the slot count. Every Add call must fall between this and EndShopPackageInfoData.
  /// </summary>
  public static void StartShopPackageInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddPrice(FlatBufferBuilder builder, int Price) { builder.AddInt(0, Price, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddTilte(FlatBufferBuilder builder, StringOffset TilteOffset) { builder.AddOffset(2, TilteOffset.Value, 0); }
  public static void AddDiscount(FlatBufferBuilder builder, int Discount) { builder.AddInt(3, Discount, 0); }
  public static Offset<ShopPackageInfoData> EndShopPackageInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShopPackageInfoData>(o);
  }
};


}
