// namespace : PROTOCOL.FLATBUFFERS
// table     : GS_SERVER_CHANGE_REQ



namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// <summary>
/// Table with one int field, ServerIDTo, read from a ByteBuffer or built with a FlatBufferBuilder.
/// </summary>
public sealed class GS_SERVER_CHANGE_REQ : Table 
{
    public GS_SERVER_CHANGE_REQ() {} // Mono generic metadata generator.
    public static GS_SERVER_CHANGE_REQ GetRootAsGS_SERVER_CHANGE_REQ(ByteBuffer _bb) { return GetRootAsGS_SERVER_CHANGE_REQ(_bb, new GS_SERVER_CHANGE_REQ()); }
    /// <summary>
    /// The root offset read at Position, plus Position, gives the table start. obj is reset and
    /// handed back.
    /// </summary>
    public static GS_SERVER_CHANGE_REQ GetRootAsGS_SERVER_CHANGE_REQ(ByteBuffer _bb, GS_SERVER_CHANGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_SERVER_CHANGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// Slot 0 has vtable offset 4. A 0 lookup means the field is absent, so the getter returns 0;
    /// otherwise it reads 4 bytes o past the table start.
    /// </summary>
    public int ServerIDTo { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

    /// <summary>
    /// The argument ServerID_To goes into the ServerIDTo slot; the one-slot table is opened, filled
    /// and closed in a single call.
    /// </summary>
    public static Offset<GS_SERVER_CHANGE_REQ> CreateGS_SERVER_CHANGE_REQ(FlatBufferBuilder builder,
        int ServerID_To = 0) {
        builder.StartObject(1);
        GS_SERVER_CHANGE_REQ.AddServerIDTo(builder, ServerID_To);
        return GS_SERVER_CHANGE_REQ.EndGS_SERVER_CHANGE_REQ(builder);
    }

    public static void StartGS_SERVER_CHANGE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
    /// <summary>
    /// A value of 0 matches the default and is not stored, so it reads back as 0.
    /// </summary>
    public static void AddServerIDTo(FlatBufferBuilder builder, int ServerIDTo) { builder.AddInt(0, ServerIDTo, 0); }
    public static Offset<GS_SERVER_CHANGE_REQ> EndGS_SERVER_CHANGE_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_SERVER_CHANGE_REQ>(o);
    }
    /// <summary>
    /// Finishes the buffer with the root offset that GetRootAsGS_SERVER_CHANGE_REQ reads.
    /// </summary>
    public static void FinishGS_SERVER_CHANGE_REQBuffer(FlatBufferBuilder builder, Offset<GS_SERVER_CHANGE_REQ> offset) { builder.Finish(offset.Value); }
}


}
