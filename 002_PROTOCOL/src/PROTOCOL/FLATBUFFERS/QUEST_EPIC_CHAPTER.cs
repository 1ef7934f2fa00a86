/*
 * Holds one epic chapter row, a chapter number and a one-byte reward, as a two-field FlatBuffers
 * table. It is read through the vtable and written with CreateQUEST_EPIC_CHAPTER, or with Start,
 * Add and End in that order on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// CsvToBinary EPIC_CHAPTER  csv to schema to fbs to binary
/// </summary>
public sealed class QUEST_EPIC_CHAPTER : Table {
    public static QUEST_EPIC_CHAPTER GetRootAsQUEST_EPIC_CHAPTER(ByteBuffer _bb) { return GetRootAsQUEST_EPIC_CHAPTER(_bb, new QUEST_EPIC_CHAPTER()); }
    public static QUEST_EPIC_CHAPTER GetRootAsQUEST_EPIC_CHAPTER(ByteBuffer _bb, QUEST_EPIC_CHAPTER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public QUEST_EPIC_CHAPTER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// 대분류: 챕터
    /// </summary>
    public int ChapterKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// 보상: 골드
    /// </summary>
    public byte ChapterReward { get { int o = __offset(6); return o != 0 ? (byte)bb.Get(o + bb_pos) : (byte)0; } }

    public static Offset<QUEST_EPIC_CHAPTER> CreateQUEST_EPIC_CHAPTER(FlatBufferBuilder builder,
        int ChapterKind = 0,
        byte ChapterReward = 0) {
        // The int goes in before the byte so the larger field comes first. A 0 in either one is
        // left out and read back as 0.
        builder.StartObject(2);
        QUEST_EPIC_CHAPTER.AddChapterKind(builder, ChapterKind);
        QUEST_EPIC_CHAPTER.AddChapterReward(builder, ChapterReward);
        return QUEST_EPIC_CHAPTER.EndQUEST_EPIC_CHAPTER(builder);
    }

    public static void StartQUEST_EPIC_CHAPTER(FlatBufferBuilder builder) { builder.StartObject(2); }
    public static void AddChapterKind(FlatBufferBuilder builder, int ChapterKind) { builder.AddInt(0, ChapterKind, 0); }
    /// <summary>
    /// Slot 1 matches the reader's __offset(6), since vtable entries sit at 4 plus 2 times the
    /// slot.
    /// </summary>
    public static void AddChapterReward(FlatBufferBuilder builder, byte ChapterReward) { builder.AddByte(1, ChapterReward, 0); }
    public static Offset<QUEST_EPIC_CHAPTER> EndQUEST_EPIC_CHAPTER(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<QUEST_EPIC_CHAPTER>(o);
    }
};


}
