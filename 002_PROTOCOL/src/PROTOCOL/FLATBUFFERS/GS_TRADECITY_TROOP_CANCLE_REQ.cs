// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds two slots: long RallyID (0) and int SelectCityKind (1).
/// </summary>
public sealed class GS_TRADECITY_TROOP_CANCLE_REQ : Table {
  public static GS_TRADECITY_TROOP_CANCLE_REQ GetRootAsGS_TRADECITY_TROOP_CANCLE_REQ(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_TROOP_CANCLE_REQ(_bb, new GS_TRADECITY_TROOP_CANCLE_REQ()); }
  /// <summary>
  /// The table start is the int at Position plus Position. The buffer must be positioned at a
  /// finished root.
  /// </summary>
  public static GS_TRADECITY_TROOP_CANCLE_REQ GetRootAsGS_TRADECITY_TROOP_CANCLE_REQ(ByteBuffer _bb, GS_TRADECITY_TROOP_CANCLE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_TROOP_CANCLE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 is at vtable offset 4. A RallyID of 0 reads the same whether it was written or absent.
  /// </summary>
  public long RallyID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 1 is at vtable offset 6, and it defaults to 0.
  /// </summary>
  public int SelectCityKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TRADECITY_TROOP_CANCLE_REQ> CreateGS_TRADECITY_TROOP_CANCLE_REQ(FlatBufferBuilder builder,
      long RallyID = 0,
      int SelectCityKind = 0) {
    // Adding the 8-byte long before the 4-byte int avoids padding between the two fields.
    builder.StartObject(2);
    GS_TRADECITY_TROOP_CANCLE_REQ.AddRallyID(builder, RallyID);
    GS_TRADECITY_TROOP_CANCLE_REQ.AddSelectCityKind(builder, SelectCityKind);
    return GS_TRADECITY_TROOP_CANCLE_REQ.EndGS_TRADECITY_TROOP_CANCLE_REQ(builder);
  }

  /// <summary>
  /// For manual building, call Start, then AddRallyID and/or AddSelectCityKind, then End.
  /// </summary>
  public static void StartGS_TRADECITY_TROOP_CANCLE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(0, RallyID, 0); }
  public static void AddSelectCityKind(FlatBufferBuilder builder, int SelectCityKind) { builder.AddInt(1, SelectCityKind, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's position.
  /// </summary>
  public static Offset<GS_TRADECITY_TROOP_CANCLE_REQ> EndGS_TRADECITY_TROOP_CANCLE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_TROOP_CANCLE_REQ>(o);
  }
};


}
