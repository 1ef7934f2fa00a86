/*
 * Encodes a unit delete request as a FlatBuffers table with a 64-bit UID, a unit kind and two unit
 * counts. Readers rebind through GetRootAs and read each field from its vtable slot. Writers use
 * Create, or the Start, Add and End helpers, and then call Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_UNIT_DELETE_REQ : Table {
  public static GS_UNIT_DELETE_REQ GetRootAsGS_UNIT_DELETE_REQ(ByteBuffer _bb) { return GetRootAsGS_UNIT_DELETE_REQ(_bb, new GS_UNIT_DELETE_REQ()); }
  public static GS_UNIT_DELETE_REQ GetRootAsGS_UNIT_DELETE_REQ(ByteBuffer _bb, GS_UNIT_DELETE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_UNIT_DELETE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Here UID is field 0 in slot 4, while in the delete reply it is field 1 in slot 6. The two
  /// tables share field names but not layouts, so each must be read with its own class.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int UnitKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitCountCur { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitCountSub { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_UNIT_DELETE_REQ> CreateGS_UNIT_DELETE_REQ(FlatBufferBuilder builder,
      long UID = 0,
      int UnitKind = 0,
      int UnitCount_Cur = 0,
      int UnitCount_Sub = 0) {
    builder.StartObject(4);
    // UID is the only long, so it goes in first; this places the 8-byte value with the least
    // padding before the three ints.
    GS_UNIT_DELETE_REQ.AddUID(builder, UID);
    GS_UNIT_DELETE_REQ.AddUnitCountSub(builder, UnitCount_Sub);
    GS_UNIT_DELETE_REQ.AddUnitCountCur(builder, UnitCount_Cur);
    GS_UNIT_DELETE_REQ.AddUnitKind(builder, UnitKind);
    return GS_UNIT_DELETE_REQ.EndGS_UNIT_DELETE_REQ(builder);
  }

  public static void StartGS_UNIT_DELETE_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddUnitKind(FlatBufferBuilder builder, int UnitKind) { builder.AddInt(1, UnitKind, 0); }
  public static void AddUnitCountCur(FlatBufferBuilder builder, int UnitCountCur) { builder.AddInt(2, UnitCountCur, 0); }
  public static void AddUnitCountSub(FlatBufferBuilder builder, int UnitCountSub) { builder.AddInt(3, UnitCountSub, 0); }
  public static Offset<GS_UNIT_DELETE_REQ> EndGS_UNIT_DELETE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_UNIT_DELETE_REQ>(o);
  }
  public static void FinishGS_UNIT_DELETE_REQBuffer(FlatBufferBuilder builder, Offset<GS_UNIT_DELETE_REQ> offset) { builder.Finish(offset.Value); }
};


}
