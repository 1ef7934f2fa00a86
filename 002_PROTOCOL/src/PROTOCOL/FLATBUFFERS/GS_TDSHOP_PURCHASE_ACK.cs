/*
 * Serializes and reads a fourteen-field FlatBuffers table that reports a purchase result. The
 * fields are scalar results, two nested tables (ASSET and TDSHOPITEM), three shorts and a flag. A
 * reader calls GetRootAs and then reads each property directly from the shared ByteBuffer, so
 * nothing is copied out until a getter runs. A writer must first build any ASSET and TDSHOPITEM
 * tables and keep their offsets. It then calls Create, or Start, the Add methods and End, and
 * calls Finish last for a root message.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_TDSHOP_PURCHASE_ACK : Table {
  public static GS_TDSHOP_PURCHASE_ACK GetRootAsGS_TDSHOP_PURCHASE_ACK(ByteBuffer _bb) { return GetRootAsGS_TDSHOP_PURCHASE_ACK(_bb, new GS_TDSHOP_PURCHASE_ACK()); }
  /// <summary>
  /// Adding the root offset read at Position to Position itself gives the absolute table start. The
  /// obj overload lets a caller reuse one wrapper across many messages.
  /// </summary>
  public static GS_TDSHOP_PURCHASE_ACK GetRootAsGS_TDSHOP_PURCHASE_ACK(ByteBuffer _bb, GS_TDSHOP_PURCHASE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TDSHOP_PURCHASE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShopItemID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each read of this property allocates a fresh ASSET wrapper. Call GetResultAsset with a kept
  /// instance to avoid that in loops.
  /// </summary>
  public ASSET ResultAsset { get { return GetResultAsset(new ASSET()); } }
  /// <summary>
  /// Returns null when the field was never written, for example when the writer passed a default
  /// Offset. Otherwise __indirect follows the stored relative offset to the nested table, which
  /// shares the same ByteBuffer.
  /// </summary>
  public ASSET GetResultAsset(ASSET obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long ResultHonorPoint { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ResultExp { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ResultBacPoint { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int GetItemID { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetItemCount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResultItemCount { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public TDSHOPITEM RefreshItem { get { return GetRefreshItem(new TDSHOPITEM()); } }
  /// <summary>
  /// Slot 9 sits at vtable entry 4 + 2 × 9 = 22. An absent refresh item gives null rather than an
  /// empty TDSHOPITEM.
  /// </summary>
  public TDSHOPITEM GetRefreshItem(TDSHOPITEM obj) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public short RefreshPos { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short NpcBuyCount { get { int o = __offset(26); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short NpcBuyIndex { get { int o = __offset(28); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// The flag is stored as a single byte. Any nonzero byte reads as true, and a missing field reads
  /// as false.
  /// </summary>
  public bool IsNPC { get { int o = __offset(30); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<GS_TDSHOP_PURCHASE_ACK> CreateGS_TDSHOP_PURCHASE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int ShopItemID = 0,
      Offset<ASSET> ResultAssetOffset = default(Offset<ASSET>),
      long ResultHonorPoint = 0,
      long ResultExp = 0,
      long ResultBacPoint = 0,
      int GetItemID = 0,
      int GetItemCount = 0,
      int ResultItemCount = 0,
      Offset<TDSHOPITEM> RefreshItemOffset = default(Offset<TDSHOPITEM>),
      short RefreshPos = 0,
      short NpcBuyCount = 0,
      short NpcBuyIndex = 0,
      bool IsNPC = false) {
    // Fields are added widest first: the 8-byte longs, then the 4-byte ints and offsets, then the
    // shorts, and the one-byte bool last. This keeps alignment padding small. The field order on
    // the wire comes from the slot numbers, not from this call order.
    builder.StartObject(14);
    GS_TDSHOP_PURCHASE_ACK.AddResultBacPoint(builder, ResultBacPoint);
    GS_TDSHOP_PURCHASE_ACK.AddResultExp(builder, ResultExp);
    GS_TDSHOP_PURCHASE_ACK.AddResultHonorPoint(builder, ResultHonorPoint);
    // ResultAssetOffset and RefreshItemOffset must point at tables already finished on this
    // builder. FlatBuffers does not allow a nested table to be started while this object is open.
    GS_TDSHOP_PURCHASE_ACK.AddRefreshItem(builder, RefreshItemOffset);
    GS_TDSHOP_PURCHASE_ACK.AddResultItemCount(builder, ResultItemCount);
    GS_TDSHOP_PURCHASE_ACK.AddGetItemCount(builder, GetItemCount);
    GS_TDSHOP_PURCHASE_ACK.AddGetItemID(builder, GetItemID);
    GS_TDSHOP_PURCHASE_ACK.AddResultAsset(builder, ResultAssetOffset);
    GS_TDSHOP_PURCHASE_ACK.AddShopItemID(builder, ShopItemID);
    GS_TDSHOP_PURCHASE_ACK.AddResult(builder, Result);
    GS_TDSHOP_PURCHASE_ACK.AddNpcBuyIndex(builder, NpcBuyIndex);
    GS_TDSHOP_PURCHASE_ACK.AddNpcBuyCount(builder, NpcBuyCount);
    GS_TDSHOP_PURCHASE_ACK.AddRefreshPos(builder, RefreshPos);
    GS_TDSHOP_PURCHASE_ACK.AddIsNPC(builder, IsNPC);
    return GS_TDSHOP_PURCHASE_ACK.EndGS_TDSHOP_PURCHASE_ACK(builder);
  }

  public static void StartGS_TDSHOP_PURCHASE_ACK(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShopItemID(FlatBufferBuilder builder, int ShopItemID) { builder.AddInt(1, ShopItemID, 0); }
  /// <summary>
  /// A default Offset has Value 0, which equals the default passed here. The field is then left
  /// out, and the reader returns null.
  /// </summary>
  public static void AddResultAsset(FlatBufferBuilder builder, Offset<ASSET> ResultAssetOffset) { builder.AddOffset(2, ResultAssetOffset.Value, 0); }
  public static void AddResultHonorPoint(FlatBufferBuilder builder, long ResultHonorPoint) { builder.AddLong(3, ResultHonorPoint, 0); }
  public static void AddResultExp(FlatBufferBuilder builder, long ResultExp) { builder.AddLong(4, ResultExp, 0); }
  public static void AddResultBacPoint(FlatBufferBuilder builder, long ResultBacPoint) { builder.AddLong(5, ResultBacPoint, 0); }
  public static void AddGetItemID(FlatBufferBuilder builder, int GetItemID) { builder.AddInt(6, GetItemID, 0); }
  public static void AddGetItemCount(FlatBufferBuilder builder, int GetItemCount) { builder.AddInt(7, GetItemCount, 0); }
  public static void AddResultItemCount(FlatBufferBuilder builder, int ResultItemCount) { builder.AddInt(8, ResultItemCount, 0); }
  public static void AddRefreshItem(FlatBufferBuilder builder, Offset<TDSHOPITEM> RefreshItemOffset) { builder.AddOffset(9, RefreshItemOffset.Value, 0); }
  public static void AddRefreshPos(FlatBufferBuilder builder, short RefreshPos) { builder.AddShort(10, RefreshPos, 0); }
  public static void AddNpcBuyCount(FlatBufferBuilder builder, short NpcBuyCount) { builder.AddShort(11, NpcBuyCount, 0); }
  public static void AddNpcBuyIndex(FlatBufferBuilder builder, short NpcBuyIndex) { builder.AddShort(12, NpcBuyIndex, 0); }
  /// <summary>
  /// A false value matches the default and is not stored, so the table stays smaller. The reader
  /// still yields false for it.
  /// </summary>
  public static void AddIsNPC(FlatBufferBuilder builder, bool IsNPC) { builder.AddBool(13, IsNPC, false); }
  /// <summary>
  /// EndObject writes the vtable for the fields added since StartObject and returns this table's
  /// offset. It can be used as a nested field or passed to Finish.
  /// </summary>
  public static Offset<GS_TDSHOP_PURCHASE_ACK> EndGS_TDSHOP_PURCHASE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TDSHOP_PURCHASE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs later reads. Call it once, on the outermost table, after
  /// End.
  /// </summary>
  public static void FinishGS_TDSHOP_PURCHASE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TDSHOP_PURCHASE_ACK> offset) { builder.Finish(offset.Value); }
};


}
