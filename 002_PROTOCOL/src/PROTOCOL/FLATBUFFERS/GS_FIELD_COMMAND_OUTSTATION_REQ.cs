// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read and build side of a request table with fifteen slots: two byte codes, two long vectors, two
/// vectors of tables, four short coordinates, a long CarrierID, two ticket ints, an sbyte flag and
/// an int Type. Getters decode from the ByteBuffer on every call, so nothing is cached.
/// </summary>
public sealed class GS_FIELD_COMMAND_OUTSTATION_REQ : Table {
  public static GS_FIELD_COMMAND_OUTSTATION_REQ GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(_bb, new GS_FIELD_COMMAND_OUTSTATION_REQ()); }
  public static GS_FIELD_COMMAND_OUTSTATION_REQ GetRootAsGS_FIELD_COMMAND_OUTSTATION_REQ(ByteBuffer _bb, GS_FIELD_COMMAND_OUTSTATION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_OUTSTATION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte CommandType { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte MoveType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int ShipIDXLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each element is 8 bytes, so element j sits at the vector start plus j*8; for j = 2 that is 16
  /// bytes in. j is not range-checked and should stay below ShipIDXLength.
  /// </summary>
  public long GetShipIDX(int j) { int o = __offset(8); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Returns a segment over the raw little-endian element bytes, 8 per id, or null when the vector
  /// was not written.
  /// </summary>
  public ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(8); }
  public int SquadronIDXLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public long GetSquadronIDX(int j) { int o = __offset(10); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetSquadronIDXBytes() { return __vector_as_arraysegment(10); }
  public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
  /// <summary>
  /// ARMY elements are tables reached through 4-byte relative offsets, so the stride is 4 whatever
  /// the size of an ARMY table. The obj overload lets a loop reuse one ARMY instance instead of
  /// allocating one per element.
  /// </summary>
  public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ArmyFreightLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Shorts default to 0, so a start at cell 0,0 is stored with no StartX or StartY entry at all
  /// and still reads back as 0.
  /// </summary>
  public short StartX { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndX { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndY { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long CarrierID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int TicketKind { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TicketCnt { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Any value from -128 to 127 round-trips; 0 is left out of the buffer and comes back through the
  /// default branch.
  /// </summary>
  public sbyte IsFree { get { int o = __offset(28); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
  /// <summary>
  /// Like the other table vectors, elements are 4-byte offsets, and the returned VECTOR2 points
  /// into the same buffer.
  /// </summary>
  public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(30); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PathsLength { get { int o = __offset(30); return o != 0 ? __vector_len(o) : 0; } }
  public int Type { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Vector arguments must be finished offsets from the Create...Vector helpers, made before this
  /// call, because the builder cannot start a vector while a table is open. default(VectorOffset)
  /// has value 0, which AddOffset treats as its default and skips, so the matching getter then
  /// reports length 0.
  /// </summary>
  public static Offset<GS_FIELD_COMMAND_OUTSTATION_REQ> CreateGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder,
      byte CommandType = 0,
      byte MoveType = 0,
      VectorOffset ShipIDXOffset = default(VectorOffset),
      VectorOffset SquadronIDXOffset = default(VectorOffset),
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      short StartX = 0,
      short StartY = 0,
      short EndX = 0,
      short EndY = 0,
      long CarrierID = 0,
      int TicketKind = 0,
      int TicketCnt = 0,
      sbyte IsFree = 0,
      VectorOffset PathsOffset = default(VectorOffset),
      int Type = 0) {
    // 15 is the slot count and covers slots 0 to 14 used by the Add methods.
    builder.StartObject(15);
    // Fields are added widest first: the 8-byte CarrierID, then 4-byte offsets and ints, then
    // 2-byte shorts, then single bytes. This order keeps the builder from inserting alignment
    // padding between them.
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddCarrierID(builder, CarrierID);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddShipIDX(builder, ShipIDXOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddSquadronIDX(builder, SquadronIDXOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddArmyFreight(builder, ArmyFreightOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddTicketKind(builder, TicketKind);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddTicketCnt(builder, TicketCnt);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddPaths(builder, PathsOffset);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddType(builder, Type);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddStartX(builder, StartX);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddStartY(builder, StartY);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddEndX(builder, EndX);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddEndY(builder, EndY);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddCommandType(builder, CommandType);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddMoveType(builder, MoveType);
    GS_FIELD_COMMAND_OUTSTATION_REQ.AddIsFree(builder, IsFree);
    return GS_FIELD_COMMAND_OUTSTATION_REQ.EndGS_FIELD_COMMAND_OUTSTATION_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder) { builder.StartObject(15); }
  public static void AddCommandType(FlatBufferBuilder builder, byte CommandType) { builder.AddByte(0, CommandType, 0); }
  public static void AddMoveType(FlatBufferBuilder builder, byte MoveType) { builder.AddByte(1, MoveType, 0); }
  public static void AddShipIDX(FlatBufferBuilder builder, VectorOffset ShipIDXOffset) { builder.AddOffset(2, ShipIDXOffset.Value, 0); }
  /// <summary>
  /// Element size 8 and alignment 8 put the longs on 8-byte boundaries. The loop runs backward
  /// because the builder grows toward the front of its buffer.
  /// </summary>
  public static VectorOffset CreateShipIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds exactly numElems longs, last element first, and then calls
  /// EndVector on the builder to get the offset.
  /// </summary>
  public static void StartShipIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddSquadronIDX(FlatBufferBuilder builder, VectorOffset SquadronIDXOffset) { builder.AddOffset(3, SquadronIDXOffset.Value, 0); }
  public static VectorOffset CreateSquadronIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(4, ArmyFreightOffset.Value, 0); }
  /// <summary>
  /// Each ARMY table must already be finished before this vector is started. Only their 4-byte
  /// offsets are written here.
  /// </summary>
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddStartX(FlatBufferBuilder builder, short StartX) { builder.AddShort(5, StartX, 0); }
  public static void AddStartY(FlatBufferBuilder builder, short StartY) { builder.AddShort(6, StartY, 0); }
  public static void AddEndX(FlatBufferBuilder builder, short EndX) { builder.AddShort(7, EndX, 0); }
  public static void AddEndY(FlatBufferBuilder builder, short EndY) { builder.AddShort(8, EndY, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(9, CarrierID, 0); }
  public static void AddTicketKind(FlatBufferBuilder builder, int TicketKind) { builder.AddInt(10, TicketKind, 0); }
  public static void AddTicketCnt(FlatBufferBuilder builder, int TicketCnt) { builder.AddInt(11, TicketCnt, 0); }
  public static void AddIsFree(FlatBufferBuilder builder, sbyte IsFree) { builder.AddSbyte(12, IsFree, 0); }
  public static void AddPaths(FlatBufferBuilder builder, VectorOffset PathsOffset) { builder.AddOffset(13, PathsOffset.Value, 0); }
  public static VectorOffset CreatePathsVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddType(FlatBufferBuilder builder, int Type) { builder.AddInt(14, Type, 0); }
  /// <summary>
  /// EndObject writes the table's vtable, which the builder may share with an identical earlier
  /// one, and returns the table's offset. That offset can be a root or a field of an outer table.
  /// </summary>
  public static Offset<GS_FIELD_COMMAND_OUTSTATION_REQ> EndGS_FIELD_COMMAND_OUTSTATION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_OUTSTATION_REQ>(o);
  }
};


}
