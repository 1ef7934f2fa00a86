/*
 * Reads and writes the FlatBuffers table with the most fields here: 17 slots holding byte and bool
 * flags, four shorts for start and end coordinates, four longs, an int, two vectors of longs
 * (ShipIDX, SquadronIDX) and two vectors of tables (ArmyFreight of ARMY, Paths of VECTOR2).
 * Readers bind with GetRootAs and call the getters; each vector has an indexed getter and a Length
 * property. Writers must create every vector, and every ARMY or VECTOR2 table those vectors point
 * to, before StartObject. Then they call the Add methods, then End, then Finish for a root buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ : FlatBuffers.Table {
  public static GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ GetRootAsGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ(_bb, new GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ()); }
  public static GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ GetRootAsGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ(FlatBuffers.ByteBuffer _bb, GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte CommandType { get { int o = this.__offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte MoveType { get { int o = this.__offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// __vector returns where the elements start, just past the length prefix, and each long is 8
  /// bytes, so element j = 2 is read at start + 16; keep j between 0 and ShipIDXLength − 1.
  /// </summary>
  public long GetShipIDX(int j) { int o = this.__offset(8); return o != 0 ? bb.GetLong(this.__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Returns 0 when the field is absent, so a loop up to this length safely does nothing for a
  /// missing vector.
  /// </summary>
  public int ShipIDXLength { get { int o = this.__offset(8); return o != 0 ? this.__vector_len(o) : 0; } }
  /// <summary>
  /// Gives the raw little-endian bytes of the whole vector without copying element by element; the
  /// result is null when the vector is absent.
  /// </summary>
  public System.ArraySegment<byte>? GetShipIDXBytes() { return this.__vector_as_arraysegment(8); }
  public long GetSquadronIDX(int j) { int o = this.__offset(10); return o != 0 ? bb.GetLong(this.__vector(o) + j * 8) : (long)0; }
  public int SquadronIDXLength { get { int o = this.__offset(10); return o != 0 ? this.__vector_len(o) : 0; } }
  public System.ArraySegment<byte>? GetSquadronIDXBytes() { return this.__vector_as_arraysegment(10); }
  public PROTOCOL.FLATBUFFERS.ARMY GetArmyFreight(int j) { return GetArmyFreight(new PROTOCOL.FLATBUFFERS.ARMY(), j); }
  /// <summary>
  /// A vector of tables stores 4-byte offsets, so element j sits at start + j × 4, and __indirect
  /// follows that offset to the ARMY table; null comes back only when the whole field is absent.
  /// </summary>
  public PROTOCOL.FLATBUFFERS.ARMY GetArmyFreight(PROTOCOL.FLATBUFFERS.ARMY obj, int j) { int o = this.__offset(12); return o != 0 ? obj.__init(this.__indirect(this.__vector(o) + j * 4), bb) : null; }
  public int ArmyFreightLength { get { int o = this.__offset(12); return o != 0 ? this.__vector_len(o) : 0; } }
  /// <summary>
  /// Shorts are read from the table inline at vtable slot 5 (offset 14); a missing coordinate reads
  /// as 0, the same as an explicit 0.
  /// </summary>
  public short StartX { get { int o = this.__offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = this.__offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndX { get { int o = this.__offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndY { get { int o = this.__offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Value1 { get { int o = this.__offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = this.__offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = this.__offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = this.__offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public PROTOCOL.FLATBUFFERS.VECTOR2 GetPaths(int j) { return GetPaths(new PROTOCOL.FLATBUFFERS.VECTOR2(), j); }
  /// <summary>
  /// Works like GetArmyFreight. Passing an existing VECTOR2 lets callers walk all PathsLength
  /// points without allocating a wrapper for each.
  /// </summary>
  public PROTOCOL.FLATBUFFERS.VECTOR2 GetPaths(PROTOCOL.FLATBUFFERS.VECTOR2 obj, int j) { int o = this.__offset(30); return o != 0 ? obj.__init(this.__indirect(this.__vector(o) + j * 4), bb) : null; }
  public int PathsLength { get { int o = this.__offset(30); return o != 0 ? this.__vector_len(o) : 0; } }
  /// <summary>
  /// Stored as one byte; any nonzero byte reads as true.
  /// </summary>
  public bool AutoBattle { get { int o = this.__offset(32); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int OrganizationKind { get { int o = this.__offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte AutoRepair { get { int o = this.__offset(36); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ> CreateGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ(FlatBuffers.FlatBufferBuilder builder,
      byte CommandType = 0,
      byte MoveType = 0,
      FlatBuffers.VectorOffset ShipIDXOffset = default(FlatBuffers.VectorOffset),
      FlatBuffers.VectorOffset SquadronIDXOffset = default(FlatBuffers.VectorOffset),
      FlatBuffers.VectorOffset ArmyFreightOffset = default(FlatBuffers.VectorOffset),
      short Start_X = 0,
      short Start_Y = 0,
      short End_X = 0,
      short End_Y = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0,
      FlatBuffers.VectorOffset PathsOffset = default(FlatBuffers.VectorOffset),
      bool AutoBattle = false,
      int OrganizationKind = 0,
      byte AutoRepair = 0) {
    // The 17 here must match the highest slot index (16) plus one; each Add call below names its
    // slot explicitly.
    builder.StartObject(17);
    // The order is longs, then 4-byte int and offsets, then shorts, then single bytes, largest
    // first, so little padding is needed between fields. Because of the default-value skip, fields
    // left at 0 or false are not written.
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddValue4(builder, Value4);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddValue3(builder, Value3);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddValue2(builder, Value2);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddValue1(builder, Value1);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddOrganizationKind(builder, OrganizationKind);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddPaths(builder, PathsOffset);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddArmyFreight(builder, ArmyFreightOffset);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddSquadronIDX(builder, SquadronIDXOffset);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddShipIDX(builder, ShipIDXOffset);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddEndY(builder, End_Y);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddEndX(builder, End_X);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddStartY(builder, Start_Y);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddStartX(builder, Start_X);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddAutoRepair(builder, AutoRepair);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddAutoBattle(builder, AutoBattle);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddMoveType(builder, MoveType);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.AddCommandType(builder, CommandType);
    return GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ.EndGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(17); }
  public static void AddCommandType(FlatBuffers.FlatBufferBuilder builder, byte CommandType) { builder.AddByte(0, CommandType, 0); }
  public static void AddMoveType(FlatBuffers.FlatBufferBuilder builder, byte MoveType) { builder.AddByte(1, MoveType, 0); }
  /// <summary>
  /// An offset of 0, the default VectorOffset, is not stored, and ShipIDXLength then reports 0.
  /// </summary>
  public static void AddShipIDX(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset ShipIDXOffset) { builder.AddOffset(2, ShipIDXOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of the buffer toward the front, so the loop adds the last
  /// element first; the vector then reads in the original order. An empty array yields a valid
  /// zero-length vector.
  /// </summary>
  public static FlatBuffers.VectorOffset CreateShipIDXVector(FlatBuffers.FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For manual building: after this call, AddLong each element in reverse order, then call
  /// builder.EndVector to get the offset for AddShipIDX.
  /// </summary>
  public static void StartShipIDXVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddSquadronIDX(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset SquadronIDXOffset) { builder.AddOffset(3, SquadronIDXOffset.Value, 0); }
  public static FlatBuffers.VectorOffset CreateSquadronIDXVector(FlatBuffers.FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronIDXVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddArmyFreight(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset ArmyFreightOffset) { builder.AddOffset(4, ArmyFreightOffset.Value, 0); }
  /// <summary>
  /// Each data entry must be an ARMY table already ended on this same builder. Only its 4-byte
  /// offset goes into the vector, again added back to front.
  /// </summary>
  public static FlatBuffers.VectorOffset CreateArmyFreightVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Elements are 4-byte offsets with 4-byte alignment, unlike the 8-byte long vectors above.
  /// </summary>
  public static void StartArmyFreightVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddStartX(FlatBuffers.FlatBufferBuilder builder, short StartX) { builder.AddShort(5, StartX, 0); }
  public static void AddStartY(FlatBuffers.FlatBufferBuilder builder, short StartY) { builder.AddShort(6, StartY, 0); }
  public static void AddEndX(FlatBuffers.FlatBufferBuilder builder, short EndX) { builder.AddShort(7, EndX, 0); }
  public static void AddEndY(FlatBuffers.FlatBufferBuilder builder, short EndY) { builder.AddShort(8, EndY, 0); }
  public static void AddValue1(FlatBuffers.FlatBufferBuilder builder, long Value1) { builder.AddLong(9, Value1, 0); }
  public static void AddValue2(FlatBuffers.FlatBufferBuilder builder, long Value2) { builder.AddLong(10, Value2, 0); }
  public static void AddValue3(FlatBuffers.FlatBufferBuilder builder, long Value3) { builder.AddLong(11, Value3, 0); }
  public static void AddValue4(FlatBuffers.FlatBufferBuilder builder, long Value4) { builder.AddLong(12, Value4, 0); }
  public static void AddPaths(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset PathsOffset) { builder.AddOffset(13, PathsOffset.Value, 0); }
  public static FlatBuffers.VectorOffset CreatePathsVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// AddBool skips false, its default, so only true takes space in the table.
  /// </summary>
  public static void AddAutoBattle(FlatBuffers.FlatBufferBuilder builder, bool AutoBattle) { builder.AddBool(14, AutoBattle, false); }
  public static void AddOrganizationKind(FlatBuffers.FlatBufferBuilder builder, int OrganizationKind) { builder.AddInt(15, OrganizationKind, 0); }
  public static void AddAutoRepair(FlatBuffers.FlatBufferBuilder builder, byte AutoRepair) { builder.AddByte(16, AutoRepair, 0); }
  /// <summary>
  /// EndObject writes the vtable for the slots added since StartObject and returns the table's
  /// offset. That offset can be nested elsewhere or passed to Finish.
  /// </summary>
  public static FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ> EndGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs later reads at the buffer's Position; call it once,
  /// after End, when this table is the message root.
  /// </summary>
  public static void FinishGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_REQ> offset) { builder.Finish(offset.Value); }
};
}
