/*
 * Reads and writes a request message carrying an AllSupport flag byte and a 64-bit WorkID. Either
 * the one-call Create method or the Start, Add, End sequence produces the table. Finish then marks
 * it as the root, so GetRootAs can read it back.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_WORK_SUPPORT_REQ : Table {
  public static GS_GUILD_WORK_SUPPORT_REQ GetRootAsGS_GUILD_WORK_SUPPORT_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_WORK_SUPPORT_REQ(_bb, new GS_GUILD_WORK_SUPPORT_REQ()); }
  public static GS_GUILD_WORK_SUPPORT_REQ GetRootAsGS_GUILD_WORK_SUPPORT_REQ(ByteBuffer _bb, GS_GUILD_WORK_SUPPORT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_WORK_SUPPORT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public sbyte AllSupport { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// Field index 1 maps to vtable slot 6, and an absent WorkID reads as 0.
  /// </summary>
  public long WorkID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_WORK_SUPPORT_REQ> CreateGS_GUILD_WORK_SUPPORT_REQ(FlatBufferBuilder builder,
      sbyte AllSupport = 0,
      long WorkID = 0) {
    builder.StartObject(2);
    // The 8-byte WorkID is added before the 1-byte flag so the builder needs less alignment
    // padding. The order of Add calls does not change what readers see.
    GS_GUILD_WORK_SUPPORT_REQ.AddWorkID(builder, WorkID);
    GS_GUILD_WORK_SUPPORT_REQ.AddAllSupport(builder, AllSupport);
    return GS_GUILD_WORK_SUPPORT_REQ.EndGS_GUILD_WORK_SUPPORT_REQ(builder);
  }

  public static void StartGS_GUILD_WORK_SUPPORT_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddAllSupport(FlatBufferBuilder builder, sbyte AllSupport) { builder.AddSbyte(0, AllSupport, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(1, WorkID, 0); }
  public static Offset<GS_GUILD_WORK_SUPPORT_REQ> EndGS_GUILD_WORK_SUPPORT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_WORK_SUPPORT_REQ>(o);
  }
  public static void FinishGS_GUILD_WORK_SUPPORT_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_WORK_SUPPORT_REQ> offset) { builder.Finish(offset.Value); }
};


}
