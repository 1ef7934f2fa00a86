/*
 * Encodes and decodes a six-field FlatBuffers request with a rally ID, an item kind and count, a
 * gold amount, and current gold and current item count values. Writers call the Create helper, or
 * Start, the Add methods and End in that order, then Finish. Readers wrap the ByteBuffer with
 * GetRoot and read each field through its vtable slot, getting 0 for absent fields.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_WORK_ASSEMBLE_ACCELERATION_REQ : Table {
      public GS_WORK_ASSEMBLE_ACCELERATION_REQ() {}
      public static GS_WORK_ASSEMBLE_ACCELERATION_REQ GetRootAsGS_WORK_ASSEMBLE_ACCELERATION_REQ(ByteBuffer _bb) { return GetRootAsGS_WORK_ASSEMBLE_ACCELERATION_REQ(_bb, new GS_WORK_ASSEMBLE_ACCELERATION_REQ()); }
      /// <summary>
      /// Position plus the relative root offset stored there gives bb_pos; reusing obj avoids a new
      /// allocation per message.
      /// </summary>
      public static GS_WORK_ASSEMBLE_ACCELERATION_REQ GetRootAsGS_WORK_ASSEMBLE_ACCELERATION_REQ(ByteBuffer _bb, GS_WORK_ASSEMBLE_ACCELERATION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_WORK_ASSEMBLE_ACCELERATION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      public long RallyID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public int ItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public long Gold { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      /// <summary>
      /// Slot 12 is 4 + 2 × 4, matching index 4 in AddCurGold.
      /// </summary>
      public long CurGold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public int CurItemCount { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

      public static Offset<GS_WORK_ASSEMBLE_ACCELERATION_REQ> CreateGS_WORK_ASSEMBLE_ACCELERATION_REQ(FlatBufferBuilder builder,
          long RallyID = 0,
          int ItemKind = 0,
          int ItemCount = 0,
          long Gold = 0,
          long CurGold = 0,
          int CurItemCount = 0) {
        // The count 6 covers indexes 0 to 5, which are the indexes the Add methods use.
        builder.StartObject(6);
        // The three 8-byte fields are added first (CurGold, Gold, RallyID, by descending index),
        // then the three 4-byte ints, which keeps alignment padding low.
        GS_WORK_ASSEMBLE_ACCELERATION_REQ.AddCurGold(builder, CurGold);
        GS_WORK_ASSEMBLE_ACCELERATION_REQ.AddGold(builder, Gold);
        GS_WORK_ASSEMBLE_ACCELERATION_REQ.AddRallyID(builder, RallyID);
        GS_WORK_ASSEMBLE_ACCELERATION_REQ.AddCurItemCount(builder, CurItemCount);
        GS_WORK_ASSEMBLE_ACCELERATION_REQ.AddItemCount(builder, ItemCount);
        GS_WORK_ASSEMBLE_ACCELERATION_REQ.AddItemKind(builder, ItemKind);
        return GS_WORK_ASSEMBLE_ACCELERATION_REQ.EndGS_WORK_ASSEMBLE_ACCELERATION_REQ(builder);
      }

      public static void StartGS_WORK_ASSEMBLE_ACCELERATION_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
      public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(0, RallyID, 0); }
      public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(1, ItemKind, 0); }
      public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(2, ItemCount, 0); }
      public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(3, Gold, 0); }
      public static void AddCurGold(FlatBufferBuilder builder, long CurGold) { builder.AddLong(4, CurGold, 0); }
      /// <summary>
      /// A CurItemCount of 0 equals the default and is normally left out, so readers cannot tell it
      /// apart from an absent field.
      /// </summary>
      public static void AddCurItemCount(FlatBufferBuilder builder, int CurItemCount) { builder.AddInt(5, CurItemCount, 0); }
      public static Offset<GS_WORK_ASSEMBLE_ACCELERATION_REQ> EndGS_WORK_ASSEMBLE_ACCELERATION_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_WORK_ASSEMBLE_ACCELERATION_REQ>(o);
      }
      /// <summary>
      /// Call after End; it writes the root offset that GetRoot reads first.
      /// </summary>
      public static void FinishGS_WORK_ASSEMBLE_ACCELERATION_REQBuffer(FlatBufferBuilder builder, Offset<GS_WORK_ASSEMBLE_ACCELERATION_REQ> offset) { builder.Finish(offset.Value); }
    };
}
