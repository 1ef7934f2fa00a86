namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// <summary>
/// 레이드 함대 생성시 필요한 데이터  csv to schema to fbs to binary
/// </summary>
public sealed class FLEET_INFO : Table {
    public static FLEET_INFO GetRootAsFLEET_INFO(ByteBuffer _bb) { return GetRootAsFLEET_INFO(_bb, new FLEET_INFO()); }
    public static FLEET_INFO GetRootAsFLEET_INFO(ByteBuffer _bb, FLEET_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public FLEET_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public int GetShipKindList(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
    public int ShipKindListLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<int> GetShipKindListBytes() { return __vector_as_span(6); }
#else
    public ArraySegment<byte>? GetShipKindListBytes() { return __vector_as_arraysegment(6); }
#endif
    public int GetSquadronKindList(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
    public int SquadronKindListLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<int> GetSquadronKindListBytes() { return __vector_as_span(8); }
#else
    public ArraySegment<byte>? GetSquadronKindListBytes() { return __vector_as_arraysegment(8); }
#endif
    public PROTOCOL.FLATBUFFERS.ARMY GetArmyKindList(int j) { return GetArmyKindList(new PROTOCOL.FLATBUFFERS.ARMY(), j); }
    public PROTOCOL.FLATBUFFERS.ARMY GetArmyKindList(PROTOCOL.FLATBUFFERS.ARMY obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int ArmyKindListLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
    public PROTOCOL.FLATBUFFERS.ASSET ResourceList { get { return GetResourceList(new PROTOCOL.FLATBUFFERS.ASSET()); } }
    public PROTOCOL.FLATBUFFERS.ASSET GetResourceList(PROTOCOL.FLATBUFFERS.ASSET obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

    public static Offset<FLEET_INFO> CreateFLEET_INFO(FlatBufferBuilder builder,
        long UserID = 0,
        VectorOffset ShipKindListOffset = default(VectorOffset),
        VectorOffset SquadronKindListOffset = default(VectorOffset),
        VectorOffset ArmyKindListOffset = default(VectorOffset),
        Offset<PROTOCOL.FLATBUFFERS.ASSET> ResourceListOffset = default(Offset<PROTOCOL.FLATBUFFERS.ASSET>)) {
        builder.StartObject(5);
        FLEET_INFO.AddUserID(builder, UserID);
        FLEET_INFO.AddResourceList(builder, ResourceListOffset);
        FLEET_INFO.AddArmyKindList(builder, ArmyKindListOffset);
        FLEET_INFO.AddSquadronKindList(builder, SquadronKindListOffset);
        FLEET_INFO.AddShipKindList(builder, ShipKindListOffset);
        return FLEET_INFO.EndFLEET_INFO(builder);
    }

    public static void StartFLEET_INFO(FlatBufferBuilder builder) { builder.StartObject(5); }
    public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
    public static void AddShipKindList(FlatBufferBuilder builder, VectorOffset ShipKindListOffset) { builder.AddOffset(1, ShipKindListOffset.Value, 0); }
    public static VectorOffset CreateShipKindListVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    public static void StartShipKindListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static void AddSquadronKindList(FlatBufferBuilder builder, VectorOffset SquadronKindListOffset) { builder.AddOffset(2, SquadronKindListOffset.Value, 0); }
    public static VectorOffset CreateSquadronKindListVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    public static void StartSquadronKindListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static void AddArmyKindList(FlatBufferBuilder builder, VectorOffset ArmyKindListOffset) { builder.AddOffset(3, ArmyKindListOffset.Value, 0); }
    public static VectorOffset CreateArmyKindListVector(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartArmyKindListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static void AddResourceList(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.ASSET> ResourceListOffset) { builder.AddOffset(4, ResourceListOffset.Value, 0); }
    public static Offset<FLEET_INFO> EndFLEET_INFO(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<FLEET_INFO>(o);
    }
};


}
