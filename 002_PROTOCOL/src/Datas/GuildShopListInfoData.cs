// automatically generated, do not modify

namespace Datas
{

using System;
using FlatBuffers;

public sealed class GuildShopListInfoData : Table {
  public GuildShopListInfoData() {}
  public static GuildShopListInfoData GetRootAsGuildShopListInfoData(ByteBuffer _bb) { return GetRootAsGuildShopListInfoData(_bb, new GuildShopListInfoData()); }
  /// <summary>
  /// Reads the 32-bit offset stored at the buffer's current position and adds that position to find
  /// the root table; for example, Position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static GuildShopListInfoData GetRootAsGuildShopListInfoData(ByteBuffer _bb, GuildShopListInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Only rebinds the start position and buffer, so one accessor object can be reused row after row
  /// instead of allocating a new one each time.
  /// </summary>
  public GuildShopListInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter asks the vtable for its slot (vtable offset 4 + 2 × slot, so slot 0 is 4). A
  /// result of 0 means the field was never written, and the getter then returns 0, the same as a
  /// stored zero.
  /// </summary>
  public long Index { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short NeedShopLevel { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int ProductKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ProductValue { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PriceKind { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Price { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Prob { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// Builds a whole row in one call. The Add methods skip values equal to the default 0, so zero
  /// arguments take no space in the buffer.
  /// </summary>
  public static Offset<GuildShopListInfoData> CreateGuildShopListInfoData(FlatBufferBuilder builder,
      long index = 0,
      short needShopLevel = 0,
      int productKind = 0,
      int productValue = 0,
      short priceKind = 0,
      int price = 0,
      short prob = 0) {
    builder.StartObject(7);
    // Fields are added largest first: the 8-byte long, then the ints, then the shorts. This keeps
    // alignment padding small. Field slots are fixed by the Add methods, so this order does not
    // change how the row is read.
    GuildShopListInfoData.AddIndex(builder, index);
    GuildShopListInfoData.AddPrice(builder, price);
    GuildShopListInfoData.AddProductValue(builder, productValue);
    GuildShopListInfoData.AddProductKind(builder, productKind);
    GuildShopListInfoData.AddProb(builder, prob);
    GuildShopListInfoData.AddPriceKind(builder, priceKind);
    GuildShopListInfoData.AddNeedShopLevel(builder, needShopLevel);
    return GuildShopListInfoData.EndGuildShopListInfoData(builder);
  }

  /// <summary>
  /// For building by hand, call this, then any Add methods, then End. No other object, string or
  /// vector may be started between Start and End.
  /// </summary>
  public static void StartGuildShopListInfoData(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddIndex(FlatBufferBuilder builder, long index) { builder.AddLong(0, index, 0); }
  public static void AddNeedShopLevel(FlatBufferBuilder builder, short needShopLevel) { builder.AddShort(1, needShopLevel, 0); }
  public static void AddProductKind(FlatBufferBuilder builder, int productKind) { builder.AddInt(2, productKind, 0); }
  public static void AddProductValue(FlatBufferBuilder builder, int productValue) { builder.AddInt(3, productValue, 0); }
  public static void AddPriceKind(FlatBufferBuilder builder, short priceKind) { builder.AddShort(4, priceKind, 0); }
  public static void AddPrice(FlatBufferBuilder builder, int price) { builder.AddInt(5, price, 0); }
  public static void AddProb(FlatBufferBuilder builder, short prob) { builder.AddShort(6, prob, 0); }
  public static Offset<GuildShopListInfoData> EndGuildShopListInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildShopListInfoData>(o);
  }
};


}
