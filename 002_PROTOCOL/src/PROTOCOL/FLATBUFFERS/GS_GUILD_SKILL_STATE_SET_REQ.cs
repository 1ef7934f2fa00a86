/*
 * Reads and writes the request to change a guild skill's state, a two-field FlatBuffers table
 * holding an int SkillKind and a byte State. A sender builds it with Create, or Start, both Add
 * methods and End, then calls Finish; the receiver wraps the bytes with GetRootAs.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_SKILL_STATE_SET_REQ : Table {
  public static GS_GUILD_SKILL_STATE_SET_REQ GetRootAsGS_GUILD_SKILL_STATE_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_SKILL_STATE_SET_REQ(_bb, new GS_GUILD_SKILL_STATE_SET_REQ()); }
  public static GS_GUILD_SKILL_STATE_SET_REQ GetRootAsGS_GUILD_SKILL_STATE_SET_REQ(ByteBuffer _bb, GS_GUILD_SKILL_STATE_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SKILL_STATE_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int SkillKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Offset 6 is slot 1, written by AddState; a State of 0 is not written by default, so the reader
  /// gets 0 either way.
  /// </summary>
  public byte State { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_GUILD_SKILL_STATE_SET_REQ> CreateGS_GUILD_SKILL_STATE_SET_REQ(FlatBufferBuilder builder,
      int SkillKind = 0,
      byte State = 0) {
    // Two is the slot count; the int goes in before the byte, largest first, to keep padding
    // small.
    builder.StartObject(2);
    GS_GUILD_SKILL_STATE_SET_REQ.AddSkillKind(builder, SkillKind);
    GS_GUILD_SKILL_STATE_SET_REQ.AddState(builder, State);
    return GS_GUILD_SKILL_STATE_SET_REQ.EndGS_GUILD_SKILL_STATE_SET_REQ(builder);
  }

  public static void StartGS_GUILD_SKILL_STATE_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(0, SkillKind, 0); }
  public static void AddState(FlatBufferBuilder builder, byte State) { builder.AddByte(1, State, 0); }
  public static Offset<GS_GUILD_SKILL_STATE_SET_REQ> EndGS_GUILD_SKILL_STATE_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SKILL_STATE_SET_REQ>(o);
  }
  public static void FinishGS_GUILD_SKILL_STATE_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SKILL_STATE_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
