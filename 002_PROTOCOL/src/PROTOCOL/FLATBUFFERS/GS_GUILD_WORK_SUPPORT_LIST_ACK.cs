/*
 * Reads and writes a reply message holding a Result code, a WorkCnt count and a vector of
 * GUILD_SUPPORT_WORK tables. Building must go in this order: each GUILD_SUPPORT_WORK, then
 * CreateGuildWorkVector, then this table, then Finish. The order matters because the builder
 * cannot start a vector or a nested table while another object is open. A reader gets a view over
 * the same buffer from GetRootAs, and each accessor finds its field through the table's vtable.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_WORK_SUPPORT_LIST_ACK : Table {
  public static GS_GUILD_WORK_SUPPORT_LIST_ACK GetRootAsGS_GUILD_WORK_SUPPORT_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_WORK_SUPPORT_LIST_ACK(_bb, new GS_GUILD_WORK_SUPPORT_LIST_ACK()); }
  /// <summary>
  /// The first 4 bytes at Position hold the root table's offset, measured from Position itself.
  /// </summary>
  public static GS_GUILD_WORK_SUPPORT_LIST_ACK GetRootAsGS_GUILD_WORK_SUPPORT_LIST_ACK(ByteBuffer _bb, GS_GUILD_WORK_SUPPORT_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_WORK_SUPPORT_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The vtable slot for field index n is 4 + 2n, so field 1 is at 6, and an unset field reads as
  /// 0. WorkCnt is stored on its own, and this code does not tie it to GuildWorkLength.
  /// </summary>
  public int WorkCnt { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GUILD_SUPPORT_WORK GetGuildWork(int j) { return GetGuildWork(new GUILD_SUPPORT_WORK(), j); }
  public GUILD_SUPPORT_WORK GetGuildWork(GUILD_SUPPORT_WORK obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildWorkLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_GUILD_WORK_SUPPORT_LIST_ACK> CreateGS_GUILD_WORK_SUPPORT_LIST_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int WorkCnt = 0,
      VectorOffset GuildWorkOffset = default(VectorOffset)) {
    // The slot count 3 must match the number of fields, indices 0 to 2.
    builder.StartObject(3);
    GS_GUILD_WORK_SUPPORT_LIST_ACK.AddGuildWork(builder, GuildWorkOffset);
    GS_GUILD_WORK_SUPPORT_LIST_ACK.AddWorkCnt(builder, WorkCnt);
    GS_GUILD_WORK_SUPPORT_LIST_ACK.AddResult(builder, Result);
    return GS_GUILD_WORK_SUPPORT_LIST_ACK.EndGS_GUILD_WORK_SUPPORT_LIST_ACK(builder);
  }

  public static void StartGS_GUILD_WORK_SUPPORT_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddWorkCnt(FlatBufferBuilder builder, int WorkCnt) { builder.AddInt(1, WorkCnt, 0); }
  public static void AddGuildWork(FlatBufferBuilder builder, VectorOffset GuildWorkOffset) { builder.AddOffset(2, GuildWorkOffset.Value, 0); }
  public static VectorOffset CreateGuildWorkVector(FlatBufferBuilder builder, Offset<GUILD_SUPPORT_WORK>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildWorkVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_WORK_SUPPORT_LIST_ACK> EndGS_GUILD_WORK_SUPPORT_LIST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_WORK_SUPPORT_LIST_ACK>(o);
  }
  public static void FinishGS_GUILD_WORK_SUPPORT_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_WORK_SUPPORT_LIST_ACK> offset) { builder.Finish(offset.Value); }
};


}
