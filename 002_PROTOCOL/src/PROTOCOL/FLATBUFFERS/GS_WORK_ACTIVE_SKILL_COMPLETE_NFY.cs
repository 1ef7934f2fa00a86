/*
 * Encodes and decodes a three-field FlatBuffers notification with a result code, a work ID and a
 * skill kind. Writers use the Create helper or call Start, the Add methods and End in that order,
 * then Finish. Readers wrap a ByteBuffer with GetRoot and read each field by its vtable slot,
 * getting 0 for any field that was not stored.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_WORK_ACTIVE_SKILL_COMPLETE_NFY : Table {
      public GS_WORK_ACTIVE_SKILL_COMPLETE_NFY() {}
      public static GS_WORK_ACTIVE_SKILL_COMPLETE_NFY GetRootAsGS_WORK_ACTIVE_SKILL_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_ACTIVE_SKILL_COMPLETE_NFY(_bb, new GS_WORK_ACTIVE_SKILL_COMPLETE_NFY()); }
      public static GS_WORK_ACTIVE_SKILL_COMPLETE_NFY GetRootAsGS_WORK_ACTIVE_SKILL_COMPLETE_NFY(ByteBuffer _bb, GS_WORK_ACTIVE_SKILL_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_WORK_ACTIVE_SKILL_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      /// <summary>
      /// Vtable slot = 4 + 2 × field index, so Result (index 0) is 4, WorkID (1) is 6 and SkillKind
      /// (2) is 8; these must stay in step with the Add methods.
      /// </summary>
      public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public long WorkID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public int SkillKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

      public static Offset<GS_WORK_ACTIVE_SKILL_COMPLETE_NFY> CreateGS_WORK_ACTIVE_SKILL_COMPLETE_NFY(FlatBufferBuilder builder,
          int Result = 0,
          long WorkID = 0,
          int SkillKind = 0) {
        builder.StartObject(3);
        // The 8-byte WorkID goes first, then the two 4-byte ints, which limits padding; the field
        // indexes, not this order, decide the slots.
        GS_WORK_ACTIVE_SKILL_COMPLETE_NFY.AddWorkID(builder, WorkID);
        GS_WORK_ACTIVE_SKILL_COMPLETE_NFY.AddSkillKind(builder, SkillKind);
        GS_WORK_ACTIVE_SKILL_COMPLETE_NFY.AddResult(builder, Result);
        return GS_WORK_ACTIVE_SKILL_COMPLETE_NFY.EndGS_WORK_ACTIVE_SKILL_COMPLETE_NFY(builder);
      }

      public static void StartGS_WORK_ACTIVE_SKILL_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
      public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
      /// <summary>
      /// Only the field index 1 ties this value to the WorkID getter; changing it would make
      /// readers find the value in another slot.
      /// </summary>
      public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(1, WorkID, 0); }
      public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(2, SkillKind, 0); }
      public static Offset<GS_WORK_ACTIVE_SKILL_COMPLETE_NFY> EndGS_WORK_ACTIVE_SKILL_COMPLETE_NFY(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_WORK_ACTIVE_SKILL_COMPLETE_NFY>(o);
      }
      public static void FinishGS_WORK_ACTIVE_SKILL_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_ACTIVE_SKILL_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
    };
}
