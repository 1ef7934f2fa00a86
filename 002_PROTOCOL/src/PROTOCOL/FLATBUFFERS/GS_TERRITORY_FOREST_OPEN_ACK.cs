/*
 * Serializes and reads a four-slot FlatBuffers table: an int Result, a long UserID, an int
 * ForestID and an sbyte ForestState. Accessors read each scalar directly from the wrapped
 * ByteBuffer at its vtable slot and fall back to 0 when the slot is absent. A stored zero and a
 * missing field therefore look the same. Writers either call Create, or call Start, the Add
 * methods, End and Finish in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_FOREST_OPEN_ACK : Table {
  public GS_TERRITORY_FOREST_OPEN_ACK() { }
  public static GS_TERRITORY_FOREST_OPEN_ACK GetRootAsGS_TERRITORY_FOREST_OPEN_ACK(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_FOREST_OPEN_ACK(_bb, new GS_TERRITORY_FOREST_OPEN_ACK()); }
  public static GS_TERRITORY_FOREST_OPEN_ACK GetRootAsGS_TERRITORY_FOREST_OPEN_ACK(ByteBuffer _bb, GS_TERRITORY_FOREST_OPEN_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_FOREST_OPEN_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ForestID { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 3 sits at vtable entry 10 (4 + 2 × 3). The single byte is reinterpreted as signed, so a
  /// stored byte of 255 reads as -1.
  /// </summary>
  public sbyte ForestState { get { int o = __offset(10); return o != 0 ? (sbyte)bb.Get(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_TERRITORY_FOREST_OPEN_ACK> CreateGS_TERRITORY_FOREST_OPEN_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      int ForestID = 0,
      sbyte ForestState = 0) {
    // Fields are added by size rather than slot order: the 8-byte UserID first, then the two ints,
    // and the 1-byte ForestState last, which keeps alignment padding small. Any zero argument is
    // left out of the buffer entirely.
    builder.StartObject(4);
    GS_TERRITORY_FOREST_OPEN_ACK.AddUserID(builder, UserID);
    GS_TERRITORY_FOREST_OPEN_ACK.AddForestID(builder, ForestID);
    GS_TERRITORY_FOREST_OPEN_ACK.AddResult(builder, Result);
    GS_TERRITORY_FOREST_OPEN_ACK.AddForestState(builder, ForestState);
    return GS_TERRITORY_FOREST_OPEN_ACK.EndGS_TERRITORY_FOREST_OPEN_ACK(builder);
  }

  public static void StartGS_TERRITORY_FOREST_OPEN_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddForestID(FlatBufferBuilder builder, int ForestID) { builder.AddInt(2, ForestID, 0); }
  public static void AddForestState(FlatBufferBuilder builder, sbyte ForestState) { builder.AddSbyte(3, ForestState, 0); }
  public static Offset<GS_TERRITORY_FOREST_OPEN_ACK> EndGS_TERRITORY_FOREST_OPEN_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_FOREST_OPEN_ACK>(o);
  }
  public static void FinishGS_TERRITORY_FOREST_OPEN_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_FOREST_OPEN_ACK> offset) { builder.Finish(offset.Value); }
};


}
