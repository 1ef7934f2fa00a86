// namespace : PROTOCOL.FLATBUFFERS
// table     : GS_SEASON_EVENT_LIST_ACK



namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// <summary>
/// Read-only view over a table in a ByteBuffer that holds a vector of SEASON_EVENT_INFO tables. The
/// static methods build the same table with a FlatBufferBuilder.
/// </summary>
public sealed class GS_SEASON_EVENT_LIST_ACK : Table 
{
    public GS_SEASON_EVENT_LIST_ACK() {} // Mono generic metadata generator.
    public static GS_SEASON_EVENT_LIST_ACK GetRootAsGS_SEASON_EVENT_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_SEASON_EVENT_LIST_ACK(_bb, new GS_SEASON_EVENT_LIST_ACK()); }
    /// <summary>
    /// The int at Position is the root offset, counted from Position; Position 0 holding 12 puts
    /// the table at 12. The passed obj is reinitialised and returned, so callers can reuse one
    /// instance.
    /// </summary>
    public static GS_SEASON_EVENT_LIST_ACK GetRootAsGS_SEASON_EVENT_LIST_ACK(ByteBuffer _bb, GS_SEASON_EVENT_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_SEASON_EVENT_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public SEASON_EVENT_INFO GetEventInfo(int j) { return GetEventInfo(new SEASON_EVENT_INFO(), j); }
    /// <summary>
    /// Vtable offset 4 is field slot 0, and a result of 0 means the field was never written, so
    /// null comes back. Each element is a 4-byte relative offset, so element j sits j * 4 bytes
    /// past the vector start, and __indirect follows it to the table. j must stay below
    /// EventInfoLength.
    /// </summary>
    public SEASON_EVENT_INFO GetEventInfo(SEASON_EVENT_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int EventInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    /// <summary>
    /// Build the vector before this call, because StartObject opens the table. A default
    /// VectorOffset has Value 0 and is not written, so readers then see length 0.
    /// </summary>
    public static Offset<GS_SEASON_EVENT_LIST_ACK> CreateGS_SEASON_EVENT_LIST_ACK(FlatBufferBuilder builder,
        VectorOffset EventInfoOffset = default(VectorOffset)) {
        builder.StartObject(1);
        GS_SEASON_EVENT_LIST_ACK.AddEventInfo(builder, EventInfoOffset);
        return GS_SEASON_EVENT_LIST_ACK.EndGS_SEASON_EVENT_LIST_ACK(builder);
    }

    public static void StartGS_SEASON_EVENT_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddEventInfo(FlatBufferBuilder builder, VectorOffset EventInfoOffset) { builder.AddOffset(0, EventInfoOffset.Value, 0); }
    /// <summary>
    /// The builder writes back to front, so elements are added last-first: for [a, b, c] it adds c,
    /// b, a, and readers get a, b, c.
    /// </summary>
    public static VectorOffset CreateEventInfoVector(FlatBufferBuilder builder, Offset<SEASON_EVENT_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    /// <summary>
    /// After this, the caller adds the offsets itself in reverse order and then calls
    /// builder.EndVector.
    /// </summary>
    public static void StartEventInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static Offset<GS_SEASON_EVENT_LIST_ACK> EndGS_SEASON_EVENT_LIST_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_SEASON_EVENT_LIST_ACK>(o);
    }
    /// <summary>
    /// Writes the root offset that GetRootAsGS_SEASON_EVENT_LIST_ACK reads back.
    /// </summary>
    public static void FinishGS_SEASON_EVENT_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SEASON_EVENT_LIST_ACK> offset) { builder.Finish(offset.Value); }
}


}
