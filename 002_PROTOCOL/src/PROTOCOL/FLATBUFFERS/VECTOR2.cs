/*
 * Stores a pair of floats as a two-slot FlatBuffers table. The pair is read through XPos and YPos
 * and written with CreateVECTOR2, or with Start, AddXPos, AddYPos and End in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class VECTOR2 : Table {
  public VECTOR2() { }
  public static VECTOR2 GetRootAsVECTOR2(ByteBuffer _bb) { return GetRootAsVECTOR2(_bb, new VECTOR2()); }
  public static VECTOR2 GetRootAsVECTOR2(ByteBuffer _bb, VECTOR2 obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public VECTOR2 __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable entry 4 and slot 1 at 6. A missing slot, which includes a value written
  /// as exactly 0.0, reads back as 0.0.
  /// </summary>
  public float XPos { get { int o = __offset(4); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public float YPos { get { int o = __offset(6); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }

  public static Offset<VECTOR2> CreateVECTOR2(FlatBufferBuilder builder,
      float xPos = 0.0f,
      float yPos = 0.0f) {
    // Two slots; YPos is added before XPos, and since both are 4 bytes this order affects only
    // layout, not the values read.
    builder.StartObject(2);
    VECTOR2.AddYPos(builder, yPos);
    VECTOR2.AddXPos(builder, xPos);
    return VECTOR2.EndVECTOR2(builder);
  }

  public static void StartVECTOR2(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddXPos(FlatBufferBuilder builder, float xPos) { builder.AddFloat(0, xPos, 0.0); }
  public static void AddYPos(FlatBufferBuilder builder, float yPos) { builder.AddFloat(1, yPos, 0.0); }
  public static Offset<VECTOR2> EndVECTOR2(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<VECTOR2>(o);
  }
}


}
