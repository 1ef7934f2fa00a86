/*
 * Wraps a table whose one field is a vector of SHOP_PRODUCT_INFO tables. Building has an order:
 * first finish every child table, then build the vector with CreateProductInfoVector, and only
 * then start the parent. The builder cannot have two objects open at once. The resulting
 * VectorOffset goes into CreateGS_PRODUCTCODE_GET_ACK. To read, loop from 0 to ProductInfoLength
 * and call GetProductInfo for each index.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_PRODUCTCODE_GET_ACK : Table
{
    public static GS_PRODUCTCODE_GET_ACK GetRootAsGS_PRODUCTCODE_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_PRODUCTCODE_GET_ACK(_bb, new GS_PRODUCTCODE_GET_ACK()); }

    public static GS_PRODUCTCODE_GET_ACK GetRootAsGS_PRODUCTCODE_GET_ACK(ByteBuffer _bb, GS_PRODUCTCODE_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_PRODUCTCODE_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public SHOP_PRODUCT_INFO GetProductInfo(int j) { return GetProductInfo(new SHOP_PRODUCT_INFO(), j); }
    /// <summary>
    /// __vector gives the position of the first element. Each element is a 4-byte relative offset,
    /// so j = 2 lies 8 bytes in, and __indirect follows it to the child table. Keep j below
    /// ProductInfoLength. The result is null if the vector was never written. Passing the same obj
    /// in a loop reuses one wrapper.
    /// </summary>
    public SHOP_PRODUCT_INFO GetProductInfo(SHOP_PRODUCT_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int ProductInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    public static Offset<GS_PRODUCTCODE_GET_ACK> CreateGS_PRODUCTCODE_GET_ACK(FlatBufferBuilder builder,
        VectorOffset ProductInfoOffset = default(VectorOffset))
    {
        builder.StartObject(1);
        GS_PRODUCTCODE_GET_ACK.AddProductInfo(builder, ProductInfoOffset);
        return GS_PRODUCTCODE_GET_ACK.EndGS_PRODUCTCODE_GET_ACK(builder);
    }

    public static void StartGS_PRODUCTCODE_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddProductInfo(FlatBufferBuilder builder, VectorOffset ProductInfoOffset) { builder.AddOffset(0, ProductInfoOffset.Value, 0); }
    /// <summary>
    /// The builder writes back to front, so adding from the last element down leaves data[0] at
    /// index 0. Element size and alignment are both 4, the size of one offset.
    /// </summary>
    public static VectorOffset CreateProductInfoVector(FlatBufferBuilder builder, Offset<SHOP_PRODUCT_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartProductInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    
    public static Offset<GS_PRODUCTCODE_GET_ACK> EndGS_PRODUCTCODE_GET_ACK(FlatBufferBuilder builder)
    {
        int o = builder.EndObject();
        return new Offset<GS_PRODUCTCODE_GET_ACK>(o);
    }
    
    public static void FinishGS_PRODUCTCODE_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PRODUCTCODE_GET_ACK> offset) { builder.Finish(offset.Value); }
};

}
