// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with four slots: AccelerateStart (int, 0), BuildDurability (int, 1), BuildID (long, 2)
/// and Result (int, 3). Only this file adds a Finish helper, which makes a built table the buffer
/// root.
/// </summary>
public sealed class GS_CASTLE_DURABILITY_REPAIR_NFY : Table {
  public static GS_CASTLE_DURABILITY_REPAIR_NFY GetRootAsGS_CASTLE_DURABILITY_REPAIR_NFY(ByteBuffer _bb) { return GetRootAsGS_CASTLE_DURABILITY_REPAIR_NFY(_bb, new GS_CASTLE_DURABILITY_REPAIR_NFY()); }
  public static GS_CASTLE_DURABILITY_REPAIR_NFY GetRootAsGS_CASTLE_DURABILITY_REPAIR_NFY(ByteBuffer _bb, GS_CASTLE_DURABILITY_REPAIR_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CASTLE_DURABILITY_REPAIR_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The vtable entries 4, 6, 8 and 10 map to slots 0 to 3 by entry = 4 + 2 × slot. For example,
  /// Result at 10 is slot 3, which matches AddResult writing slot 3.
  /// </summary>
  public int AccelerateStart { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildDurability { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A long read at the field position. It returns 0 when the builder left the field out because it
  /// equalled the default.
  /// </summary>
  public long BuildID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Result { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CASTLE_DURABILITY_REPAIR_NFY> CreateGS_CASTLE_DURABILITY_REPAIR_NFY(FlatBufferBuilder builder,
      int AccelerateStart = 0,
      int BuildDurability = 0,
      long BuildID = 0,
      int Result = 0) {
    builder.StartObject(4);
    // BuildID, the only 8-byte field, is added first, and the three ints follow. The add order
    // changes only where bytes land, never what the getters return.
    GS_CASTLE_DURABILITY_REPAIR_NFY.AddBuildID(builder, BuildID);
    GS_CASTLE_DURABILITY_REPAIR_NFY.AddResult(builder, Result);
    GS_CASTLE_DURABILITY_REPAIR_NFY.AddBuildDurability(builder, BuildDurability);
    GS_CASTLE_DURABILITY_REPAIR_NFY.AddAccelerateStart(builder, AccelerateStart);
    return GS_CASTLE_DURABILITY_REPAIR_NFY.EndGS_CASTLE_DURABILITY_REPAIR_NFY(builder);
  }

  public static void StartGS_CASTLE_DURABILITY_REPAIR_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddAccelerateStart(FlatBufferBuilder builder, int AccelerateStart) { builder.AddInt(0, AccelerateStart, 0); }
  public static void AddBuildDurability(FlatBufferBuilder builder, int BuildDurability) { builder.AddInt(1, BuildDurability, 0); }
  public static void AddBuildID(FlatBufferBuilder builder, long BuildID) { builder.AddLong(2, BuildID, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(3, Result, 0); }
  /// <summary>
  /// EndObject writes the vtable for the slots added since StartObject and returns the table's
  /// offset, wrapped here with its type.
  /// </summary>
  public static Offset<GS_CASTLE_DURABILITY_REPAIR_NFY> EndGS_CASTLE_DURABILITY_REPAIR_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CASTLE_DURABILITY_REPAIR_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRoot reads at Position. It must be the last step after End, and
  /// the builder's bytes are complete only after it.
  /// </summary>
  public static void FinishGS_CASTLE_DURABILITY_REPAIR_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CASTLE_DURABILITY_REPAIR_NFY> offset) { builder.Finish(offset.Value); }
};


}
