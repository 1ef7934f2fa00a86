// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads one table of ten scalars: two longs, two uints and six bytes. The static helpers write the
/// same slots.
/// </summary>
public sealed class SHIP_SAIL_PAINTING_INFO : Table {
  public static SHIP_SAIL_PAINTING_INFO GetRootAsSHIP_SAIL_PAINTING_INFO(ByteBuffer _bb) { return GetRootAsSHIP_SAIL_PAINTING_INFO(_bb, new SHIP_SAIL_PAINTING_INFO()); }
  public static SHIP_SAIL_PAINTING_INFO GetRootAsSHIP_SAIL_PAINTING_INFO(ByteBuffer _bb, SHIP_SAIL_PAINTING_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP_SAIL_PAINTING_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slots run 4 + 2 × field index, so I64ShipID uses 4 and ShipID (field 6) uses 16. An unwritten
  /// field reads as 0.
  /// </summary>
  public long I64ShipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Reads a single byte at the field position. The byte fields are added last when building, after
  /// the wider values.
  /// </summary>
  public byte MShipType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte MShipPattern { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte MShipColor { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte ShipScale { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte SColorIndex { get { int o = __offset(14); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long ShipID { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte SPatternIndex { get { int o = __offset(18); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// The two uint fields use slots 20 and 22 and read 0 when absent.
  /// </summary>
  public uint SScale { get { int o = __offset(20); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }
  public uint SType { get { int o = __offset(22); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }

  /// <summary>
  /// Every argument is a scalar, so nothing has to be built first. Arguments left at 0 are not
  /// stored.
  /// </summary>
  public static Offset<SHIP_SAIL_PAINTING_INFO> CreateSHIP_SAIL_PAINTING_INFO(FlatBufferBuilder builder,
      long I64ShipID = 0,
      byte MShipType = 0,
      byte MShipPattern = 0,
      byte MShipColor = 0,
      byte ShipScale = 0,
      byte SColorIndex = 0,
      long ShipID = 0,
      byte SPatternIndex = 0,
      uint SScale = 0,
      uint SType = 0) {
    builder.StartObject(10);
    // The two longs are written first, then the two uints, then the six bytes, narrowing alignment
    // at each step to keep padding down. The slot argument inside each Add call, not this order,
    // fixes where readers look.
    SHIP_SAIL_PAINTING_INFO.AddShipID(builder, ShipID);
    SHIP_SAIL_PAINTING_INFO.AddI64ShipID(builder, I64ShipID);
    SHIP_SAIL_PAINTING_INFO.AddSType(builder, SType);
    SHIP_SAIL_PAINTING_INFO.AddSScale(builder, SScale);
    SHIP_SAIL_PAINTING_INFO.AddSPatternIndex(builder, SPatternIndex);
    SHIP_SAIL_PAINTING_INFO.AddSColorIndex(builder, SColorIndex);
    SHIP_SAIL_PAINTING_INFO.AddShipScale(builder, ShipScale);
    SHIP_SAIL_PAINTING_INFO.AddMShipColor(builder, MShipColor);
    SHIP_SAIL_PAINTING_INFO.AddMShipPattern(builder, MShipPattern);
    SHIP_SAIL_PAINTING_INFO.AddMShipType(builder, MShipType);
    return SHIP_SAIL_PAINTING_INFO.EndSHIP_SAIL_PAINTING_INFO(builder);
  }

  public static void StartSHIP_SAIL_PAINTING_INFO(FlatBufferBuilder builder) { builder.StartObject(10); }
  /// <summary>
  /// Slot 0 must match reader offset 4. AddLong skips the value when it equals the default 0.
  /// </summary>
  public static void AddI64ShipID(FlatBufferBuilder builder, long I64ShipID) { builder.AddLong(0, I64ShipID, 0); }
  /// <summary>
  /// AddByte stores one byte in slot 1 (reader offset 6) and skips it when it is 0.
  /// </summary>
  public static void AddMShipType(FlatBufferBuilder builder, byte MShipType) { builder.AddByte(1, MShipType, 0); }
  public static void AddMShipPattern(FlatBufferBuilder builder, byte MShipPattern) { builder.AddByte(2, MShipPattern, 0); }
  public static void AddMShipColor(FlatBufferBuilder builder, byte MShipColor) { builder.AddByte(3, MShipColor, 0); }
  public static void AddShipScale(FlatBufferBuilder builder, byte ShipScale) { builder.AddByte(4, ShipScale, 0); }
  public static void AddSColorIndex(FlatBufferBuilder builder, byte SColorIndex) { builder.AddByte(5, SColorIndex, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(6, ShipID, 0); }
  public static void AddSPatternIndex(FlatBufferBuilder builder, byte SPatternIndex) { builder.AddByte(7, SPatternIndex, 0); }
  /// <summary>
  /// Slot 8 maps to reader offset 20. Zero is skipped like the other defaults.
  /// </summary>
  public static void AddSScale(FlatBufferBuilder builder, uint SScale) { builder.AddUint(8, SScale, 0); }
  public static void AddSType(FlatBufferBuilder builder, uint SType) { builder.AddUint(9, SType, 0); }
  public static Offset<SHIP_SAIL_PAINTING_INFO> EndSHIP_SAIL_PAINTING_INFO(FlatBufferBuilder builder) {
    // Ends the ten-slot table started by StartObject(10) and returns its offset for a parent field
    // or for Finish.
    int o = builder.EndObject();
    return new Offset<SHIP_SAIL_PAINTING_INFO>(o);
  }
};


}
