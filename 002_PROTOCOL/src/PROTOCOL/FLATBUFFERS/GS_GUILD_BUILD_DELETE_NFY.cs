/*
 * Holds a 64-bit FieldObjectID, an int BuildKind and short CellX and CellY in a FlatBuffers table.
 * Readers use GetRootAs and then the properties. Writers use the Create helper, or call Start, the
 * Add methods, End and Finish in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUILD_DELETE_NFY : Table {
  public static GS_GUILD_BUILD_DELETE_NFY GetRootAsGS_GUILD_BUILD_DELETE_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUILD_DELETE_NFY(_bb, new GS_GUILD_BUILD_DELETE_NFY()); }
  public static GS_GUILD_BUILD_DELETE_NFY GetRootAsGS_GUILD_BUILD_DELETE_NFY(ByteBuffer _bb, GS_GUILD_BUILD_DELETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUILD_DELETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads eight bytes at the field's position. A missing slot yields 0, which is also what an
  /// explicit 0 produces, because the builder drops values equal to the default.
  /// </summary>
  public long FieldObjectID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int BuildKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CellX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// The parameters are named Cell_X and Cell_Y here, while the properties and Add methods use
  /// CellX and CellY.
  /// </summary>
  public static Offset<GS_GUILD_BUILD_DELETE_NFY> CreateGS_GUILD_BUILD_DELETE_NFY(FlatBufferBuilder builder,
      long FieldObjectID = 0,
      int BuildKind = 0,
      short Cell_X = 0,
      short Cell_Y = 0) {
    // Reserves four slots. Fields are added from the eight-byte ID down to the two-byte cells,
    // which keeps padding low.
    builder.StartObject(4);
    GS_GUILD_BUILD_DELETE_NFY.AddFieldObjectID(builder, FieldObjectID);
    GS_GUILD_BUILD_DELETE_NFY.AddBuildKind(builder, BuildKind);
    GS_GUILD_BUILD_DELETE_NFY.AddCellY(builder, Cell_Y);
    GS_GUILD_BUILD_DELETE_NFY.AddCellX(builder, Cell_X);
    return GS_GUILD_BUILD_DELETE_NFY.EndGS_GUILD_BUILD_DELETE_NFY(builder);
  }

  public static void StartGS_GUILD_BUILD_DELETE_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddFieldObjectID(FlatBufferBuilder builder, long FieldObjectID) { builder.AddLong(0, FieldObjectID, 0); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(1, BuildKind, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(2, CellX, 0); }
  /// <summary>
  /// Slot 3 is vtable offset 4 + 2 × 3 = 10, matching the offset the CellY getter reads.
  /// </summary>
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(3, CellY, 0); }
  public static Offset<GS_GUILD_BUILD_DELETE_NFY> EndGS_GUILD_BUILD_DELETE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUILD_DELETE_NFY>(o);
  }
  public static void FinishGS_GUILD_BUILD_DELETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUILD_DELETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
