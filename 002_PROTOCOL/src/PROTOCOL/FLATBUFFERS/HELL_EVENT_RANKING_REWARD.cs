/*
 * Holds one ranking group number with a list of ITEM tables as its reward, stored as a FlatBuffers
 * table. Reading starts at GetRootAsHELL_EVENT_RANKING_REWARD, and RewardItemLength bounds the
 * index passed to GetRewardItem. When writing, the ITEM tables and then the vector of their
 * offsets must be finished first, because the builder handles one object at a time. That vector
 * offset then goes to Create, or to AddRewardItem between Start and End.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 랭킹 보상 아이템 리스트를 가진 자료 csv to schema to fbs to binary
/// </summary>
public sealed class HELL_EVENT_RANKING_REWARD : Table {
    public static HELL_EVENT_RANKING_REWARD GetRootAsHELL_EVENT_RANKING_REWARD(ByteBuffer _bb) { return GetRootAsHELL_EVENT_RANKING_REWARD(_bb, new HELL_EVENT_RANKING_REWARD()); }
    public static HELL_EVENT_RANKING_REWARD GetRootAsHELL_EVENT_RANKING_REWARD(ByteBuffer _bb, HELL_EVENT_RANKING_REWARD obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public HELL_EVENT_RANKING_REWARD __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// RANKING_GROUP 미리 정의된 랭킹 그룹 목록에서 입력했던 값이 들어있다
    /// </summary>
    public short RankingGroup { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    /// <summary>
    /// 해당 랭킹에서 추출될 아이템 목록
    /// </summary>
    public PROTOCOL.FLATBUFFERS.ITEM GetRewardItem(int j) { return GetRewardItem(new PROTOCOL.FLATBUFFERS.ITEM(), j); }
    /// <summary>
    /// __vector gives the first element, and each element is a 4-byte relative offset that
    /// __indirect follows to its ITEM table. For j = 2 the offset is read 8 bytes in. j must stay
    /// below RewardItemLength.
    /// </summary>
    public PROTOCOL.FLATBUFFERS.ITEM GetRewardItem(PROTOCOL.FLATBUFFERS.ITEM obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int RewardItemLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

    public static Offset<HELL_EVENT_RANKING_REWARD> CreateHELL_EVENT_RANKING_REWARD(FlatBufferBuilder builder,
        short RankingGroup = 0,
        VectorOffset RewardItemOffset = default(VectorOffset)) {
        // The 4-byte vector offset is added before the 2-byte group, so the larger field comes
        // first.
        builder.StartObject(2);
        HELL_EVENT_RANKING_REWARD.AddRewardItem(builder, RewardItemOffset);
        HELL_EVENT_RANKING_REWARD.AddRankingGroup(builder, RankingGroup);
        return HELL_EVENT_RANKING_REWARD.EndHELL_EVENT_RANKING_REWARD(builder);
    }

    public static void StartHELL_EVENT_RANKING_REWARD(FlatBufferBuilder builder) { builder.StartObject(2); }
    public static void AddRankingGroup(FlatBufferBuilder builder, short RankingGroup) { builder.AddShort(0, RankingGroup, 0); }
    public static void AddRewardItem(FlatBufferBuilder builder, VectorOffset RewardItemOffset) { builder.AddOffset(1, RewardItemOffset.Value, 0); }
    /// <summary>
    /// Elements are pushed last to first because the builder fills its buffer from the end, so
    /// data[0] ends up at index 0.
    /// </summary>
    public static VectorOffset CreateRewardItemVector(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartRewardItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static Offset<HELL_EVENT_RANKING_REWARD> EndHELL_EVENT_RANKING_REWARD(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<HELL_EVENT_RANKING_REWARD>(o);
    }
};


}
