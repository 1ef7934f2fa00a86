// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Each instance reads one table inside a FlatBuffers ByteBuffer. It holds only the bb and bb_pos
/// fields inherited from Table, so __init can point the same instance at another table with no new
/// allocation. The static helpers build the same layout with a FlatBufferBuilder.
/// </summary>
public sealed class MONTH_REWARD_INFO : Table {
  public static MONTH_REWARD_INFO GetRootAsMONTH_REWARD_INFO(ByteBuffer _bb) { return GetRootAsMONTH_REWARD_INFO(_bb, new MONTH_REWARD_INFO()); }
  /// <summary>
  /// The four bytes at Position hold the root table's offset relative to Position. Adding Position
  /// gives its absolute start: with Position 0 and a stored value of 16, bb_pos becomes 16. Passing
  /// obj reuses that instance instead of allocating a new one.
  /// </summary>
  public static MONTH_REWARD_INFO GetRootAsMONTH_REWARD_INFO(ByteBuffer _bb, MONTH_REWARD_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MONTH_REWARD_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter looks up its vtable slot, which is 4 + 2 × field index, so ShopKind at field 0
  /// uses 4. __offset gives 0 when the field was never written, and the getter then returns 0. A
  /// stored 0 and a missing field read the same.
  /// </summary>
  public int ShopKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShopGroup { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long StartTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long EndTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long RewardTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int RemainDay { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardCheck { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PurchaseCheck { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PriceType { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The length counts vector elements. It is 0 when the field is absent, so a loop over
  /// GetProductCode runs zero times.
  /// </summary>
  public int ProductCodeLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j is j bytes past the vector start, because elements are single bytes. Valid j runs
  /// from 0 to ProductCodeLength - 1.
  /// </summary>
  public byte GetProductCode(int j) { int o = __offset(22); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the whole byte range as a segment over the underlying buffer, or null when the field
  /// is absent.
  /// </summary>
  public ArraySegment<byte>? GetProductCodeBytes() { return __vector_as_arraysegment(22); }
  public int RewardDayLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 4-byte ints, so GetRewardDay(2) reads 8 bytes past the vector start.
  /// </summary>
  public int GetRewardDay(int j) { int o = __offset(24); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetRewardDayBytes() { return __vector_as_arraysegment(24); }

  /// <summary>
  /// Both vectors must already be built with CreateProductCodeVector and CreateRewardDayVector,
  /// because the builder cannot start a vector while a table is open. Any argument left at 0 or
  /// default is omitted from the buffer.
  /// </summary>
  public static Offset<MONTH_REWARD_INFO> CreateMONTH_REWARD_INFO(FlatBufferBuilder builder,
      int ShopKind = 0,
      int ShopGroup = 0,
      long StartTime = 0,
      long EndTime = 0,
      long RewardTime = 0,
      int RemainDay = 0,
      int RewardCheck = 0,
      int PurchaseCheck = 0,
      int PriceType = 0,
      VectorOffset ProductCodeOffset = default(VectorOffset),
      VectorOffset RewardDayOffset = default(VectorOffset)) {
    builder.StartObject(11);
    // The three longs go first, then the ints and the 4-byte offsets, so the builder inserts less
    // alignment padding. Readers find each value by its slot number, not by this order.
    MONTH_REWARD_INFO.AddStartTime(builder, StartTime);
    MONTH_REWARD_INFO.AddEndTime(builder, EndTime);
    MONTH_REWARD_INFO.AddRewardTime(builder, RewardTime);
    MONTH_REWARD_INFO.AddShopKind(builder, ShopKind);
    MONTH_REWARD_INFO.AddShopGroup(builder, ShopGroup);
    MONTH_REWARD_INFO.AddRemainDay(builder, RemainDay);
    MONTH_REWARD_INFO.AddRewardCheck(builder, RewardCheck);
    MONTH_REWARD_INFO.AddPurchaseCheck(builder, PurchaseCheck);
    MONTH_REWARD_INFO.AddPriceType(builder, PriceType);
    MONTH_REWARD_INFO.AddProductCode(builder, ProductCodeOffset);
    MONTH_REWARD_INFO.AddRewardDay(builder, RewardDayOffset);
    return MONTH_REWARD_INFO.EndMONTH_REWARD_INFO(builder);
  }

  public static void StartMONTH_REWARD_INFO(FlatBufferBuilder builder) { builder.StartObject(11); }
  /// <summary>
  /// Slot 0 here must match reader offset 4 (4 + 2 × 0). AddInt writes nothing when the value
  /// equals the default 0, unless the builder forces defaults.
  /// </summary>
  public static void AddShopKind(FlatBufferBuilder builder, int ShopKind) { builder.AddInt(0, ShopKind, 0); }
  public static void AddShopGroup(FlatBufferBuilder builder, int ShopGroup) { builder.AddInt(1, ShopGroup, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(2, StartTime, 0); }
  public static void AddEndTime(FlatBufferBuilder builder, long EndTime) { builder.AddLong(3, EndTime, 0); }
  public static void AddRewardTime(FlatBufferBuilder builder, long RewardTime) { builder.AddLong(4, RewardTime, 0); }
  public static void AddRemainDay(FlatBufferBuilder builder, int RemainDay) { builder.AddInt(5, RemainDay, 0); }
  public static void AddRewardCheck(FlatBufferBuilder builder, int RewardCheck) { builder.AddInt(6, RewardCheck, 0); }
  public static void AddPurchaseCheck(FlatBufferBuilder builder, int PurchaseCheck) { builder.AddInt(7, PurchaseCheck, 0); }
  public static void AddPriceType(FlatBufferBuilder builder, int PriceType) { builder.AddInt(8, PriceType, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default, so the field is left out and
  /// ProductCodeLength later reads 0.
  /// </summary>
  public static void AddProductCode(FlatBufferBuilder builder, VectorOffset ProductCodeOffset) { builder.AddOffset(9, ProductCodeOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the end backward, so bytes are pushed last to first. Data
  /// {1,2,3} is added as 3,2,1 and reads back as 1,2,3.
  /// </summary>
  public static VectorOffset CreateProductCodeVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller must add exactly numElems bytes in reverse order and then call
  /// EndVector, all before StartMONTH_REWARD_INFO.
  /// </summary>
  public static void StartProductCodeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddRewardDay(FlatBufferBuilder builder, VectorOffset RewardDayOffset) { builder.AddOffset(10, RewardDayOffset.Value, 0); }
  /// <summary>
  /// Each int is pushed in reverse, and StartVector aligns the block to 4 bytes to match the
  /// reader's j * 4 stride.
  /// </summary>
  public static VectorOffset CreateRewardDayVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartRewardDayVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MONTH_REWARD_INFO> EndMONTH_REWARD_INFO(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the slots set since StartObject and returns the table's
    // offset. Hand that offset to a parent table field or to builder.Finish so it can be reached.
    int o = builder.EndObject();
    return new Offset<MONTH_REWARD_INFO>(o);
  }
};


}
