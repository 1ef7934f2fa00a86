// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_COMMAND_OUTSTATION_REQ : Table {
  public static GS_FIELD_COMMAND_OUTSTATION_REQ GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(_bb, new GS_FIELD_COMMAND_OUTSTATION_REQ()); }
  public static GS_FIELD_COMMAND_OUTSTATION_REQ GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(ByteBuffer _bb, GS_FIELD_COMMAND_OUTSTATION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_OUTSTATION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ArmyFreightLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
  public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public byte EFIELDCARRIERMOVE { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int ShipIDXLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public long GetShipIDX(int j) { int o = __offset(8); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(8); }
  public int SquadronsLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public int GetSquadrons(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetSquadronsBytes() { return __vector_as_arraysegment(10); }
  public int IndexedLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public int GetIndexed(int j) { int o = __offset(12); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetIndexedBytes() { return __vector_as_arraysegment(12); }
  public short PosX { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellX { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long CARRIERID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ForwardDeployTicketKind { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ForwardDeployTicketCount { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SquadronIDXLength { get { int o = __offset(28); return o != 0 ? __vector_len(o) : 0; } }
  public long GetSquadronIDX(int j) { int o = __offset(28); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetSquadronIDXBytes() { return __vector_as_arraysegment(28); }
  public int PathsLength { get { int o = __offset(30); return o != 0 ? __vector_len(o) : 0; } }
  public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
  public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(30); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Type { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_COMMAND_OUTSTATION_REQ> CreateGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder,
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      byte EFIELDCARRIERMOVE = 0,
      VectorOffset ShipIDXOffset = default(VectorOffset),
      VectorOffset SquadronsOffset = default(VectorOffset),
      VectorOffset IndexedOffset = default(VectorOffset),
      short PosX = 0,
      short PosY = 0,
      short CellX = 0,
      short CellY = 0,
      long CARRIERID = 0,
      int ForwardDeployTicketKind = 0,
      int ForwardDeployTicketCount = 0,
      VectorOffset SquadronIDXOffset = default(VectorOffset),
      VectorOffset PathsOffset = default(VectorOffset),
      int Type = 0) {
    builder.StartObject(15);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddCARRIERID(builder, CARRIERID);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddType(builder, Type);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddPaths(builder, PathsOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddSquadronIDX(builder, SquadronIDXOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddForwardDeployTicketCount(builder, ForwardDeployTicketCount);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddForwardDeployTicketKind(builder, ForwardDeployTicketKind);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddIndexed(builder, IndexedOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddSquadrons(builder, SquadronsOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddShipIDX(builder, ShipIDXOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddArmyFreight(builder, ArmyFreightOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddCellY(builder, CellY);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddCellX(builder, CellX);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddPosY(builder, PosY);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddPosX(builder, PosX);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddEFIELDCARRIERMOVE(builder, EFIELDCARRIERMOVE);
    return GS_FIELD_COMMAND_OUTSTATION_REQ.EndGS_FIELD_COMMAND_OUTSTATION_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder) { builder.StartObject(15); }
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(0, ArmyFreightOffset.Value, 0); }
  public static void AddEFIELDCARRIERMOVE(FlatBufferBuilder builder, byte EFIELDCARRIERMOVE) { builder.AddByte(1, EFIELDCARRIERMOVE, 0); }
  public static void AddShipIDX(FlatBufferBuilder builder, VectorOffset ShipIDXOffset) { builder.AddOffset(2, ShipIDXOffset.Value, 0); }
  public static void AddSquadrons(FlatBufferBuilder builder, VectorOffset SquadronsOffset) { builder.AddOffset(3, SquadronsOffset.Value, 0); }
  public static void AddIndexed(FlatBufferBuilder builder, VectorOffset IndexedOffset) { builder.AddOffset(4, IndexedOffset.Value, 0); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(5, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(6, PosY, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(7, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(8, CellY, 0); }
  public static void AddCARRIERID(FlatBufferBuilder builder, long CARRIERID) { builder.AddLong(9, CARRIERID, 0); }
  public static void AddForwardDeployTicketKind(FlatBufferBuilder builder, int ForwardDeployTicketKind) { builder.AddInt(10, ForwardDeployTicketKind, 0); }
  public static void AddForwardDeployTicketCount(FlatBufferBuilder builder, int ForwardDeployTicketCount) { builder.AddInt(11, ForwardDeployTicketCount, 0); }
  public static void AddSquadronIDX(FlatBufferBuilder builder, VectorOffset SquadronIDXOffset) { builder.AddOffset(12, SquadronIDXOffset.Value, 0); }
  public static void AddPaths(FlatBufferBuilder builder, VectorOffset PathsOffset) { builder.AddOffset(13, PathsOffset.Value, 0); }
  public static void AddType(FlatBufferBuilder builder, int Type) { builder.AddInt(14, Type, 0); }
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static VectorOffset CreateSquadronsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartSquadronsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateIndexedVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartIndexedVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateSquadronIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static VectorOffset CreatePathsVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FIELD_COMMAND_OUTSTATION_REQ> EndGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_OUTSTATION_REQ>(o);
  }
};


}
