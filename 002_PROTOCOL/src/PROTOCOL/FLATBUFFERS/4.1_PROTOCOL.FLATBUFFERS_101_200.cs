/*
 * Reads and writes FlatBuffers tables for daily-event request and acknowledgement messages, each
 * class pairing zero-copy readers over a ByteBuffer with static builder helpers. A reader is bound
 * to a buffer by GetRootAs or by a parent's accessor, which stores the buffer and table position
 * in the inherited bb and bb_pos; each property then looks its field up through the table's vtable
 * and falls back to a default when the field is absent. Writing follows a fixed order: build
 * nested tables and vectors first, then Start, Add each field, End, and finally Finish to record
 * the root offset. The Create helpers bundle the Start/Add/End steps into one call.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::FlatBuffers;

    /// <summary>
    /// Table with a single 64-bit field in slot 0; the smallest message here and a template for the
    /// pattern the others repeat.
    /// </summary>
    public sealed class GS_DAILY_EVENT_DATA_GET_REQ : Table {
        /// <summary>
        /// Allocates a fresh wrapper per call; use the two-argument overload to reuse one instance
        /// when decoding many messages.
        /// </summary>
        public static GS_DAILY_EVENT_DATA_GET_REQ GetRootAsGS_DAILY_EVENT_DATA_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_DAILY_EVENT_DATA_GET_REQ(_bb, new GS_DAILY_EVENT_DATA_GET_REQ()); }
        /// <summary>
        /// The root offset is relative to the buffer's current Position: with Position 0 and a
        /// stored int of 12, the table starts at byte 12. Position itself is not moved.
        /// </summary>
        public static GS_DAILY_EVENT_DATA_GET_REQ GetRootAsGS_DAILY_EVENT_DATA_GET_REQ(ByteBuffer _bb, GS_DAILY_EVENT_DATA_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        /// <summary>
        /// Only records where the table lives; nothing is validated, so a wrong offset shows up
        /// later as bad reads.
        /// </summary>
        public GS_DAILY_EVENT_DATA_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// Vtable slot n is at offset 4 + 2n, so 4 is slot 0. __offset returns 0 when the writer
        /// left the field out, and the property then yields 0, which is indistinguishable from an
        /// explicit 0.
        /// </summary>
        public long ShowUI { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

        public static Offset<GS_DAILY_EVENT_DATA_GET_REQ> CreateGS_DAILY_EVENT_DATA_GET_REQ(FlatBufferBuilder builder,
            long ShowUI = 0) {
            // Reserves one vtable slot; any nested table or vector must be finished before this
            // call, because the builder cannot construct two objects at once.
            builder.StartObject(1);
            GS_DAILY_EVENT_DATA_GET_REQ.AddShowUI(builder, ShowUI);
            return GS_DAILY_EVENT_DATA_GET_REQ.EndGS_DAILY_EVENT_DATA_GET_REQ(builder);
        }

        public static void StartGS_DAILY_EVENT_DATA_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
        public static void AddShowUI(FlatBufferBuilder builder, long ShowUI) { builder.AddLong(0, (long)ShowUI, (long)0); }
        public static Offset<GS_DAILY_EVENT_DATA_GET_REQ> EndGS_DAILY_EVENT_DATA_GET_REQ(FlatBufferBuilder builder) {
            // EndObject writes the vtable, possibly sharing an identical earlier one, and returns
            // the table's offset measured from the end of the buffer.
            int o = builder.EndObject();
            return new Offset<GS_DAILY_EVENT_DATA_GET_REQ>(o);
        }

        /// <summary>
        /// Writes the root uoffset in front of the data so GetRootAs can later find the table from
        /// the buffer's start position.
        /// </summary>
        public static void FinishGS_DAILY_EVENT_DATA_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_DAILY_EVENT_DATA_GET_REQ> offset) { builder.Finish(offset.Value); }
    };

    // 일일이벤트 
    // 일일 이벤트 포인트 수령.
    public sealed class GS_DAILY_EVENT_POINT_REWARD_SET_ACK : Table {
        /// <summary>
        /// Five-field acknowledgement: four scalars in slots 0–3 and a vector of ITEM tables in
        /// slot 4.
        /// </summary>
        public static GS_DAILY_EVENT_POINT_REWARD_SET_ACK GetRootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK(_bb, new GS_DAILY_EVENT_POINT_REWARD_SET_ACK()); }
        public static GS_DAILY_EVENT_POINT_REWARD_SET_ACK GetRootAsGS_DAILY_EVENT_POINT_REWARD_SET_ACK(ByteBuffer _bb, GS_DAILY_EVENT_POINT_REWARD_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_DAILY_EVENT_POINT_REWARD_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        /// <summary>
        /// Slot 1 holds a signed byte; GetSbyte keeps negative values, unlike the unsigned bb.Get
        /// used elsewhere.
        /// </summary>
        public sbyte EventType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
        public int RewardStep { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public int DailyPointClient { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public ITEM GetItemAdd(int j) { return GetItemAdd(new ITEM(), j); }
        /// <summary>
        /// __vector skips the 4-byte length prefix, each element is a 4-byte uoffset at j * 4, and
        /// __indirect follows it to the ITEM table. Callers keep j below ItemAddLength; null is
        /// returned only when the whole vector is absent.
        /// </summary>
        public ITEM GetItemAdd(ITEM obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
        /// <summary>
        /// Returns 0 when the vector is absent, so a loop from 0 to this length runs no iterations
        /// for a message without items.
        /// </summary>
        public int ItemAddLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }

        public static Offset<GS_DAILY_EVENT_POINT_REWARD_SET_ACK> CreateGS_DAILY_EVENT_POINT_REWARD_SET_ACK(FlatBufferBuilder builder,
            int Result = 0,
            sbyte EventType = 0,
            int RewardStep = 0,
            int DailyPointClient = 0,
            VectorOffset Item_AddOffset = default(VectorOffset)) {
            // Fields are added largest first (offset and ints before the sbyte) to reduce
            // alignment padding. The order of Add calls does not affect which slot a value lands
            // in.
            builder.StartObject(5);
            GS_DAILY_EVENT_POINT_REWARD_SET_ACK.AddItemAdd(builder, Item_AddOffset);
            GS_DAILY_EVENT_POINT_REWARD_SET_ACK.AddDailyPointClient(builder, DailyPointClient);
            GS_DAILY_EVENT_POINT_REWARD_SET_ACK.AddRewardStep(builder, RewardStep);
            GS_DAILY_EVENT_POINT_REWARD_SET_ACK.AddResult(builder, Result);
            GS_DAILY_EVENT_POINT_REWARD_SET_ACK.AddEventType(builder, EventType);
            return GS_DAILY_EVENT_POINT_REWARD_SET_ACK.EndGS_DAILY_EVENT_POINT_REWARD_SET_ACK(builder);
        }

        public static void StartGS_DAILY_EVENT_POINT_REWARD_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
        public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, (int)Result, (int)0); }
        public static void AddEventType(FlatBufferBuilder builder, sbyte EventType) { builder.AddSbyte(1, (sbyte)EventType, (sbyte)0); }
        public static void AddRewardStep(FlatBufferBuilder builder, int RewardStep) { builder.AddInt(2, (int)RewardStep, (int)0); }
        public static void AddDailyPointClient(FlatBufferBuilder builder, int DailyPointClient) { builder.AddInt(3, (int)DailyPointClient, (int)0); }
        /// <summary>
        /// Slot 4 stores a reference; a Value of 0 is treated as "not set" and nothing is written.
        /// </summary>
        public static void AddItemAdd(FlatBufferBuilder builder, VectorOffset ItemAddOffset) { builder.AddOffset(4, ItemAddOffset.Value, 0); }
        /// <summary>
        /// Element size 4 with alignment 4. The loop runs backwards because the builder prepends:
        /// for data {A, B, C} it pushes C, B, A, so index 0 reads back as A.
        /// </summary>
        public static VectorOffset CreateItemAddVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
        /// <summary>
        /// Manual alternative: after this, the caller adds numElems offsets in reverse order and
        /// calls builder.EndVector() to get the VectorOffset.
        /// </summary>
        public static void StartItemAddVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
        public static Offset<GS_DAILY_EVENT_POINT_REWARD_SET_ACK> EndGS_DAILY_EVENT_POINT_REWARD_SET_ACK(FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new Offset<GS_DAILY_EVENT_POINT_REWARD_SET_ACK>(o);
        }
        public static void FinishGS_DAILY_EVENT_POINT_REWARD_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_DAILY_EVENT_POINT_REWARD_SET_ACK> offset) { builder.Finish(offset.Value); }
    };

    /// <summary>
    /// Three-field request; its slot numbers are independent of the acknowledgement above, so
    /// EventType is slot 0 here but slot 1 there.
    /// </summary>
    public sealed class GS_DAILY_EVENT_POINT_REWARD_SET_REQ : Table {
        public static GS_DAILY_EVENT_POINT_REWARD_SET_REQ GetRootAsGS_DAILY_EVENT_POINT_REWARD_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_DAILY_EVENT_POINT_REWARD_SET_REQ(_bb, new GS_DAILY_EVENT_POINT_REWARD_SET_REQ()); }
        public static GS_DAILY_EVENT_POINT_REWARD_SET_REQ GetRootAsGS_DAILY_EVENT_POINT_REWARD_SET_REQ(ByteBuffer _bb, GS_DAILY_EVENT_POINT_REWARD_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_DAILY_EVENT_POINT_REWARD_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        public sbyte EventType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
        public int RewardStep { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public int DailyPointClient { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

        public static Offset<GS_DAILY_EVENT_POINT_REWARD_SET_REQ> CreateGS_DAILY_EVENT_POINT_REWARD_SET_REQ(FlatBufferBuilder builder,
            sbyte EventType = 0,
            int RewardStep = 0,
            int DailyPointClient = 0) {
            builder.StartObject(3);
            GS_DAILY_EVENT_POINT_REWARD_SET_REQ.AddDailyPointClient(builder, DailyPointClient);
            GS_DAILY_EVENT_POINT_REWARD_SET_REQ.AddRewardStep(builder, RewardStep);
            GS_DAILY_EVENT_POINT_REWARD_SET_REQ.AddEventType(builder, EventType);
            return GS_DAILY_EVENT_POINT_REWARD_SET_REQ.EndGS_DAILY_EVENT_POINT_REWARD_SET_REQ(builder);
        }

        public static void StartGS_DAILY_EVENT_POINT_REWARD_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
        public static void AddEventType(FlatBufferBuilder builder, sbyte EventType) { builder.AddSbyte(0, (sbyte)EventType, (sbyte)0); }
        public static void AddRewardStep(FlatBufferBuilder builder, int RewardStep) { builder.AddInt(1, (int)RewardStep, (int)0); }
        public static void AddDailyPointClient(FlatBufferBuilder builder, int DailyPointClient) { builder.AddInt(2, (int)DailyPointClient, (int)0); }
        public static Offset<GS_DAILY_EVENT_POINT_REWARD_SET_REQ> EndGS_DAILY_EVENT_POINT_REWARD_SET_REQ(FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new Offset<GS_DAILY_EVENT_POINT_REWARD_SET_REQ>(o);
        }
        public static void FinishGS_DAILY_EVENT_POINT_REWARD_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_DAILY_EVENT_POINT_REWARD_SET_REQ> offset) { builder.Finish(offset.Value); }
    };

    /// <summary>
    /// Seven-field acknowledgement holding two vectors of tables (slots 3 and 4) alongside int and
    /// byte scalars.
    /// </summary>
    public sealed class GS_DAILY_EVENT_RANKINFO_GET_ACK : Table {
        public static GS_DAILY_EVENT_RANKINFO_GET_ACK GetRootAsGS_DAILY_EVENT_RANKINFO_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_DAILY_EVENT_RANKINFO_GET_ACK(_bb, new GS_DAILY_EVENT_RANKINFO_GET_ACK()); }
        public static GS_DAILY_EVENT_RANKINFO_GET_ACK GetRootAsGS_DAILY_EVENT_RANKINFO_GET_ACK(ByteBuffer _bb, GS_DAILY_EVENT_RANKINFO_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_DAILY_EVENT_RANKINFO_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        /// <summary>
        /// Read as an unsigned byte, so values range 0–255.
        /// </summary>
        public byte EventRankCategory { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
        public int UserRank { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public RANKERINFO GetEventRankerInfos(int j) { return GetEventRankerInfos(new RANKERINFO(), j); }
        public RANKERINFO GetEventRankerInfos(RANKERINFO obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
        public int EventRankerInfosLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
        public PREV_RANK_INFOS GetPrevRankInfos(int j) { return GetPrevRankInfos(new PREV_RANK_INFOS(), j); }
        /// <summary>
        /// Slot 4 (offset 12) holds PREV_RANK_INFOS tables; an absent vector gives null here and 0
        /// from PrevRankInfosLength.
        /// </summary>
        public PREV_RANK_INFOS GetPrevRankInfos(PREV_RANK_INFOS obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
        public int PrevRankInfosLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }

        /// <summary>
        /// Despite the name this is a property, not a method: it reads the byte in slot 5 and
        /// yields 0 when absent.
        /// </summary>
        public byte GetPrevRank { get { int o = __offset(14); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
        public byte ShowUI { get { int o = __offset(16); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

        public static Offset<GS_DAILY_EVENT_RANKINFO_GET_ACK> CreateGS_DAILY_EVENT_RANKINFO_GET_ACK(FlatBufferBuilder builder,
            int Result = 0,
            byte EventRankCategory = 0,
            int UserRank = 0,
            VectorOffset EventRankerInfosOffset = default(VectorOffset),
            VectorOffset PrevRankInfosOffset = default(VectorOffset),
            byte GetPrevRank = 0,
            byte ShowUI = 0) {
            builder.StartObject(7);
            GS_DAILY_EVENT_RANKINFO_GET_ACK.AddPrevRankInfos(builder, PrevRankInfosOffset);
            GS_DAILY_EVENT_RANKINFO_GET_ACK.AddEventRankerInfos(builder, EventRankerInfosOffset);
            GS_DAILY_EVENT_RANKINFO_GET_ACK.AddUserRank(builder, UserRank);
            GS_DAILY_EVENT_RANKINFO_GET_ACK.AddResult(builder, Result);
            GS_DAILY_EVENT_RANKINFO_GET_ACK.AddShowUI(builder, ShowUI);
            GS_DAILY_EVENT_RANKINFO_GET_ACK.AddGetPrevRank(builder, GetPrevRank);
            GS_DAILY_EVENT_RANKINFO_GET_ACK.AddEventRankCategory(builder, EventRankCategory);
            return GS_DAILY_EVENT_RANKINFO_GET_ACK.EndGS_DAILY_EVENT_RANKINFO_GET_ACK(builder);
        }

        public static void StartGS_DAILY_EVENT_RANKINFO_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
        public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, (int)Result, (int)0); }
        public static void AddEventRankCategory(FlatBufferBuilder builder, byte EventRankCategory) { builder.AddByte(1, (byte)EventRankCategory, (byte)0); }
        public static void AddUserRank(FlatBufferBuilder builder, int UserRank) { builder.AddInt(2, (int)UserRank, (int)0); }
        public static void AddEventRankerInfos(FlatBufferBuilder builder, VectorOffset EventRankerInfosOffset) { builder.AddOffset(3, EventRankerInfosOffset.Value, 0); }
        public static VectorOffset CreateEventRankerInfosVector(FlatBufferBuilder builder, Offset<RANKERINFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
        public static void StartEventRankerInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
        public static void AddPrevRankInfos(FlatBufferBuilder builder, VectorOffset PrevRankInfosOffset) { builder.AddOffset(4, PrevRankInfosOffset.Value, 0); }
        /// <summary>
        /// Each PREV_RANK_INFOS offset must refer to a table already ended in this same builder.
        /// </summary>
        public static VectorOffset CreatePrevRankInfosVector(FlatBufferBuilder builder, Offset<PREV_RANK_INFOS>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
        public static void StartPrevRankInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }

        public static void AddGetPrevRank(FlatBufferBuilder builder, byte GetPrevRank) { builder.AddByte(5, (byte)GetPrevRank, (byte)0); }
        /// <summary>
        /// Slot 6 is the last of the seven reserved by StartObject(7); a higher slot index would
        /// fall outside the vtable.
        /// </summary>
        public static void AddShowUI(FlatBufferBuilder builder, byte ShowUI) { builder.AddByte(6, (byte)ShowUI, (byte)0); }


        public static Offset<GS_DAILY_EVENT_RANKINFO_GET_ACK> EndGS_DAILY_EVENT_RANKINFO_GET_ACK(FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new Offset<GS_DAILY_EVENT_RANKINFO_GET_ACK>(o);
        }
        public static void FinishGS_DAILY_EVENT_RANKINFO_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_DAILY_EVENT_RANKINFO_GET_ACK> offset) { builder.Finish(offset.Value); }
    };

    /// <summary>
    /// Two-byte request; both fields use unsigned bytes with default 0.
    /// </summary>
    public sealed class GS_DAILY_EVENT_RANKINFO_GET_REQ : Table {
        public static GS_DAILY_EVENT_RANKINFO_GET_REQ GetRootAsGS_DAILY_EVENT_RANKINFO_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_DAILY_EVENT_RANKINFO_GET_REQ(_bb, new GS_DAILY_EVENT_RANKINFO_GET_REQ()); }
        public static GS_DAILY_EVENT_RANKINFO_GET_REQ GetRootAsGS_DAILY_EVENT_RANKINFO_GET_REQ(ByteBuffer _bb, GS_DAILY_EVENT_RANKINFO_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_DAILY_EVENT_RANKINFO_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        public byte EventRankCategory { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
        public byte ShowUI { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

        public static Offset<GS_DAILY_EVENT_RANKINFO_GET_REQ> CreateGS_DAILY_EVENT_RANKINFO_GET_REQ(FlatBufferBuilder builder,
            byte EventRankCategory = 0,
            byte ShowUI = 0) {
            builder.StartObject(2);
            // Both fields are one byte, so the Add order here has no padding effect.
            GS_DAILY_EVENT_RANKINFO_GET_REQ.AddShowUI(builder, ShowUI);
            GS_DAILY_EVENT_RANKINFO_GET_REQ.AddEventRankCategory(builder, EventRankCategory);
            return GS_DAILY_EVENT_RANKINFO_GET_REQ.EndGS_DAILY_EVENT_RANKINFO_GET_REQ(builder);
        }

        public static void StartGS_DAILY_EVENT_RANKINFO_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
        public static void AddEventRankCategory(FlatBufferBuilder builder, byte EventRankCategory) { builder.AddByte(0, (byte)EventRankCategory, (byte)0); }
        public static void AddShowUI(FlatBufferBuilder builder, byte ShowUI) { builder.AddByte(1, (byte)ShowUI, (byte)0); }
        public static Offset<GS_DAILY_EVENT_RANKINFO_GET_REQ> EndGS_DAILY_EVENT_RANKINFO_GET_REQ(FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new Offset<GS_DAILY_EVENT_RANKINFO_GET_REQ>(o);
        }
        public static void FinishGS_DAILY_EVENT_RANKINFO_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_DAILY_EVENT_RANKINFO_GET_REQ> offset) { builder.Finish(offset.Value); }
    };

    /// <summary>
    /// Five-field acknowledgement whose slot 4 is a single nested DAILY_EVENT_STEP_INFO table
    /// rather than a vector.
    /// </summary>
    public sealed class GS_DAILY_EVENT_USER_POINT_UPDATE_ACK : Table {
        public static GS_DAILY_EVENT_USER_POINT_UPDATE_ACK GetRootAsGS_DAILY_EVENT_USER_POINT_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_DAILY_EVENT_USER_POINT_UPDATE_ACK(_bb, new GS_DAILY_EVENT_USER_POINT_UPDATE_ACK()); }
        public static GS_DAILY_EVENT_USER_POINT_UPDATE_ACK GetRootAsGS_DAILY_EVENT_USER_POINT_UPDATE_ACK(ByteBuffer _bb, GS_DAILY_EVENT_USER_POINT_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GS_DAILY_EVENT_USER_POINT_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// 64-bit value in slot 0 at offset 4; the other scalars follow at offsets 6, 8 and 10.
        /// </summary>
        public long EventID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
        public int EventKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public int EventSubKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public int TotalRanking { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        /// <summary>
        /// Allocates a new wrapper on every access and returns null when the field is absent; check
        /// once and keep the result.
        /// </summary>
        public DAILY_EVENT_STEP_INFO StepInfo { get { return GetStepInfo(new DAILY_EVENT_STEP_INFO()); } }
        /// <summary>
        /// The field stores a uoffset, so __indirect on the field's absolute position jumps to the
        /// child table; no length prefix is involved, unlike vectors.
        /// </summary>
        public DAILY_EVENT_STEP_INFO GetStepInfo(DAILY_EVENT_STEP_INFO obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

        public static Offset<GS_DAILY_EVENT_USER_POINT_UPDATE_ACK> CreateGS_DAILY_EVENT_USER_POINT_UPDATE_ACK(FlatBufferBuilder builder,
            long EventID = 0,
            int EventKind = 0,
            int EventSubKind = 0,
            int TotalRanking = 0,
            Offset<DAILY_EVENT_STEP_INFO> StepInfoOffset = default(Offset<DAILY_EVENT_STEP_INFO>)) {
            builder.StartObject(5);
            // The 8-byte long is added first, then the 4-byte reference and ints, keeping padding
            // small.
            GS_DAILY_EVENT_USER_POINT_UPDATE_ACK.AddEventID(builder, EventID);
            GS_DAILY_EVENT_USER_POINT_UPDATE_ACK.AddStepInfo(builder, StepInfoOffset);
            GS_DAILY_EVENT_USER_POINT_UPDATE_ACK.AddTotalRanking(builder, TotalRanking);
            GS_DAILY_EVENT_USER_POINT_UPDATE_ACK.AddEventSubKind(builder, EventSubKind);
            GS_DAILY_EVENT_USER_POINT_UPDATE_ACK.AddEventKind(builder, EventKind);
            return GS_DAILY_EVENT_USER_POINT_UPDATE_ACK.EndGS_DAILY_EVENT_USER_POINT_UPDATE_ACK(builder);
        }

        public static void StartGS_DAILY_EVENT_USER_POINT_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
        public static void AddEventID(FlatBufferBuilder builder, long EventID) { builder.AddLong(0, (long)EventID, (long)0); }
        public static void AddEventKind(FlatBufferBuilder builder, int EventKind) { builder.AddInt(1, (int)EventKind, (int)0); }
        public static void AddEventSubKind(FlatBufferBuilder builder, int EventSubKind) { builder.AddInt(2, (int)EventSubKind, (int)0); }
        public static void AddTotalRanking(FlatBufferBuilder builder, int TotalRanking) { builder.AddInt(3, (int)TotalRanking, (int)0); }
        /// <summary>
        /// Slot 4 reference; passing an offset from another builder would point into the wrong
        /// buffer.
        /// </summary>
        public static void AddStepInfo(FlatBufferBuilder builder, Offset<DAILY_EVENT_STEP_INFO> StepInfoOffset) { builder.AddOffset(4, StepInfoOffset.Value, 0); }
        public static Offset<GS_DAILY_EVENT_USER_POINT_UPDATE_ACK> EndGS_DAILY_EVENT_USER_POINT_UPDATE_ACK(FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new Offset<GS_DAILY_EVENT_USER_POINT_UPDATE_ACK>(o);
        }
        /// <summary>
        /// Call once per builder, after End, with the offset End returned; the finished bytes are
        /// then read starting at the builder's data buffer position.
        /// </summary>
        public static void FinishGS_DAILY_EVENT_USER_POINT_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_DAILY_EVENT_USER_POINT_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
    };
}
