// namespace : PROTOCOL.FLATBUFFERS
// table     : GS_SEASON_EVENT_LIST_REQ



namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// <summary>
/// Table with one long field, UID, read from a ByteBuffer or written with a FlatBufferBuilder.
/// </summary>
public sealed class GS_SEASON_EVENT_LIST_REQ : Table 
{
    public GS_SEASON_EVENT_LIST_REQ() {} // Mono generic metadata generator.
    public static GS_SEASON_EVENT_LIST_REQ GetRootAsGS_SEASON_EVENT_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_SEASON_EVENT_LIST_REQ(_bb, new GS_SEASON_EVENT_LIST_REQ()); }
    /// <summary>
    /// Adding the root offset at Position to Position gives the table start. obj is reset and
    /// returned so it can be reused.
    /// </summary>
    public static GS_SEASON_EVENT_LIST_REQ GetRootAsGS_SEASON_EVENT_LIST_REQ(ByteBuffer _bb, GS_SEASON_EVENT_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_SEASON_EVENT_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// __offset(4) is the vtable entry for slot 0. If it is 0 the field is absent and 0 is
    /// returned; otherwise the value lies o bytes past the table start.
    /// </summary>
    public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

    public static Offset<GS_SEASON_EVENT_LIST_REQ> CreateGS_SEASON_EVENT_LIST_REQ(FlatBufferBuilder builder,
        long UID = 0) {
        builder.StartObject(1);
        GS_SEASON_EVENT_LIST_REQ.AddUID(builder, UID);
        return GS_SEASON_EVENT_LIST_REQ.EndGS_SEASON_EVENT_LIST_REQ(builder);
    }

    public static void StartGS_SEASON_EVENT_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
    /// <summary>
    /// Because the default is 0, a UID of 0 is left out of the buffer. Reading it still gives 0
    /// through the absent-field path.
    /// </summary>
    public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
    public static Offset<GS_SEASON_EVENT_LIST_REQ> EndGS_SEASON_EVENT_LIST_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_SEASON_EVENT_LIST_REQ>(o);
    }
    /// <summary>
    /// Pairs with GetRootAsGS_SEASON_EVENT_LIST_REQ, which reads the root offset written here.
    /// </summary>
    public static void FinishGS_SEASON_EVENT_LIST_REQBuffer(FlatBufferBuilder builder, Offset<GS_SEASON_EVENT_LIST_REQ> offset) { builder.Finish(offset.Value); }
}


}
