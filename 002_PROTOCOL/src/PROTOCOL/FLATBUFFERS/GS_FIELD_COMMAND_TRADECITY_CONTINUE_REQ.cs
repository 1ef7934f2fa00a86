// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Request table with ten scalar slots: two city kinds, Value2 and Value3, a long ShipGroupID, four
/// int coordinates and the bool Value9. Values are read in place from a ByteBuffer and written
/// through the static helpers.
/// </summary>
public sealed class GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ : Table {
  public static GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ GetRootAsGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(_bb, new GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ()); }
  public static GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ GetRootAsGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(ByteBuffer _bb, GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int FromCityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ToCityKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value2 { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value3 { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Vtable offset 12 is slot 4, matching AddShipGroupID; the value is read as 8 bytes.
  /// </summary>
  public long ShipGroupID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int FromCityPositionX { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FromCityPositionY { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ToCityPositionX { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ToCityPositionY { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The bool is stored as one byte and any nonzero byte reads true. False equals the default, so
  /// it is never written.
  /// </summary>
  public bool Value9 { get { int o = __offset(22); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  /// <summary>
  /// Every field is a scalar, so nothing has to be built ahead of this call. The whole table is
  /// written between StartObject and EndObject.
  /// </summary>
  public static Offset<GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ> CreateGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(FlatBufferBuilder builder,
      int FromCityKind = 0,
      int ToCityKind = 0,
      int Value2 = 0,
      int Value3 = 0,
      long ShipGroupID = 0,
      int FromCityPositionX = 0,
      int FromCityPositionY = 0,
      int ToCityPositionX = 0,
      int ToCityPositionY = 0,
      bool Value9 = false) {
    builder.StartObject(10);
    // Fields are ordered by width so no padding is inserted: the 8-byte ShipGroupID first, then
    // the 4-byte ints in reverse slot order, then the 1-byte bool.
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddShipGroupID(builder, ShipGroupID);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddToCityPositionY(builder, ToCityPositionY);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddToCityPositionX(builder, ToCityPositionX);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddFromCityPositionY(builder, FromCityPositionY);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddFromCityPositionX(builder, FromCityPositionX);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddValue3(builder, Value3);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddValue2(builder, Value2);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddToCityKind(builder, ToCityKind);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddFromCityKind(builder, FromCityKind);
    GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.AddValue9(builder, Value9);
    return GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.EndGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddFromCityKind(FlatBufferBuilder builder, int FromCityKind) { builder.AddInt(0, FromCityKind, 0); }
  public static void AddToCityKind(FlatBufferBuilder builder, int ToCityKind) { builder.AddInt(1, ToCityKind, 0); }
  public static void AddValue2(FlatBufferBuilder builder, int Value2) { builder.AddInt(2, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, int Value3) { builder.AddInt(3, Value3, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(4, ShipGroupID, 0); }
  public static void AddFromCityPositionX(FlatBufferBuilder builder, int FromCityPositionX) { builder.AddInt(5, FromCityPositionX, 0); }
  public static void AddFromCityPositionY(FlatBufferBuilder builder, int FromCityPositionY) { builder.AddInt(6, FromCityPositionY, 0); }
  public static void AddToCityPositionX(FlatBufferBuilder builder, int ToCityPositionX) { builder.AddInt(7, ToCityPositionX, 0); }
  public static void AddToCityPositionY(FlatBufferBuilder builder, int ToCityPositionY) { builder.AddInt(8, ToCityPositionY, 0); }
  /// <summary>
  /// The third argument is the default, so the slot is recorded only when Value9 is true.
  /// </summary>
  public static void AddValue9(FlatBufferBuilder builder, bool Value9) { builder.AddBool(9, Value9, false); }
  /// <summary>
  /// The returned offset is what builder.Finish needs when this table is the root of a message.
  /// </summary>
  public static Offset<GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ> EndGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ>(o);
  }
};


}
