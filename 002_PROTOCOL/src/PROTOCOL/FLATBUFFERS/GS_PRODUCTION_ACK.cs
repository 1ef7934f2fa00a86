/*
 * Encodes and decodes an eleven-field table: two 64-bit values, eight 32-bit ints and one 16-bit
 * index. CreateGS_PRODUCTION_ACK fills all slots in one call and returns the offset to pass to
 * Finish. Readers get each field lazily through getters that fall back to 0 when the field is
 * absent. Each getter's vtable offset must match its Add method's slot, following offset = 4 + 2 ×
 * slot. Changing one side without the other makes a field read wrong bytes.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_PRODUCTION_ACK : Table
{
    public static GS_PRODUCTION_ACK GetRootAsGS_PRODUCTION_ACK(ByteBuffer _bb) { return GetRootAsGS_PRODUCTION_ACK(_bb, new GS_PRODUCTION_ACK()); }
    public static GS_PRODUCTION_ACK GetRootAsGS_PRODUCTION_ACK(ByteBuffer _bb, GS_PRODUCTION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_PRODUCTION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// Vtable offset 6 is slot 1, which matches AddBIDXCOLLECT. The field is read as an 8-byte
    /// long.
    /// </summary>
    public long BIDXCOLLECT { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public int AddCollect { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int LastCollect { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int TotalResourceCnt { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int ProduceItemKind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int ProduceItemNum { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// Vtable offset 18 is slot 7 (4 + 2 × 7), which is what AddProductionStartTime writes.
    /// </summary>
    public long ProductionStartTime { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    /// <summary>
    /// Vtable offset 20 is slot 8, which matches AddPosIndex. It is the table's only 2-byte field,
    /// read with GetShort.
    /// </summary>
    public short PosIndex { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public int ClientViewCollect { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int OpenRingMenu { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

    /// <summary>
    /// The arguments follow field order and all default to 0. Any argument left out is simply not
    /// stored and reads back as 0.
    /// </summary>
    public static Offset<GS_PRODUCTION_ACK> CreateGS_PRODUCTION_ACK(FlatBufferBuilder builder,
        int Result = 0,
        long BIDX_COLLECT = 0,
        int AddCollect = 0,
        int LastCollect = 0,
        int TotalResourceCnt = 0,
        int ProduceItemKind = 0,
        int ProduceItemNum = 0,
        long productionStartTime = 0,
        short PosIndex = 0,
        int ClientViewCollect = 0,
        int OpenRingMenu = 0)
    {
        // Fields are added widest first: both longs, then the ints, then the short. This lets the
        // builder insert less alignment padding. The slot indices, not the call order, fix where
        // each getter finds its value.
        builder.StartObject(11);
        GS_PRODUCTION_ACK.AddProductionStartTime(builder, productionStartTime);
        GS_PRODUCTION_ACK.AddBIDXCOLLECT(builder, BIDX_COLLECT);
        GS_PRODUCTION_ACK.AddOpenRingMenu(builder, OpenRingMenu);
        GS_PRODUCTION_ACK.AddClientViewCollect(builder, ClientViewCollect);
        GS_PRODUCTION_ACK.AddProduceItemNum(builder, ProduceItemNum);
        GS_PRODUCTION_ACK.AddProduceItemKind(builder, ProduceItemKind);
        GS_PRODUCTION_ACK.AddTotalResourceCnt(builder, TotalResourceCnt);
        GS_PRODUCTION_ACK.AddLastCollect(builder, LastCollect);
        GS_PRODUCTION_ACK.AddAddCollect(builder, AddCollect);
        GS_PRODUCTION_ACK.AddResult(builder, Result);
        GS_PRODUCTION_ACK.AddPosIndex(builder, PosIndex);
        return GS_PRODUCTION_ACK.EndGS_PRODUCTION_ACK(builder);
    }

    public static void StartGS_PRODUCTION_ACK(FlatBufferBuilder builder) { builder.StartObject(11); }
    public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
    /// <summary>
    /// This writes slot 1 as an 8-byte value, aligned to 8 by the builder. Its getter reads vtable
    /// offset 6.
    /// </summary>
    public static void AddBIDXCOLLECT(FlatBufferBuilder builder, long BIDXCOLLECT) { builder.AddLong(1, BIDXCOLLECT, 0); }
    public static void AddAddCollect(FlatBufferBuilder builder, int AddCollect) { builder.AddInt(2, AddCollect, 0); }
    public static void AddLastCollect(FlatBufferBuilder builder, int LastCollect) { builder.AddInt(3, LastCollect, 0); }
    public static void AddTotalResourceCnt(FlatBufferBuilder builder, int TotalResourceCnt) { builder.AddInt(4, TotalResourceCnt, 0); }
    public static void AddProduceItemKind(FlatBufferBuilder builder, int ProduceItemKind) { builder.AddInt(5, ProduceItemKind, 0); }
    public static void AddProduceItemNum(FlatBufferBuilder builder, int ProduceItemNum) { builder.AddInt(6, ProduceItemNum, 0); }
    public static void AddProductionStartTime(FlatBufferBuilder builder, long productionStartTime) { builder.AddLong(7, productionStartTime, 0); }
    /// <summary>
    /// AddShort stores 2 bytes. If PosIndex is 0 and force-defaults is off, the field is left out.
    /// </summary>
    public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(8, PosIndex, 0); }
    public static void AddClientViewCollect(FlatBufferBuilder builder, int ClientViewCollect) { builder.AddInt(9, ClientViewCollect, 0); }
    public static void AddOpenRingMenu(FlatBufferBuilder builder, int OpenRingMenu) { builder.AddInt(10, OpenRingMenu, 0); }
    public static Offset<GS_PRODUCTION_ACK> EndGS_PRODUCTION_ACK(FlatBufferBuilder builder)
    {
        int o = builder.EndObject();
        return new Offset<GS_PRODUCTION_ACK>(o);
    }
    /// <summary>
    /// This writes the root offset in front of the table so that GetRootAsGS_PRODUCTION_ACK can
    /// locate it.
    /// </summary>
    public static void FinishGS_PRODUCTION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PRODUCTION_ACK> offset) { builder.Finish(offset.Value); }
};

}
