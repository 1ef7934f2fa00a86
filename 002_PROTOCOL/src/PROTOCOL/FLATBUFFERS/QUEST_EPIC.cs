/*
 * Holds one epic quest row, with chapter, quest kind, target count and a one-byte reward, as a
 * four-field FlatBuffers table. Each getter finds its slot through the vtable and falls back to 0
 * when the field was not written. CreateQUEST_EPIC writes the row, or Start, the Add calls and End
 * on one builder do the same.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// CsvToBinary EPIC  csv to schema to fbs to binary
/// </summary>
public sealed class QUEST_EPIC : Table {
    public static QUEST_EPIC GetRootAsQUEST_EPIC(ByteBuffer _bb) { return GetRootAsQUEST_EPIC(_bb, new QUEST_EPIC()); }
    public static QUEST_EPIC GetRootAsQUEST_EPIC(ByteBuffer _bb, QUEST_EPIC obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Binds this object to the table at _i in _bb, so one instance can be reused for many rows
    /// without a new allocation.
    /// </summary>
    public QUEST_EPIC __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// 대분류: 챕터
    /// </summary>
    public int ChapterKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// 중분류: 종류
    /// </summary>
    public int QuestKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// 목표수
    /// </summary>
    public long QuestValue { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    /// <summary>
    /// 보상
    /// </summary>
    public byte QuestReward { get { int o = __offset(10); return o != 0 ? (byte)bb.Get(o + bb_pos) : (byte)0; } }

    public static Offset<QUEST_EPIC> CreateQUEST_EPIC(FlatBufferBuilder builder,
        int ChapterKind = 0,
        int QuestKind = 0,
        long QuestValue = 0,
        byte QuestReward = 0) {
        builder.StartObject(4);
        // The 8-byte QuestValue goes first, the ints next and the byte last, which keeps alignment
        // padding small. Readers find fields by slot number, not by this order.
        QUEST_EPIC.AddQuestValue(builder, QuestValue);
        QUEST_EPIC.AddQuestKind(builder, QuestKind);
        QUEST_EPIC.AddChapterKind(builder, ChapterKind);
        QUEST_EPIC.AddQuestReward(builder, QuestReward);
        return QUEST_EPIC.EndQUEST_EPIC(builder);
    }

    public static void StartQUEST_EPIC(FlatBufferBuilder builder) { builder.StartObject(4); }
    public static void AddChapterKind(FlatBufferBuilder builder, int ChapterKind) { builder.AddInt(0, ChapterKind, 0); }
    public static void AddQuestKind(FlatBufferBuilder builder, int QuestKind) { builder.AddInt(1, QuestKind, 0); }
    public static void AddQuestValue(FlatBufferBuilder builder, long QuestValue) { builder.AddLong(2, QuestValue, 0); }
    /// <summary>
    /// QuestReward holds 0 to 255, and a value of 0 equals the default, so it is not stored.
    /// </summary>
    public static void AddQuestReward(FlatBufferBuilder builder, byte QuestReward) { builder.AddByte(3, QuestReward, 0); }
    public static Offset<QUEST_EPIC> EndQUEST_EPIC(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<QUEST_EPIC>(o);
    }
};


}
