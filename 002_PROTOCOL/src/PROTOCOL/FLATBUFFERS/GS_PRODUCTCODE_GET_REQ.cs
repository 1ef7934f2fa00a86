/*
 * Holds one 64-bit user id in a single-slot table. Build it with CreateGS_PRODUCTCODE_GET_REQ and
 * then FinishGS_PRODUCTCODE_GET_REQBuffer; read it back after GetRootAsGS_PRODUCTCODE_GET_REQ.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_PRODUCTCODE_GET_REQ : Table
{
    public static GS_PRODUCTCODE_GET_REQ GetRootAsGS_PRODUCTCODE_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_PRODUCTCODE_GET_REQ(_bb, new GS_PRODUCTCODE_GET_REQ()); }
    public static GS_PRODUCTCODE_GET_REQ GetRootAsGS_PRODUCTCODE_GET_REQ(ByteBuffer _bb, GS_PRODUCTCODE_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_PRODUCTCODE_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// This returns 0 both when the field is absent and when the sender passed 0, since AddLong
    /// skips the default. The two cases cannot be told apart.
    /// </summary>
    public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

    public static Offset<GS_PRODUCTCODE_GET_REQ> CreateGS_PRODUCTCODE_GET_REQ(FlatBufferBuilder builder,
        long UserID = 0)
    {
        builder.StartObject(1);
        GS_PRODUCTCODE_GET_REQ.AddUserID(builder, UserID);
        return GS_PRODUCTCODE_GET_REQ.EndGS_PRODUCTCODE_GET_REQ(builder);
    }

    public static void StartGS_PRODUCTCODE_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
    public static Offset<GS_PRODUCTCODE_GET_REQ> EndGS_PRODUCTCODE_GET_REQ(FlatBufferBuilder builder)
    {
        int o = builder.EndObject();
        return new Offset<GS_PRODUCTCODE_GET_REQ>(o);
    }
    
    /// <summary>
    /// Call this once, after the table has been ended. It writes the root offset that
    /// GetRootAsGS_PRODUCTCODE_GET_REQ reads later.
    /// </summary>
    public static void FinishGS_PRODUCTCODE_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_PRODUCTCODE_GET_REQ> offset) { builder.Finish(offset.Value); }
}

}
