/*
 * Reads and writes the reply to a guild skill state change: Result, a long UID, the SkillKind and
 * a one-byte State. GetRootAs and the properties read it, returning 0 for any absent field;
 * Create, or Start, the Add methods and End, then Finish build it.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_SKILL_STATE_SET_ACK : Table {
  public static GS_GUILD_SKILL_STATE_SET_ACK GetRootAsGS_GUILD_SKILL_STATE_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_SKILL_STATE_SET_ACK(_bb, new GS_GUILD_SKILL_STATE_SET_ACK()); }
  public static GS_GUILD_SKILL_STATE_SET_ACK GetRootAsGS_GUILD_SKILL_STATE_SET_ACK(ByteBuffer _bb, GS_GUILD_SKILL_STATE_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SKILL_STATE_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SkillKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// State is a single byte read with Get, so it ranges from 0 to 255 and the table spends one byte
  /// on it.
  /// </summary>
  public byte State { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_GUILD_SKILL_STATE_SET_ACK> CreateGS_GUILD_SKILL_STATE_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UID = 0,
      int SkillKind = 0,
      byte State = 0) {
    // Added by size: the 8-byte UID, then the two ints, then the byte last, so the byte's odd size
    // does not force padding before larger fields; slot numbers 1, 2, 0 and 3 in the Add calls,
    // not this order, fix where each field is read.
    builder.StartObject(4);
    GS_GUILD_SKILL_STATE_SET_ACK.AddUID(builder, UID);
    GS_GUILD_SKILL_STATE_SET_ACK.AddSkillKind(builder, SkillKind);
    GS_GUILD_SKILL_STATE_SET_ACK.AddResult(builder, Result);
    GS_GUILD_SKILL_STATE_SET_ACK.AddState(builder, State);
    return GS_GUILD_SKILL_STATE_SET_ACK.EndGS_GUILD_SKILL_STATE_SET_ACK(builder);
  }

  public static void StartGS_GUILD_SKILL_STATE_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(1, UID, 0); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(2, SkillKind, 0); }
  public static void AddState(FlatBufferBuilder builder, byte State) { builder.AddByte(3, State, 0); }
  public static Offset<GS_GUILD_SKILL_STATE_SET_ACK> EndGS_GUILD_SKILL_STATE_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SKILL_STATE_SET_ACK>(o);
  }
  public static void FinishGS_GUILD_SKILL_STATE_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SKILL_STATE_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
