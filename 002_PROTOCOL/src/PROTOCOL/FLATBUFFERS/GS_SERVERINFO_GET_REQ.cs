// namespace : PROTOCOL.FLATBUFFERS
// table     : GS_SERVERINFO_GET_REQ



namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// <summary>
/// Table with a single sbyte field, Platformtype, plus builder helpers that write it.
/// </summary>
public sealed class GS_SERVERINFO_GET_REQ : Table 
{
    public GS_SERVERINFO_GET_REQ() {} // Mono generic metadata generator.
    public static GS_SERVERINFO_GET_REQ GetRootAsGS_SERVERINFO_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_SERVERINFO_GET_REQ(_bb, new GS_SERVERINFO_GET_REQ()); }
    /// <summary>
    /// The table start is the root offset read at Position, plus Position. The same obj is returned
    /// after being reset.
    /// </summary>
    public static GS_SERVERINFO_GET_REQ GetRootAsGS_SERVERINFO_GET_REQ(ByteBuffer _bb, GS_SERVERINFO_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_SERVERINFO_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// A vtable entry of 0 for slot 0 means the field is missing, and 0 is returned. Otherwise one
    /// signed byte is read o bytes past the table start.
    /// </summary>
    public sbyte Platformtype { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

    public static Offset<GS_SERVERINFO_GET_REQ> CreateGS_SERVERINFO_GET_REQ(FlatBufferBuilder builder,
        sbyte platformtype = 0) {
        builder.StartObject(1);
        GS_SERVERINFO_GET_REQ.AddPlatformtype(builder, platformtype);
        return GS_SERVERINFO_GET_REQ.EndGS_SERVERINFO_GET_REQ(builder);
    }

    public static void StartGS_SERVERINFO_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
    /// <summary>
    /// A value equal to the default 0 is not stored. Readers get 0 either way.
    /// </summary>
    public static void AddPlatformtype(FlatBufferBuilder builder, sbyte platformtype) { builder.AddSbyte(0, (sbyte)platformtype, 0); }
    public static Offset<GS_SERVERINFO_GET_REQ> EndGS_SERVERINFO_GET_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_SERVERINFO_GET_REQ>(o);
    }
    /// <summary>
    /// Writes the root offset that GetRootAsGS_SERVERINFO_GET_REQ starts from.
    /// </summary>
    public static void FinishGS_SERVERINFO_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_SERVERINFO_GET_REQ> offset) { builder.Finish(offset.Value); }
}


}
