/*
 * Reads and writes a two-field FlatBuffers table that pairs a carrier id with its team-battle
 * position. Readers wrap a ByteBuffer through GetRootAsCARRIER_POSINDEX or __init and find each
 * field through the vtable. Writers call CreateCARRIER_POSINDEX, or call Start, both Add calls and
 * End, in that order, on one FlatBufferBuilder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 경비정의 출전 여부 표현, 로비 접속후 동기화 하여 표기  csv to schema to fbs to binary
/// </summary>
public sealed class CARRIER_POSINDEX : Table {
    public static CARRIER_POSINDEX GetRootAsCARRIER_POSINDEX(ByteBuffer _bb) { return GetRootAsCARRIER_POSINDEX(_bb, new CARRIER_POSINDEX()); }
    /// <summary>
    /// The four bytes at Position hold the offset to the root table, and adding Position to them
    /// gives bb_pos.
    /// </summary>
    public static CARRIER_POSINDEX GetRootAsCARRIER_POSINDEX(ByteBuffer _bb, CARRIER_POSINDEX obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public CARRIER_POSINDEX __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// 경비정 idx
    /// </summary>
    public long CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    /// <summary>
    /// 출전한 단체전 포지션, 0이면 미출전
    /// </summary>
    public int CarrierPos { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

    public static Offset<CARRIER_POSINDEX> CreateCARRIER_POSINDEX(FlatBufferBuilder builder,
        long CarrierID = 0,
        int CarrierPos = 0) {
        // AddLong and AddInt skip any value equal to the default 0. So CarrierPos 0 is not stored,
        // and the getter's absent-field fallback gives back 0.
        builder.StartObject(2);
        CARRIER_POSINDEX.AddCarrierID(builder, CarrierID);
        CARRIER_POSINDEX.AddCarrierPos(builder, CarrierPos);
        return CARRIER_POSINDEX.EndCARRIER_POSINDEX(builder);
    }

    public static void StartCARRIER_POSINDEX(FlatBufferBuilder builder) { builder.StartObject(2); }
    public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(0, CarrierID, 0); }
    public static void AddCarrierPos(FlatBufferBuilder builder, int CarrierPos) { builder.AddInt(1, CarrierPos, 0); }
    public static Offset<CARRIER_POSINDEX> EndCARRIER_POSINDEX(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<CARRIER_POSINDEX>(o);
    }
};


}
