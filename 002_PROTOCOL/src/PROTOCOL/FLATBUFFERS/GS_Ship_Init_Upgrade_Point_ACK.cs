// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds three int slots, CurrentGold (0), Result (1) and ShipIDX (2), each defaulting to 0.
/// </summary>
public sealed class GS_Ship_Init_Upgrade_Point_ACK : Table {
  public static GS_Ship_Init_Upgrade_Point_ACK GetRootAsGS_Ship_Init_Upgrade_Point_ACK(ByteBuffer _bb) { return GetRootAsGS_Ship_Init_Upgrade_Point_ACK(_bb, new GS_Ship_Init_Upgrade_Point_ACK()); }
  /// <summary>
  /// The table start is the int stored at Position plus Position. Passing obj reuses that instance
  /// instead of allocating a new one.
  /// </summary>
  public static GS_Ship_Init_Upgrade_Point_ACK GetRootAsGS_Ship_Init_Upgrade_Point_ACK(ByteBuffer _bb, GS_Ship_Init_Upgrade_Point_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_Ship_Init_Upgrade_Point_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A stored 0 and an absent field cannot be told apart, because AddInt leaves out values equal to
  /// the default 0.
  /// </summary>
  public int CurrentGold { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 2 is at vtable offset 4 + 2*2 = 8.
  /// </summary>
  public int ShipIDX { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_Ship_Init_Upgrade_Point_ACK> CreateGS_Ship_Init_Upgrade_Point_ACK(FlatBufferBuilder builder,
      int CurrentGold = 0,
      int Result = 0,
      int ShipIDX = 0) {
    // The fields are added in reverse slot order. All three are 4 bytes, so the order does not
    // change the padding or what the reader sees.
    builder.StartObject(3);
    GS_Ship_Init_Upgrade_Point_ACK.AddShipIDX(builder, ShipIDX);
    GS_Ship_Init_Upgrade_Point_ACK.AddResult(builder, Result);
    GS_Ship_Init_Upgrade_Point_ACK.AddCurrentGold(builder, CurrentGold);
    return GS_Ship_Init_Upgrade_Point_ACK.EndGS_Ship_Init_Upgrade_Point_ACK(builder);
  }

  /// <summary>
  /// For manual building, any subset of the Add calls may follow, and End must close the table
  /// before another table or vector is started.
  /// </summary>
  public static void StartGS_Ship_Init_Upgrade_Point_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddCurrentGold(FlatBufferBuilder builder, int CurrentGold) { builder.AddInt(0, CurrentGold, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static void AddShipIDX(FlatBufferBuilder builder, int ShipIDX) { builder.AddInt(2, ShipIDX, 0); }
  public static Offset<GS_Ship_Init_Upgrade_Point_ACK> EndGS_Ship_Init_Upgrade_Point_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_Ship_Init_Upgrade_Point_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAs… reads back. Call it once, after End and as the
  /// last step on this builder.
  /// </summary>
  public static void FinishGS_Ship_Init_Upgrade_Point_ACKBuffer(FlatBufferBuilder builder, Offset<GS_Ship_Init_Upgrade_Point_ACK> offset) { builder.Finish(offset.Value); }
};


}
