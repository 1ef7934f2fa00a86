// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The root table of a buffer that collects GuildAttendanceRewardData tables in one vector. Each
/// element, including its ItemCount and ItemKind vectors, must be complete before
/// CreateGuildAttendanceRewardsVector takes its offset. The vector is then attached with
/// CreateGuildAttendanceRewardDatas and the buffer is closed by
/// FinishGuildAttendanceRewardDatasBuffer. Readers start at GetRootAsGuildAttendanceRewardDatas and
/// fetch elements by index.
/// </summary>
public sealed class GuildAttendanceRewardDatas : Table {
  public static GuildAttendanceRewardDatas GetRootAsGuildAttendanceRewardDatas(ByteBuffer _bb) { return GetRootAsGuildAttendanceRewardDatas(_bb, new GuildAttendanceRewardDatas()); }
  public static GuildAttendanceRewardDatas GetRootAsGuildAttendanceRewardDatas(ByteBuffer _bb, GuildAttendanceRewardDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildAttendanceRewardDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reports 0 when the vector slot is empty.
  /// </summary>
  public int GuildAttendanceRewardsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public GuildAttendanceRewardData GetGuildAttendanceRewards(int j) { return GetGuildAttendanceRewards(new GuildAttendanceRewardData(), j); }
  /// <summary>
  /// Finds the element's 4-byte offset at vector start plus j * 4 and follows it to its table. With
  /// a reused obj, every earlier result points at the newest element, so values are read before the
  /// next call.
  /// </summary>
  public GuildAttendanceRewardData GetGuildAttendanceRewards(GuildAttendanceRewardData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GuildAttendanceRewardDatas> CreateGuildAttendanceRewardDatas(FlatBufferBuilder builder,
      VectorOffset guildAttendanceRewardsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuildAttendanceRewardDatas.AddGuildAttendanceRewards(builder, guildAttendanceRewardsOffset);
    return GuildAttendanceRewardDatas.EndGuildAttendanceRewardDatas(builder);
  }

  public static void StartGuildAttendanceRewardDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildAttendanceRewards(FlatBufferBuilder builder, VectorOffset guildAttendanceRewardsOffset) { builder.AddOffset(0, guildAttendanceRewardsOffset.Value, 0); }
  /// <summary>
  /// Offsets go in from the end of data to the start, which keeps the read order equal to the array
  /// order.
  /// </summary>
  public static VectorOffset CreateGuildAttendanceRewardsVector(FlatBufferBuilder builder, Offset<GuildAttendanceRewardData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildAttendanceRewardsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildAttendanceRewardDatas> EndGuildAttendanceRewardDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildAttendanceRewardDatas>(o);
  }
  /// <summary>
  /// The buffer must be finished before it is handed to readers.
  /// GetRootAsGuildAttendanceRewardDatas depends on the root offset written here.
  /// </summary>
  public static void FinishGuildAttendanceRewardDatasBuffer(FlatBufferBuilder builder, Offset<GuildAttendanceRewardDatas> offset) { builder.Finish(offset.Value); }
};


}
