/*
 * Holds a reclaim request as a FlatBuffers table of four longs: UserID, TargetUserID, DeleteWorkID
 * and EquipID. Decoding starts with GetRootAs on a received ByteBuffer, and each property reads
 * its field through the vtable, returning 0 when it is absent. Encoding uses either the Create
 * method or Start, the Add methods and End, followed by Finish. The field indexes 0 to 3 in the
 * Add methods match the vtable slots 4, 6, 8 and 10 that the properties read.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ : Table {
  public static GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ(_bb, new GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ()); }
  /// <summary>
  /// The table start is Position plus the 32-bit offset stored at Position.
  /// </summary>
  public static GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ(ByteBuffer _bb, GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// AddUserID does not write a UserID of 0 unless the builder forces defaults, and reading that
  /// absent field also gives 0, so a 0 cannot be told apart from a missing value.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TargetUserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long DeleteWorkID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long EquipID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ> CreateGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      long TargetUserID = 0,
      long DeleteWorkID = 0,
      long EquipID = 0) {
    builder.StartObject(4);
    // Fields are added from last to first. Each one is 8 bytes, so the order decides only where
    // each value lands, not which slot it fills.
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ.AddEquipID(builder, EquipID);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ.AddDeleteWorkID(builder, DeleteWorkID);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ.AddTargetUserID(builder, TargetUserID);
    GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ.AddUserID(builder, UserID);
    return GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ.EndGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ(builder);
  }

  public static void StartGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddTargetUserID(FlatBufferBuilder builder, long TargetUserID) { builder.AddLong(1, TargetUserID, 0); }
  public static void AddDeleteWorkID(FlatBufferBuilder builder, long DeleteWorkID) { builder.AddLong(2, DeleteWorkID, 0); }
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(3, EquipID, 0); }
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ> EndGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_RECLAIM_REQ> offset) { builder.Finish(offset.Value); }
};


}
