/*
 * Describes one ranking group as two short fields followed by two parallel int vectors of reward
 * item IDs and reward item counts. Slots 0 to 3 map to vtable offsets 4, 6, 8 and 10, and any
 * field left unwritten reads back as 0, a zero length or a null byte segment. Each vector carries
 * its own length and the builder does not require the two to match, so an index taken from one
 * list is valid in the other only when both lengths agree. Both vectors must be built before
 * StartHELL_EVENT_RANKING_GROUP.
 */
namespace PROTOCOL.FLATBUFFERS
{

using System;

using global::System.Collections.Generic;

using FlatBuffers;

public sealed class HELL_EVENT_RANKING_GROUP : Table {
  public static HELL_EVENT_RANKING_GROUP GetRootAsHELL_EVENT_RANKING_GROUP(ByteBuffer _bb) { return GetRootAsHELL_EVENT_RANKING_GROUP(_bb, new HELL_EVENT_RANKING_GROUP()); }
  public static HELL_EVENT_RANKING_GROUP GetRootAsHELL_EVENT_RANKING_GROUP(ByteBuffer _bb, HELL_EVENT_RANKING_GROUP obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HELL_EVENT_RANKING_GROUP __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short LevelGroup { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short RankingGroup { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Element j is read at the vector start plus j * 4 with no check against RewardItemIDLength, so
  /// j must stay below that length.
  /// </summary>
  public int GetRewardItemID(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int RewardItemIDLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Gives the raw little-endian vector contents at four bytes per ID, so three IDs give a 12-byte
  /// segment.
  /// </summary>
  public ArraySegment<byte>? GetRewardItemIDBytes() { return __vector_as_arraysegment(8); }
  public int GetRewardItemCount(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int RewardItemCountLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetRewardItemCountBytes() { return __vector_as_arraysegment(10); }

  public static Offset<HELL_EVENT_RANKING_GROUP> CreateHELL_EVENT_RANKING_GROUP(FlatBufferBuilder builder,
      short LevelGroup = 0,
      short RankingGroup = 0,
      VectorOffset RewardItemIDOffset = default(VectorOffset),
      VectorOffset RewardItemCountOffset = default(VectorOffset)) {
    builder.StartObject(4);
    // The 4-byte offsets are added before the 2-byte shorts so the larger fields are placed first
    // and less padding is needed; the slot numbers, not the call order, decide where readers find
    // each field.
    HELL_EVENT_RANKING_GROUP.AddRewardItemCount(builder, RewardItemCountOffset);
    HELL_EVENT_RANKING_GROUP.AddRewardItemID(builder, RewardItemIDOffset);
    HELL_EVENT_RANKING_GROUP.AddRankingGroup(builder, RankingGroup);
    HELL_EVENT_RANKING_GROUP.AddLevelGroup(builder, LevelGroup);
    return HELL_EVENT_RANKING_GROUP.EndHELL_EVENT_RANKING_GROUP(builder);
  }

  public static void StartHELL_EVENT_RANKING_GROUP(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddLevelGroup(FlatBufferBuilder builder, short LevelGroup) { builder.AddShort(0, LevelGroup, 0); }
  public static void AddRankingGroup(FlatBufferBuilder builder, short RankingGroup) { builder.AddShort(1, RankingGroup, 0); }
  public static void AddRewardItemID(FlatBufferBuilder builder, VectorOffset RewardItemIDOffset) { builder.AddOffset(2, RewardItemIDOffset.Value, 0); }
  /// <summary>
  /// Ints go in last to first because the builder writes backwards, so [10, 20] reads back with
  /// GetRewardItemID(0) = 10.
  /// </summary>
  public static VectorOffset CreateRewardItemIDVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartRewardItemIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddRewardItemCount(FlatBufferBuilder builder, VectorOffset RewardItemCountOffset) { builder.AddOffset(3, RewardItemCountOffset.Value, 0); }
  public static VectorOffset CreateRewardItemCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartRewardItemCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<HELL_EVENT_RANKING_GROUP> EndHELL_EVENT_RANKING_GROUP(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HELL_EVENT_RANKING_GROUP>(o);
  }
};
}
