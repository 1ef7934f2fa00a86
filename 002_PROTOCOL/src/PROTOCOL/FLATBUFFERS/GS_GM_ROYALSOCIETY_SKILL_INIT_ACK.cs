/*
 * Reads and writes a FlatBuffers table of two scalars: an int Result in field 0 and a long UserID
 * in field 1, both reading as 0 when absent. Decoding starts at
 * GetRootAsGS_GM_ROYALSOCIETY_SKILL_INIT_ACK. Encoding runs Start, the Add calls and End, or the
 * one-shot Create method, and then FinishGS_GM_ROYALSOCIETY_SKILL_INIT_ACKBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_GM_ROYALSOCIETY_SKILL_INIT_ACK : Table {
  public static GS_GM_ROYALSOCIETY_SKILL_INIT_ACK GetRootAsGS_GM_ROYALSOCIETY_SKILL_INIT_ACK(ByteBuffer _bb) { return GetRootAsGS_GM_ROYALSOCIETY_SKILL_INIT_ACK(_bb, new GS_GM_ROYALSOCIETY_SKILL_INIT_ACK()); }
  public static GS_GM_ROYALSOCIETY_SKILL_INIT_ACK GetRootAsGS_GM_ROYALSOCIETY_SKILL_INIT_ACK(ByteBuffer _bb, GS_GM_ROYALSOCIETY_SKILL_INIT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GM_ROYALSOCIETY_SKILL_INIT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }

  public static Offset<GS_GM_ROYALSOCIETY_SKILL_INIT_ACK> CreateGS_GM_ROYALSOCIETY_SKILL_INIT_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0) {
    // The long is added before the int so that the 8-byte value is aligned first and the 4-byte
    // one packs after it with less padding. Either order decodes the same, since each field is
    // found through its own vtable slot.
    builder.StartObject(2);
    GS_GM_ROYALSOCIETY_SKILL_INIT_ACK.AddUserID(builder, UserID);
    GS_GM_ROYALSOCIETY_SKILL_INIT_ACK.AddResult(builder, Result);
    return GS_GM_ROYALSOCIETY_SKILL_INIT_ACK.EndGS_GM_ROYALSOCIETY_SKILL_INIT_ACK(builder);
  }

  public static void StartGS_GM_ROYALSOCIETY_SKILL_INIT_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0L); }
  public static Offset<GS_GM_ROYALSOCIETY_SKILL_INIT_ACK> EndGS_GM_ROYALSOCIETY_SKILL_INIT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GM_ROYALSOCIETY_SKILL_INIT_ACK>(o);
  }
  public static void FinishGS_GM_ROYALSOCIETY_SKILL_INIT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GM_ROYALSOCIETY_SKILL_INIT_ACK> offset) { builder.Finish(offset.Value); }
};


}
