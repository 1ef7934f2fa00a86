/*
 * Holds a result code plus two vectors of child tables, PRODUCTION_BUILDING and PRODUCTION_KIND.
 * Build in this order: the child tables first, then each vector, then the parent via
 * CreateGS_PRODUCTION_ALL_ACK. Each vector can come from Create…Vector or from Start…Vector
 * followed by manual adds. Readers loop over each Length property and use the indexed getters.
 * Those getters can take an existing wrapper to avoid a new allocation per element.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_PRODUCTION_ALL_ACK : Table
{
    public static GS_PRODUCTION_ALL_ACK GetRootAsGS_PRODUCTION_ALL_ACK(ByteBuffer _bb) { return GetRootAsGS_PRODUCTION_ALL_ACK(_bb, new GS_PRODUCTION_ALL_ACK()); }
    public static GS_PRODUCTION_ALL_ACK GetRootAsGS_PRODUCTION_ALL_ACK(ByteBuffer _bb, GS_PRODUCTION_ALL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    
    public GS_PRODUCTION_ALL_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public PRODUCTION_BUILDING GetProductBuilding(int j) { return GetProductBuilding(new PRODUCTION_BUILDING(), j); }
    /// <summary>
    /// Vtable offset 6 is slot 1. Element j sits 4 × j bytes into the vector, and __indirect
    /// follows it to the building table. Keep j below ProductBuildingLength. The result is null
    /// when the vector is absent.
    /// </summary>
    public PRODUCTION_BUILDING GetProductBuilding(PRODUCTION_BUILDING obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int ProductBuildingLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
    public PRODUCTION_KIND GetProductKind(int j) { return GetProductKind(new PRODUCTION_KIND(), j); }
    public PRODUCTION_KIND GetProductKind(PRODUCTION_KIND obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    /// <summary>
    /// This returns 0 when the vector was never written, so a loop bounded by it simply does
    /// nothing.
    /// </summary>
    public int ProductKindLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

    public static Offset<GS_PRODUCTION_ALL_ACK> CreateGS_PRODUCTION_ALL_ACK(FlatBufferBuilder builder,
        int Result = 0,
        VectorOffset ProductBuildingOffset = default(VectorOffset),
        VectorOffset ProductKindOffset = default(VectorOffset))
    {
        builder.StartObject(3);
        // A default VectorOffset has Value 0, which equals the default passed to AddOffset. With
        // force-defaults off, a vector that is not supplied is left out, and the reader sees
        // length 0.
        GS_PRODUCTION_ALL_ACK.AddProductKind(builder, ProductKindOffset);
        GS_PRODUCTION_ALL_ACK.AddProductBuilding(builder, ProductBuildingOffset);
        GS_PRODUCTION_ALL_ACK.AddResult(builder, Result);
        return GS_PRODUCTION_ALL_ACK.EndGS_PRODUCTION_ALL_ACK(builder);
    }

    public static void StartGS_PRODUCTION_ALL_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
    public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
    public static void AddProductBuilding(FlatBufferBuilder builder, VectorOffset ProductBuildingOffset) { builder.AddOffset(1, ProductBuildingOffset.Value, 0); }
    public static VectorOffset CreateProductBuildingVector(FlatBufferBuilder builder, Offset<PRODUCTION_BUILDING>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    /// <summary>
    /// This is the manual path. After it, add numElems child offsets with builder.AddOffset, last
    /// element first, then call builder.EndVector to get the VectorOffset.
    /// </summary>
    public static void StartProductBuildingVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static void AddProductKind(FlatBufferBuilder builder, VectorOffset ProductKindOffset) { builder.AddOffset(2, ProductKindOffset.Value, 0); }
    /// <summary>
    /// Same reverse-order fill as CreateProductBuildingVector, so data[0] reads back as element 0.
    /// The result goes to slot 2, which the reader finds at vtable offset 8.
    /// </summary>
    public static VectorOffset CreateProductKindVector(FlatBufferBuilder builder, Offset<PRODUCTION_KIND>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartProductKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static Offset<GS_PRODUCTION_ALL_ACK> EndGS_PRODUCTION_ALL_ACK(FlatBufferBuilder builder)
    {
        int o = builder.EndObject();
        return new Offset<GS_PRODUCTION_ALL_ACK>(o);
    }
    public static void FinishGS_PRODUCTION_ALL_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PRODUCTION_ALL_ACK> offset) { builder.Finish(offset.Value); }
}

}
