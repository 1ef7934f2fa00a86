/*
 * Encodes and decodes an eleven-field FlatBuffers reply carrying a result code, a user ID, a unit
 * kind and count, five resource amounts (food, iron, oil, silver, gold) and an item kind and
 * count. Writers call the Create helper, or StartGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK, any of the
 * Add methods and the End method in that order, then Finish once for the root. Readers wrap the
 * received ByteBuffer with GetRoot; each property maps to a vtable slot and returns 0 when its
 * field was not stored.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK : Table {
      public GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK() {}
      public static GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK GetRootAsGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(_bb, new GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK()); }
      /// <summary>
      /// Adding Position to the stored root offset turns a relative offset into an absolute one, so
      /// the message may start anywhere in the buffer; the obj overload lets a caller reuse one
      /// instance across messages.
      /// </summary>
      public static GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK GetRootAsGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(ByteBuffer _bb, GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      /// <summary>
      /// Each getter asks __offset for its vtable slot. A result of 0 means the field is absent and
      /// the default 0 is returned; otherwise the value sits at that distance from bb_pos.
      /// </summary>
      public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public int UnitKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public int UnitCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public long Food { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long Iron { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long Oil { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long Silver { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public long Gold { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public int ItemKind { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      /// <summary>
      /// Slot 24 is 4 + 2 × field index 10, the index AddItemCount writes.
      /// </summary>
      public int ItemCount { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

      public static Offset<GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK> CreateGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(FlatBufferBuilder builder,
          int Result = 0,
          long UserID = 0,
          int UnitKind = 0,
          int UnitCount = 0,
          long Food = 0,
          long Iron = 0,
          long Oil = 0,
          long Silver = 0,
          long Gold = 0,
          int ItemKind = 0,
          int ItemCount = 0) {
        // The 11 here must cover the highest index used below (10); a smaller count would leave no
        // vtable room for the later fields.
        builder.StartObject(11);
        // The six 8-byte fields are added first, in descending index order, and the five 4-byte
        // ints after them, so the longs are grouped and padding between mixed sizes stays small.
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddGold(builder, Gold);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddSilver(builder, Silver);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddOil(builder, Oil);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddIron(builder, Iron);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddFood(builder, Food);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddUserID(builder, UserID);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddItemCount(builder, ItemCount);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddItemKind(builder, ItemKind);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddUnitCount(builder, UnitCount);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddUnitKind(builder, UnitKind);
        GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.AddResult(builder, Result);
        return GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK.EndGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(builder);
      }

      public static void StartGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(FlatBufferBuilder builder) { builder.StartObject(11); }
      /// <summary>
      /// Each Add passes default 0, so a zero value is skipped unless the builder forces defaults,
      /// and it reads back as 0 through the missing field.
      /// </summary>
      public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
      public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
      public static void AddUnitKind(FlatBufferBuilder builder, int UnitKind) { builder.AddInt(2, UnitKind, 0); }
      public static void AddUnitCount(FlatBufferBuilder builder, int UnitCount) { builder.AddInt(3, UnitCount, 0); }
      public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(4, Food, 0); }
      public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(5, Iron, 0); }
      public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(6, Oil, 0); }
      public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(7, Silver, 0); }
      /// <summary>
      /// Index 8 gives slot 4 + 2 × 8 = 20, which the Gold getter reads; the two numbers must
      /// change together.
      /// </summary>
      public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(8, Gold, 0); }
      public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(9, ItemKind, 0); }
      public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(10, ItemCount, 0); }
      public static Offset<GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK> EndGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK>(o);
      }
      /// <summary>
      /// Records the table as the buffer's root so GetRoot can find it; End must already have
      /// returned the offset.
      /// </summary>
      public static void FinishGS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_ARMY_SET_IMMEDIATLY_GOLD_ACK> offset) { builder.Finish(offset.Value); }
    };
}
