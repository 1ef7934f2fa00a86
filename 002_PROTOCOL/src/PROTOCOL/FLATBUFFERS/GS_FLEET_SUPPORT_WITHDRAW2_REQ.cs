/*
 * Reads and builds a FlatBuffers table of four scalars: ShipGroupIDX, PosX, PosY and UID, in slots
 * 0 to 3. Each property looks up its vtable entry and falls back to 0 when the field was not
 * written. The static methods write the fields between StartObject(4) and EndObject.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FLEET_SUPPORT_WITHDRAW2_REQ : Table {
  public static GS_FLEET_SUPPORT_WITHDRAW2_REQ GetRootAsGS_FLEET_SUPPORT_WITHDRAW2_REQ(ByteBuffer _bb) { return GetRootAsGS_FLEET_SUPPORT_WITHDRAW2_REQ(_bb, new GS_FLEET_SUPPORT_WITHDRAW2_REQ()); }
  public static GS_FLEET_SUPPORT_WITHDRAW2_REQ GetRootAsGS_FLEET_SUPPORT_WITHDRAW2_REQ(ByteBuffer _bb, GS_FLEET_SUPPORT_WITHDRAW2_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FLEET_SUPPORT_WITHDRAW2_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipGroupIDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int PosX { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PosY { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// UID is slot 3, so it is read at vtable offset 4 + 2 × 3 = 10.
  /// </summary>
  public long UID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FLEET_SUPPORT_WITHDRAW2_REQ> CreateGS_FLEET_SUPPORT_WITHDRAW2_REQ(FlatBufferBuilder builder,
      long ShipGroupIDX = 0,
      int PosX = 0,
      int PosY = 0,
      long UID = 0) {
    builder.StartObject(4);
    // The two 64-bit fields go in before the 32-bit ones, so the builder, which aligns each value
    // to its own size, needs less padding between them.
    AddUID(builder, UID);
    AddShipGroupIDX(builder, ShipGroupIDX);
    AddPosY(builder, PosY);
    AddPosX(builder, PosX);
    return EndGS_FLEET_SUPPORT_WITHDRAW2_REQ(builder);
  }

  public static void StartGS_FLEET_SUPPORT_WITHDRAW2_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddShipGroupIDX(FlatBufferBuilder builder, long ShipGroupIDX) { builder.AddLong(0, ShipGroupIDX, 0); }
  public static void AddPosX(FlatBufferBuilder builder, int PosX) { builder.AddInt(1, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, int PosY) { builder.AddInt(2, PosY, 0); }
  /// <summary>
  /// Passing 0 writes nothing because it matches the default, so readers cannot tell a zero UID
  /// from a missing one.
  /// </summary>
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(3, UID, 0); }
  public static Offset<GS_FLEET_SUPPORT_WITHDRAW2_REQ> EndGS_FLEET_SUPPORT_WITHDRAW2_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FLEET_SUPPORT_WITHDRAW2_REQ>(o);
  }
  public static void FinishGS_FLEET_SUPPORT_WITHDRAW2_REQBuffer(FlatBufferBuilder builder, Offset<GS_FLEET_SUPPORT_WITHDRAW2_REQ> offset) { builder.Finish(offset.Value); }
};

}
