// namespace : PROTOCOL.FLATBUFFERS
// table     : GS_SERVER_CHANGE_ACK



namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// <summary>
/// Table with two int fields, Result in slot 0 and ServerIDTo in slot 1, plus builder helpers.
/// </summary>
public sealed class GS_SERVER_CHANGE_ACK : Table 
{
    public GS_SERVER_CHANGE_ACK() {} // Mono generic metadata generator.
    public static GS_SERVER_CHANGE_ACK GetRootAsGS_SERVER_CHANGE_ACK(ByteBuffer _bb) { return GetRootAsGS_SERVER_CHANGE_ACK(_bb, new GS_SERVER_CHANGE_ACK()); }
    /// <summary>
    /// Resolves the table from the root offset at Position, plus Position, and reuses obj.
    /// </summary>
    public static GS_SERVER_CHANGE_ACK GetRootAsGS_SERVER_CHANGE_ACK(ByteBuffer _bb, GS_SERVER_CHANGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_SERVER_CHANGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// Vtable offsets are 4 + 2 * slot, so slot 1 is read at offset 6. A missing field reads as 0.
    /// </summary>
    public int ServerIDTo { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

    public static Offset<GS_SERVER_CHANGE_ACK> CreateGS_SERVER_CHANGE_ACK(FlatBufferBuilder builder,
        int Result = 0,
        int ServerID_To = 0) {
        // The slot index passed to each Add call decides which field gets the value, so adding
        // ServerIDTo before Result still puts each in its own slot.
        builder.StartObject(2);
        GS_SERVER_CHANGE_ACK.AddServerIDTo(builder, ServerID_To);
        GS_SERVER_CHANGE_ACK.AddResult(builder, Result);
        return GS_SERVER_CHANGE_ACK.EndGS_SERVER_CHANGE_ACK(builder);
    }

    public static void StartGS_SERVER_CHANGE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
    /// <summary>
    /// Either int is skipped when it equals 0, which readers also report as 0.
    /// </summary>
    public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
    public static void AddServerIDTo(FlatBufferBuilder builder, int ServerIDTo) { builder.AddInt(1, ServerIDTo, 0); }
    public static Offset<GS_SERVER_CHANGE_ACK> EndGS_SERVER_CHANGE_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_SERVER_CHANGE_ACK>(o);
    }
    public static void FinishGS_SERVER_CHANGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SERVER_CHANGE_ACK> offset) { builder.Finish(offset.Value); }
}


}
