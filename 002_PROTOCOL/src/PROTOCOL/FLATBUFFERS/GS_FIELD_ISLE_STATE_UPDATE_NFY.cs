/*
 * Reads and writes a four-slot FlatBuffers table that holds a cell position plus two one-byte
 * values, State and Enable. Receivers resolve the root with
 * GetRootAsGS_FIELD_ISLE_STATE_UPDATE_NFY and read each field from the buffer on access, getting 0
 * for anything that was not written. Senders build the table with Create, or with Start, the Add
 * methods and End, then call Finish.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_ISLE_STATE_UPDATE_NFY : Table {
  public GS_FIELD_ISLE_STATE_UPDATE_NFY() : base()
  {
  }
  public static GS_FIELD_ISLE_STATE_UPDATE_NFY GetRootAsGS_FIELD_ISLE_STATE_UPDATE_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_ISLE_STATE_UPDATE_NFY(_bb, new GS_FIELD_ISLE_STATE_UPDATE_NFY()); }
  /// <summary>
  /// The table start is the root offset stored at Position plus Position. Reusing obj avoids
  /// allocating a new accessor.
  /// </summary>
  public static GS_FIELD_ISLE_STATE_UPDATE_NFY GetRootAsGS_FIELD_ISLE_STATE_UPDATE_NFY(ByteBuffer _bb, GS_FIELD_ISLE_STATE_UPDATE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_ISLE_STATE_UPDATE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Offsets 8 and 10 map to slots 2 and 3 ((8 - 4) / 2 = 2), which match AddState and AddEnable. A
  /// value of 0 is not stored, so reading it cannot tell "set to 0" from "never set".
  /// </summary>
  public sbyte State { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte Enable { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_ISLE_STATE_UPDATE_NFY> CreateGS_FIELD_ISLE_STATE_UPDATE_NFY(FlatBufferBuilder builder,
      short CellX = 0,
      short CellY = 0,
      sbyte State = 0,
      sbyte Enable = 0) {
    // The shorts are added before the sbytes, widest first, so the two one-byte fields pack at the
    // end with little padding. Slot numbers, not the order of these calls, decide where readers
    // find each value.
    builder.StartObject(4);
    GS_FIELD_ISLE_STATE_UPDATE_NFY.AddCellY(builder, CellY);
    GS_FIELD_ISLE_STATE_UPDATE_NFY.AddCellX(builder, CellX);
    GS_FIELD_ISLE_STATE_UPDATE_NFY.AddEnable(builder, Enable);
    GS_FIELD_ISLE_STATE_UPDATE_NFY.AddState(builder, State);
    return GS_FIELD_ISLE_STATE_UPDATE_NFY.EndGS_FIELD_ISLE_STATE_UPDATE_NFY(builder);
  }

  /// <summary>
  /// The count 4 must cover slots 0 to 3, which are used by the four Add methods below.
  /// </summary>
  public static void StartGS_FIELD_ISLE_STATE_UPDATE_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
  public static void AddState(FlatBufferBuilder builder, sbyte State) { builder.AddSbyte(2, State, 0); }
  public static void AddEnable(FlatBufferBuilder builder, sbyte Enable) { builder.AddSbyte(3, Enable, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_ISLE_STATE_UPDATE_NFY> EndGS_FIELD_ISLE_STATE_UPDATE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_ISLE_STATE_UPDATE_NFY>(o);
  }
  public static void FinishGS_FIELD_ISLE_STATE_UPDATE_NFYBuffer(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_ISLE_STATE_UPDATE_NFY> offset) { builder.Finish(offset.Value); }
};


}
