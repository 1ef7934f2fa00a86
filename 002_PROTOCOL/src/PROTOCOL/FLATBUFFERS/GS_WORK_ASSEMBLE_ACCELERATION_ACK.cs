/*
 * Encodes and decodes an eleven-field FlatBuffers reply with a result code, rally and ship group
 * IDs, an item kind and count, a gold amount, user and leader IDs, start and complete times and an
 * AccTime value. Writers use the Create helper, or Start, the Add methods and End in that order,
 * then Finish to set the root. Readers wrap the received ByteBuffer with GetRoot. Every field is a
 * fixed-size number found through its vtable slot, and an unstored field reads as 0.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_WORK_ASSEMBLE_ACCELERATION_ACK : Table {
      public GS_WORK_ASSEMBLE_ACCELERATION_ACK() {}
      public static GS_WORK_ASSEMBLE_ACCELERATION_ACK GetRootAsGS_WORK_ASSEMBLE_ACCELERATION_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_ASSEMBLE_ACCELERATION_ACK(_bb, new GS_WORK_ASSEMBLE_ACCELERATION_ACK()); }
      /// <summary>
      /// The root offset at Position is relative to it, so summing the two gives the absolute table
      /// start used as bb_pos.
      /// </summary>
      public static GS_WORK_ASSEMBLE_ACCELERATION_ACK GetRootAsGS_WORK_ASSEMBLE_ACCELERATION_ACK(ByteBuffer _bb, GS_WORK_ASSEMBLE_ACCELERATION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_WORK_ASSEMBLE_ACCELERATION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      /// <summary>
      /// RallyID sits in slot 6 (field index 1) and is read as 8 bytes, matching the AddLong in
      /// AddRallyID; the getter's width must agree with its Add method's.
      /// </summary>
      public long RallyID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long ShipGroupID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public int ItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public int ItemCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public long Gold { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long UserID { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long LeaderID { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long StartTime { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long CompleteTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      /// <summary>
      /// AccTime is a 4-byte int in slot 24 (index 10), unlike the 8-byte StartTime and
      /// CompleteTime.
      /// </summary>
      public int AccTime { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

      public static Offset<GS_WORK_ASSEMBLE_ACCELERATION_ACK> CreateGS_WORK_ASSEMBLE_ACCELERATION_ACK(FlatBufferBuilder builder,
          int Result = 0,
          long RallyID = 0,
          long ShipGroupID = 0,
          int ItemKind = 0,
          int ItemCount = 0,
          long Gold = 0,
          long UserID = 0,
          long LeaderID = 0,
          long StartTime = 0,
          long CompleteTime = 0,
          int AccTime = 0) {
        // StartObject(11) reserves vtable room for indexes 0 to 10, and every Add below must use
        // an index inside that range.
        builder.StartObject(11);
        // All seven 8-byte fields go in first, from index 9 down to 1, then the four ints from
        // index 10 down to 0, so the longs are grouped and padding is kept small.
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddCompleteTime(builder, CompleteTime);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddStartTime(builder, StartTime);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddLeaderID(builder, LeaderID);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddUserID(builder, UserID);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddGold(builder, Gold);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddShipGroupID(builder, ShipGroupID);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddRallyID(builder, RallyID);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddAccTime(builder, AccTime);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddItemCount(builder, ItemCount);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddItemKind(builder, ItemKind);
        GS_WORK_ASSEMBLE_ACCELERATION_ACK.AddResult(builder, Result);
        return GS_WORK_ASSEMBLE_ACCELERATION_ACK.EndGS_WORK_ASSEMBLE_ACCELERATION_ACK(builder);
      }

      public static void StartGS_WORK_ASSEMBLE_ACCELERATION_ACK(FlatBufferBuilder builder) { builder.StartObject(11); }
      /// <summary>
      /// With default 0, a Result of 0 is normally omitted from the buffer, and the Result getter
      /// then returns 0 through the absent slot.
      /// </summary>
      public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
      public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(1, RallyID, 0); }
      public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(2, ShipGroupID, 0); }
      public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(3, ItemKind, 0); }
      public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(4, ItemCount, 0); }
      public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(5, Gold, 0); }
      public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(6, UserID, 0); }
      public static void AddLeaderID(FlatBufferBuilder builder, long LeaderID) { builder.AddLong(7, LeaderID, 0); }
      public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(8, StartTime, 0); }
      /// <summary>
      /// Index 9 maps to slot 4 + 2 × 9 = 22, the slot the CompleteTime getter reads.
      /// </summary>
      public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(9, CompleteTime, 0); }
      public static void AddAccTime(FlatBufferBuilder builder, int AccTime) { builder.AddInt(10, AccTime, 0); }
      /// <summary>
      /// EndObject writes the vtable for the fields added since Start and returns the table's
      /// offset, which is then passed to Finish or stored in a parent table.
      /// </summary>
      public static Offset<GS_WORK_ASSEMBLE_ACCELERATION_ACK> EndGS_WORK_ASSEMBLE_ACCELERATION_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_WORK_ASSEMBLE_ACCELERATION_ACK>(o);
      }
      public static void FinishGS_WORK_ASSEMBLE_ACCELERATION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_ASSEMBLE_ACCELERATION_ACK> offset) { builder.Finish(offset.Value); }
    };
}
