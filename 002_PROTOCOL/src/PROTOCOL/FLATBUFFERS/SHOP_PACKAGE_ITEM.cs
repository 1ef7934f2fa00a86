// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a seven-field FlatBuffers table directly over a ByteBuffer without copying it.
/// The fields are three byte vectors, three ints and a fourth byte vector. Reading starts from
/// GetRootAs, or from __init on an offset held by a parent table. Each accessor finds its field
/// through the vtable and falls back to zero or an empty length when the field is absent. Writing
/// needs the byte vectors built first with the Create…Vector or Start…Vector helpers. Then call
/// either CreateSHOP_PACKAGE_ITEM or the Start, Add and End calls in that order, because the
/// builder refuses to start a vector while a table is open.
/// </summary>
public sealed class SHOP_PACKAGE_ITEM : Table {
  public static SHOP_PACKAGE_ITEM GetRootAsSHOP_PACKAGE_ITEM(ByteBuffer _bb) { return GetRootAsSHOP_PACKAGE_ITEM(_bb, new SHOP_PACKAGE_ITEM()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the root table's offset relative to that
  /// position, so the table starts at Position plus that value. Passing an existing obj lets a
  /// caller reuse one wrapper instead of allocating one per read.
  /// </summary>
  public static SHOP_PACKAGE_ITEM GetRootAsSHOP_PACKAGE_ITEM(ByteBuffer _bb, SHOP_PACKAGE_ITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Only points this wrapper at a table start and a buffer, and nothing is checked, so _i must be
  /// a real table offset inside _bb.
  /// </summary>
  public SHOP_PACKAGE_ITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 belongs to field index 0. __offset returns 0 when the slot is unset or lies past
  /// the end of the table's vtable, and that case is reported as an empty vector.
  /// </summary>
  public int TitleLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// j is not checked against TitleLength, so callers keep it between 0 and TitleLength - 1. Each
  /// element is one byte, hence the stride of 1.
  /// </summary>
  public byte GetTitle(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns a segment over the underlying buffer rather than a copy. It returns null when the
  /// field is absent, which differs from the empty segment of a present zero-length vector.
  /// </summary>
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(4); }
  public int SubTextLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetSubText(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetSubTextBytes() { return __vector_as_arraysegment(6); }
  public int BannerImageLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetBannerImage(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetBannerImageBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// Slot 10 is field index 3 (4 + 2 × 3). The builder skips an int equal to its default of 0
  /// unless ForceDefaults is set, so a stored zero and an absent field read back the same.
  /// </summary>
  public int UsePlus { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int InGold { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuyLimitedLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetBuyLimited(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetBuyLimitedBytes() { return __vector_as_arraysegment(14); }
  public int Discount { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The vector offsets must already exist in the same builder, because they are only referenced
  /// here, not built. A default VectorOffset has Value 0, which AddOffset skips, so that field
  /// stays absent.
  /// </summary>
  public static Offset<SHOP_PACKAGE_ITEM> CreateSHOP_PACKAGE_ITEM(FlatBufferBuilder builder,
      VectorOffset TitleOffset = default(VectorOffset),
      VectorOffset SubTextOffset = default(VectorOffset),
      VectorOffset BannerImageOffset = default(VectorOffset),
      int UsePlus = 0,
      int InGold = 0,
      VectorOffset BuyLimitedOffset = default(VectorOffset),
      int Discount = 0) {
    // The count of seven must equal the highest field index used by the Add calls plus one.
    builder.StartObject(7);
    SHOP_PACKAGE_ITEM.AddTitle(builder, TitleOffset);
    SHOP_PACKAGE_ITEM.AddSubText(builder, SubTextOffset);
    SHOP_PACKAGE_ITEM.AddBannerImage(builder, BannerImageOffset);
    SHOP_PACKAGE_ITEM.AddUsePlus(builder, UsePlus);
    SHOP_PACKAGE_ITEM.AddInGold(builder, InGold);
    SHOP_PACKAGE_ITEM.AddBuyLimited(builder, BuyLimitedOffset);
    SHOP_PACKAGE_ITEM.AddDiscount(builder, Discount);
    return SHOP_PACKAGE_ITEM.EndSHOP_PACKAGE_ITEM(builder);
  }

  public static void StartSHOP_PACKAGE_ITEM(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddTitle(FlatBufferBuilder builder, VectorOffset TitleOffset) { builder.AddOffset(0, TitleOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of the buffer toward the front, so bytes are pushed last to
  /// first to leave data[0] at the start of the vector. An empty array gives a valid zero-length
  /// vector, and a null array throws on data.Length.
  /// </summary>
  public static VectorOffset CreateTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For filling in place: after this call, push numElems bytes in reverse order, then call
  /// EndVector on the builder to get the offset for AddTitle.
  /// </summary>
  public static void StartTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddSubText(FlatBufferBuilder builder, VectorOffset SubTextOffset) { builder.AddOffset(1, SubTextOffset.Value, 0); }
  public static VectorOffset CreateSubTextVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartSubTextVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddBannerImage(FlatBufferBuilder builder, VectorOffset BannerImageOffset) { builder.AddOffset(2, BannerImageOffset.Value, 0); }
  public static VectorOffset CreateBannerImageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartBannerImageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Field index 3 lands in vtable slot 10, which the UsePlus getter reads. The last argument is
  /// the default that lets the builder leave out a zero.
  /// </summary>
  public static void AddUsePlus(FlatBufferBuilder builder, int UsePlus) { builder.AddInt(3, UsePlus, 0); }
  public static void AddInGold(FlatBufferBuilder builder, int InGold) { builder.AddInt(4, InGold, 0); }
  public static void AddBuyLimited(FlatBufferBuilder builder, VectorOffset BuyLimitedOffset) { builder.AddOffset(5, BuyLimitedOffset.Value, 0); }
  public static VectorOffset CreateBuyLimitedVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartBuyLimitedVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddDiscount(FlatBufferBuilder builder, int Discount) { builder.AddInt(6, Discount, 0); }
  /// <summary>
  /// Writes the vtable for the fields added since StartSHOP_PACKAGE_ITEM and returns the table's
  /// offset for a parent table or Finish. No field is required.
  /// </summary>
  public static Offset<SHOP_PACKAGE_ITEM> EndSHOP_PACKAGE_ITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHOP_PACKAGE_ITEM>(o);
  }
};


}
