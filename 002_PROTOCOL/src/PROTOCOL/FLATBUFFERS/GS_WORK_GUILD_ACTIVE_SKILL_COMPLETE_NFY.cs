// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY : Table {
  public static GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY GetRootAsGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(_bb, new GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY()); }
  public static GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY GetRootAsGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(ByteBuffer _bb, GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Three int fields use slots 0, 1 and 2, at vtable offsets 4, 6 and 8 (4 + 2*slot). A missing
  /// field reads as 0, so a stored 0 and an absent field cannot be told apart.
  /// </summary>
  public int BuffKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WorkID { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY> CreateGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(FlatBufferBuilder builder,
      int BuffKind = 0,
      int Result = 0,
      int WorkID = 0) {
    // StartObject(3) reserves vtable entries for three slots. Each Add call names its own slot, so
    // the order of the calls below does not change where a reader finds a field. All three fields
    // are 4 bytes, so the order does not change padding either.
    builder.StartObject(3);
    GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY.AddWorkID(builder, WorkID);
    GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY.AddResult(builder, Result);
    GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY.AddBuffKind(builder, BuffKind);
    return GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY.EndGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(builder);
  }

  /// <summary>
  /// The manual path is Start, then any of the Add methods, then End. Every Add call must fall
  /// between Start and End, and no other object or vector may be started in between.
  /// </summary>
  public static void StartGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddBuffKind(FlatBufferBuilder builder, int BuffKind) { builder.AddInt(0, BuffKind, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, int WorkID) { builder.AddInt(2, WorkID, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's offset. That offset can be passed to
  /// Finish to make the table the root, or stored in a parent table.
  /// </summary>
  public static Offset<GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY> EndGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY>(o);
  }
  /// <summary>
  /// Makes the table the buffer root, so GetRootAsGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY can find
  /// it from the buffer's Position.
  /// </summary>
  public static void FinishGS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_GUILD_ACTIVE_SKILL_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
