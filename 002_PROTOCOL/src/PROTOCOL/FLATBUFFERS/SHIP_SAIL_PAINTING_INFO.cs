// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class SHIP_SAIL_PAINTING_INFO : Table {
  public static SHIP_SAIL_PAINTING_INFO GetRootAsSHIP_SAIL_PAINTING_INFO(ByteBuffer _bb) { return GetRootAsSHIP_SAIL_PAINTING_INFO(_bb, new SHIP_SAIL_PAINTING_INFO()); }
  public static SHIP_SAIL_PAINTING_INFO GetRootAsSHIP_SAIL_PAINTING_INFO(ByteBuffer _bb, SHIP_SAIL_PAINTING_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP_SAIL_PAINTING_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte SColorIndex { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long ShipID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte SPatternIndex { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public uint SScale { get { int o = __offset(10); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }
  public uint SType { get { int o = __offset(12); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }

  public static Offset<SHIP_SAIL_PAINTING_INFO> CreateSHIP_SAIL_PAINTING_INFO(FlatBufferBuilder builder,
      byte SColorIndex = 0,
      long ShipID = 0,
      byte SPatternIndex = 0,
      uint SScale = 0,
      uint SType = 0) {
    builder.StartObject(5);
    SHIP_SAIL_PAINTING_INFO.AddShipID(builder, ShipID);
    SHIP_SAIL_PAINTING_INFO.AddSType(builder, SType);
    SHIP_SAIL_PAINTING_INFO.AddSScale(builder, SScale);
    SHIP_SAIL_PAINTING_INFO.AddSPatternIndex(builder, SPatternIndex);
    SHIP_SAIL_PAINTING_INFO.AddSColorIndex(builder, SColorIndex);
    return SHIP_SAIL_PAINTING_INFO.EndSHIP_SAIL_PAINTING_INFO(builder);
  }

  public static void StartSHIP_SAIL_PAINTING_INFO(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddSColorIndex(FlatBufferBuilder builder, byte SColorIndex) { builder.AddByte(0, SColorIndex, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(1, ShipID, 0); }
  public static void AddSPatternIndex(FlatBufferBuilder builder, byte SPatternIndex) { builder.AddByte(2, SPatternIndex, 0); }
  public static void AddSScale(FlatBufferBuilder builder, uint SScale) { builder.AddUint(3, SScale, 0); }
  public static void AddSType(FlatBufferBuilder builder, uint SType) { builder.AddUint(4, SType, 0); }
  public static Offset<SHIP_SAIL_PAINTING_INFO> EndSHIP_SAIL_PAINTING_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHIP_SAIL_PAINTING_INFO>(o);
  }
};


}
