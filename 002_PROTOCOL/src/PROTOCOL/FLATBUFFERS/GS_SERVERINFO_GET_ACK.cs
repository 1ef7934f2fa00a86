// namespace : PROTOCOL.FLATBUFFERS
// table     : GS_SERVERINFO_GET_ACK



namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// <summary>
/// Read-only view over a table holding a vector of SERVER_INFO tables, with static helpers that
/// write the same layout through a FlatBufferBuilder.
/// </summary>
public sealed class GS_SERVERINFO_GET_ACK : Table 
{
    public GS_SERVERINFO_GET_ACK() {} // Mono generic metadata generator.
    public static GS_SERVERINFO_GET_ACK GetRootAsGS_SERVERINFO_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_SERVERINFO_GET_ACK(_bb, new GS_SERVERINFO_GET_ACK()); }
    /// <summary>
    /// Reads the root offset stored at Position and adds Position to it to find the table, then
    /// points obj at it and returns obj.
    /// </summary>
    public static GS_SERVERINFO_GET_ACK GetRootAsGS_SERVERINFO_GET_ACK(ByteBuffer _bb, GS_SERVERINFO_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_SERVERINFO_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public SERVER_INFO GetServerInfo(int j) { return GetServerInfo(new SERVER_INFO(), j); }
    /// <summary>
    /// When slot 0 is absent, __offset gives 0 and the result is null. Otherwise the entry j * 4
    /// bytes into the vector is a relative offset that __indirect turns into the SERVER_INFO
    /// position. Callers keep j below ServerInfoLength.
    /// </summary>
    public SERVER_INFO GetServerInfo(SERVER_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int ServerInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    /// <summary>
    /// ServerInfoOffset must come from a vector finished before this call. Leaving it at its
    /// default writes nothing, and ServerInfoLength then reads 0.
    /// </summary>
    public static Offset<GS_SERVERINFO_GET_ACK> CreateGS_SERVERINFO_GET_ACK(FlatBufferBuilder builder,
        VectorOffset ServerInfoOffset = default(VectorOffset)) {
        builder.StartObject(1);
        GS_SERVERINFO_GET_ACK.AddServerInfo(builder, ServerInfoOffset);
        return GS_SERVERINFO_GET_ACK.EndGS_SERVERINFO_GET_ACK(builder);
    }

    public static void StartGS_SERVERINFO_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddServerInfo(FlatBufferBuilder builder, VectorOffset ServerInfoOffset) { builder.AddOffset(0, ServerInfoOffset.Value, 0); }
    /// <summary>
    /// Each element is a 4-byte offset aligned to 4. The loop runs from the end because the builder
    /// grows downward, which leaves data[0] first when the buffer is read.
    /// </summary>
    public static VectorOffset CreateServerInfoVector(FlatBufferBuilder builder, Offset<SERVER_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    /// <summary>
    /// Manual form: add each offset in reverse order, then end the vector with builder.EndVector.
    /// </summary>
    public static void StartServerInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static Offset<GS_SERVERINFO_GET_ACK> EndGS_SERVERINFO_GET_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_SERVERINFO_GET_ACK>(o);
    }
    /// <summary>
    /// Records the root so GetRootAsGS_SERVERINFO_GET_ACK can locate this table.
    /// </summary>
    public static void FinishGS_SERVERINFO_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SERVERINFO_GET_ACK> offset) { builder.Finish(offset.Value); }
}


}
