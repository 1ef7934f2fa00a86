// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_COMMAND_OUTSTATION_REQ : Table {
  public static GS_FIELD_COMMAND_OUTSTATION_REQ GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(_bb, new GS_FIELD_COMMAND_OUTSTATION_REQ()); }
  public static GS_FIELD_COMMAND_OUTSTATION_REQ GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(ByteBuffer _bb, GS_FIELD_COMMAND_OUTSTATION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_OUTSTATION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Value0 { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte EFIELD_CARRIER_MOVE { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int ShipIdxsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public int GetShipIdxs(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetShipIdxsBytes() { return __vector_as_arraysegment(8); }
  public int SquadronsLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public int GetSquadrons(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetSquadronsBytes() { return __vector_as_arraysegment(10); }
  public int IndexedLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public int GetIndexed(int j) { int o = __offset(12); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetIndexedBytes() { return __vector_as_arraysegment(12); }
  public short Pos_x { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Pos_y { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Cell_X { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Cell_Y { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Value9 { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value10 { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value11 { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte Value12 { get { int o = __offset(28); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int PathsPosLength { get { int o = __offset(30); return o != 0 ? __vector_len(o) : 0; } }
  public int GetPathsPos(int j) { int o = __offset(30); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetPathsPosBytes() { return __vector_as_arraysegment(30); }
  public int Value14 { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ArmyFreightLength { get { int o = __offset(34); return o != 0 ? __vector_len(o) : 0; } }
  public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
  public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(34); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PathsLength { get { int o = __offset(36); return o != 0 ? __vector_len(o) : 0; } }
  public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
  public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(36); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipIDXLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }
  public long GetShipIDX(int j) { int o = __offset(38); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(38); }

  public static Offset<GS_FIELD_COMMAND_OUTSTATION_REQ> CreateGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder,
      int Value0 = 0,
      byte EFIELD_CARRIER_MOVE = 0,
      VectorOffset ShipIdxsOffset = default(VectorOffset),
      VectorOffset SquadronsOffset = default(VectorOffset),
      VectorOffset IndexedOffset = default(VectorOffset),
      short Pos_x = 0,
      short Pos_y = 0,
      short Cell_X = 0,
      short Cell_Y = 0,
      int Value9 = 0,
      int Value10 = 0,
      int Value11 = 0,
      sbyte Value12 = 0,
      VectorOffset PathsPosOffset = default(VectorOffset),
      int Value14 = 0,
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      VectorOffset PathsOffset = default(VectorOffset),
      VectorOffset ShipIDXOffset = default(VectorOffset)) {
    builder.StartObject(18);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddShipIDX(builder, ShipIDXOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddPaths(builder, PathsOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddArmyFreight(builder, ArmyFreightOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddValue14(builder, Value14);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddPathsPos(builder, PathsPosOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddValue11(builder, Value11);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddValue10(builder, Value10);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddValue9(builder, Value9);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddIndexed(builder, IndexedOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddSquadrons(builder, SquadronsOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddShipIdxs(builder, ShipIdxsOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddValue0(builder, Value0);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddCell_Y(builder, Cell_Y);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddCell_X(builder, Cell_X);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddPos_y(builder, Pos_y);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddPos_x(builder, Pos_x);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddValue12(builder, Value12);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddEFIELD_CARRIER_MOVE(builder, EFIELD_CARRIER_MOVE);
    return GS_FIELD_COMMAND_OUTSTATION_REQ.EndGS_FIELD_COMMAND_OUTSTATION_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder) { builder.StartObject(18); }
  public static void AddValue0(FlatBufferBuilder builder, int Value0) { builder.AddInt(0, Value0, 0); }
  public static void AddEFIELD_CARRIER_MOVE(FlatBufferBuilder builder, byte EFIELD_CARRIER_MOVE) { builder.AddByte(1, EFIELD_CARRIER_MOVE, 0); }
  public static void AddShipIdxs(FlatBufferBuilder builder, VectorOffset ShipIdxsOffset) { builder.AddOffset(2, ShipIdxsOffset.Value, 0); }
  public static void AddSquadrons(FlatBufferBuilder builder, VectorOffset SquadronsOffset) { builder.AddOffset(3, SquadronsOffset.Value, 0); }
  public static void AddIndexed(FlatBufferBuilder builder, VectorOffset IndexedOffset) { builder.AddOffset(4, IndexedOffset.Value, 0); }
  public static void AddPos_x(FlatBufferBuilder builder, short Pos_x) { builder.AddShort(5, Pos_x, 0); }
  public static void AddPos_y(FlatBufferBuilder builder, short Pos_y) { builder.AddShort(6, Pos_y, 0); }
  public static void AddCell_X(FlatBufferBuilder builder, short Cell_X) { builder.AddShort(7, Cell_X, 0); }
  public static void AddCell_Y(FlatBufferBuilder builder, short Cell_Y) { builder.AddShort(8, Cell_Y, 0); }
  public static void AddValue9(FlatBufferBuilder builder, int Value9) { builder.AddInt(9, Value9, 0); }
  public static void AddValue10(FlatBufferBuilder builder, int Value10) { builder.AddInt(10, Value10, 0); }
  public static void AddValue11(FlatBufferBuilder builder, int Value11) { builder.AddInt(11, Value11, 0); }
  public static void AddValue12(FlatBufferBuilder builder, sbyte Value12) { builder.AddSbyte(12, Value12, 0); }
  public static void AddPathsPos(FlatBufferBuilder builder, VectorOffset PathsPosOffset) { builder.AddOffset(13, PathsPosOffset.Value, 0); }
  public static void AddValue14(FlatBufferBuilder builder, int Value14) { builder.AddInt(14, Value14, 0); }
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(15, ArmyFreightOffset.Value, 0); }
  public static void AddPaths(FlatBufferBuilder builder, VectorOffset PathsOffset) { builder.AddOffset(16, PathsOffset.Value, 0); }
  public static void AddShipIDX(FlatBufferBuilder builder, VectorOffset ShipIDXOffset) { builder.AddOffset(17, ShipIDXOffset.Value, 0); }
  public static VectorOffset CreateShipIdxsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipIdxsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateSquadronsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartSquadronsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateIndexedVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartIndexedVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreatePathsPosVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartPathsPosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreatePathsVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static Offset<GS_FIELD_COMMAND_OUTSTATION_REQ> EndGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_OUTSTATION_REQ>(o);
  }
};


}
