// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a two-field FlatBuffers table, a byte vector and an int, read in place from a ByteBuffer.
/// Zero or an empty length stands in for an absent field. Building needs the byte vector created
/// first with CreateProductCodeVector, then either CreateSHOP_PRODUCT_INFO or the Start, Add and
/// End calls.
/// </summary>
public sealed class SHOP_PRODUCT_INFO : Table {
  public static SHOP_PRODUCT_INFO GetRootAsSHOP_PRODUCT_INFO(ByteBuffer _bb) { return GetRootAsSHOP_PRODUCT_INFO(_bb, new SHOP_PRODUCT_INFO()); }
  /// <summary>
  /// The root offset is added to the buffer's Position, so the table is found relative to wherever
  /// Position currently points.
  /// </summary>
  public static SHOP_PRODUCT_INFO GetRootAsSHOP_PRODUCT_INFO(ByteBuffer _bb, SHOP_PRODUCT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHOP_PRODUCT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ProductCodeLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetProductCode(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetProductCodeBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// AddShopKind does not store a kind of zero by default, so a missing field and an explicit zero
  /// look the same.
  /// </summary>
  public int ShopKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<SHOP_PRODUCT_INFO> CreateSHOP_PRODUCT_INFO(FlatBufferBuilder builder,
      VectorOffset ProductCodeOffset = default(VectorOffset),
      int ShopKind = 0) {
    // ShopKind is added before ProductCode even though its field index is higher. The vtable
    // records each field by index, so add order changes only the layout, not what the getters
    // return.
    builder.StartObject(2);
    SHOP_PRODUCT_INFO.AddShopKind(builder, ShopKind);
    SHOP_PRODUCT_INFO.AddProductCode(builder, ProductCodeOffset);
    return SHOP_PRODUCT_INFO.EndSHOP_PRODUCT_INFO(builder);
  }

  public static void StartSHOP_PRODUCT_INFO(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddProductCode(FlatBufferBuilder builder, VectorOffset ProductCodeOffset) { builder.AddOffset(0, ProductCodeOffset.Value, 0); }
  public static void AddShopKind(FlatBufferBuilder builder, int ShopKind) { builder.AddInt(1, ShopKind, 0); }
  /// <summary>
  /// Bytes are pushed last to first because the builder grows toward the front, which leaves
  /// data[0] first when read with GetProductCode.
  /// </summary>
  public static VectorOffset CreateProductCodeVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProductCodeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<SHOP_PRODUCT_INFO> EndSHOP_PRODUCT_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHOP_PRODUCT_INFO>(o);
  }
};


}
