/*
 * Reads and writes a FlatBuffers message whose only field is a vector of GUILD_WORK tables. To
 * build one, a sender first builds every GUILD_WORK and packs their offsets with
 * CreateGuildWorksVector. It then calls CreateGS_GUILD_WORK_LIST_NFY (or Start, AddGuildWorks,
 * End), and finally Finish. A receiver calls GetRootAs on the finished buffer and reads entries 0
 * to GuildWorksLength - 1.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_WORK_LIST_NFY : Table {
  public static GS_GUILD_WORK_LIST_NFY GetRootAsGS_GUILD_WORK_LIST_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_WORK_LIST_NFY(_bb, new GS_GUILD_WORK_LIST_NFY()); }
  public static GS_GUILD_WORK_LIST_NFY GetRootAsGS_GUILD_WORK_LIST_NFY(ByteBuffer _bb, GS_GUILD_WORK_LIST_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_WORK_LIST_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public GUILD_WORK GetGuildWorks(int j) { return GetGuildWorks(new GUILD_WORK(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so entry j sits j * 4 bytes from the vector
  /// start, and __indirect follows that offset to the table. If the field is absent, this returns
  /// null.
  /// </summary>
  public GUILD_WORK GetGuildWorks(GUILD_WORK obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildWorksLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_GUILD_WORK_LIST_NFY> CreateGS_GUILD_WORK_LIST_NFY(FlatBufferBuilder builder,
      VectorOffset GuildWorksOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_GUILD_WORK_LIST_NFY.AddGuildWorks(builder, GuildWorksOffset);
    return GS_GUILD_WORK_LIST_NFY.EndGS_GUILD_WORK_LIST_NFY(builder);
  }

  public static void StartGS_GUILD_WORK_LIST_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildWorks(FlatBufferBuilder builder, VectorOffset GuildWorksOffset) { builder.AddOffset(0, GuildWorksOffset.Value, 0); }
  /// <summary>
  /// The builder fills the buffer backwards, so elements are added from last to first; this leaves
  /// data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateGuildWorksVector(FlatBufferBuilder builder, Offset<GUILD_WORK>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildWorksVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_WORK_LIST_NFY> EndGS_GUILD_WORK_LIST_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_WORK_LIST_NFY>(o);
  }
  public static void FinishGS_GUILD_WORK_LIST_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_WORK_LIST_NFY> offset) { builder.Finish(offset.Value); }
};


}
