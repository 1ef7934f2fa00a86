/*
 * Carries a response to a validation request as a four-field FlatBuffers table: the protocol id, a
 * protocol-dependent long, an error code and a loop count. Getters read each field through the
 * vtable and return 0 when it is absent, so a stored 0 and a missing field look the same. Writers
 * use CreateVALID_DATA, or Start, the Add calls and End on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 다사쿠 검증 요청에 대한 응답 데이터(INTERNAL_VALID_RES=58033) csv to schema to fbs to binary
/// </summary>
public sealed class VALID_DATA : Table {
    public static VALID_DATA GetRootAsVALID_DATA(ByteBuffer _bb) { return GetRootAsVALID_DATA(_bb, new VALID_DATA()); }
    /// <summary>
    /// Adds the 4-byte root offset stored at Position to Position. Passing obj in reuses that
    /// object instead of allocating a new one.
    /// </summary>
    public static VALID_DATA GetRootAsVALID_DATA(ByteBuffer _bb, VALID_DATA obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public VALID_DATA __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// INTERNAL_VALID_RES=58033, DS to GS (/쪼갠 말고 원본 패킷 id)
    /// </summary>
    public int ProtocolID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// ProtocolID에 따라 값이 다르며, 길드원이면 길드 아이디값이다.
    /// </summary>
    public long Param { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    /// <summary>
    /// DS로부터 받은 에러 코드
    /// </summary>
    public int ErrorCode { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int LoopCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

    public static Offset<VALID_DATA> CreateVALID_DATA(FlatBufferBuilder builder,
        int ProtocolID = 0,
        long Param = 0,
        int ErrorCode = 0,
        int LoopCount = 0) {
        builder.StartObject(4);
        // Param, the only 8-byte field, goes first and the ints follow in reverse slot order. This
        // keeps padding small without changing where readers look.
        VALID_DATA.AddParam(builder, Param);
        VALID_DATA.AddLoopCount(builder, LoopCount);
        VALID_DATA.AddErrorCode(builder, ErrorCode);
        VALID_DATA.AddProtocolID(builder, ProtocolID);
        return VALID_DATA.EndVALID_DATA(builder);
    }

    public static void StartVALID_DATA(FlatBufferBuilder builder) { builder.StartObject(4); }
    public static void AddProtocolID(FlatBufferBuilder builder, int ProtocolID) { builder.AddInt(0, ProtocolID, 0); }
    public static void AddParam(FlatBufferBuilder builder, long Param) { builder.AddLong(1, Param, 0); }
    public static void AddErrorCode(FlatBufferBuilder builder, int ErrorCode) { builder.AddInt(2, ErrorCode, 0); }
    public static void AddLoopCount(FlatBufferBuilder builder, int LoopCount) { builder.AddInt(3, LoopCount, 0); }
    public static Offset<VALID_DATA> EndVALID_DATA(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<VALID_DATA>(o);
    }
};


}
