/*
 * Reads and writes one guild member's military-support entry as a FlatBuffers table with fifteen
 * slots: a 64-bit user ID, two byte vectors (Name and ProfileID), level, rank, daily counters, a
 * map position, a one-byte flag and several 64-bit times. Reading begins at
 * GetRootAsMILITARY_SUPPORT_ALL_GUILD_MEMBER or __init, which bind the accessor to a buffer
 * position; each getter then looks up its slot in the table's vtable and falls back to zero when
 * the slot is absent. Writing goes through a FlatBufferBuilder: the Name and ProfileID vectors are
 * built first, then either the single Create call runs, or Start, the Add calls and End run in
 * that order.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::FlatBuffers;

  public sealed class MILITARY_SUPPORT_ALL_GUILD_MEMBER : Table {
    public static MILITARY_SUPPORT_ALL_GUILD_MEMBER GetRootAsMILITARY_SUPPORT_ALL_GUILD_MEMBER(ByteBuffer _bb) { return GetRootAsMILITARY_SUPPORT_ALL_GUILD_MEMBER(_bb, new MILITARY_SUPPORT_ALL_GUILD_MEMBER()); }
    /// <summary>
    /// The table starts at the 32-bit offset stored at the buffer's current Position plus that
    /// Position; for example, Position 0 holding 12 places the table at byte 12. Passing obj in
    /// lets a caller reuse one accessor for many buffers.
    /// </summary>
    public static MILITARY_SUPPORT_ALL_GUILD_MEMBER GetRootAsMILITARY_SUPPORT_ALL_GUILD_MEMBER(ByteBuffer _bb, MILITARY_SUPPORT_ALL_GUILD_MEMBER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Every getter reads relative to bb_pos and bb, so this must run before any property is used.
    /// </summary>
    public MILITARY_SUPPORT_ALL_GUILD_MEMBER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// Vtable offsets follow 4 + 2 × slot, so slot 0 is read at 4 and slot 14 at 32. __offset gives
    /// 0 for a missing slot. Because the Add calls pass 0 as the default, a value of 0 may be left
    /// out when written and still reads back as 0.
    /// </summary>
    public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    /// <summary>
    /// Returns byte j of the Name vector, or 0 when the vector is absent; j is added to the vector
    /// start as is, so it should stay below NameLength.
    /// </summary>
    public byte GetName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int NameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
    /// <summary>
    /// Returns null when the Name slot is absent, which differs from a present but empty vector.
    /// </summary>
    public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
    public short ImageID { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public byte GetProfileID(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int ProfileIDLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
    public ArraySegment<byte>? GetProfileIDBytes() { return __vector_as_arraysegment(10); }
    public int Level { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// Rank is slot 5, and 4 + 2 × 5 = 14 is the vtable offset read here, matching the slot index
    /// that AddRank passes.
    /// </summary>
    public short Rank { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short TodayRequest { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short TodayMax { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short UserPosX { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short UserPosY { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    /// <summary>
    /// One raw byte, 0 when absent; any meaning given to nonzero values is left to the callers.
    /// </summary>
    public byte IsFieldWork { get { int o = __offset(24); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
    public long CompleteTime { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long SailingTime { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public int EmbassyLevel { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public long ResetTime { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

    public static Offset<MILITARY_SUPPORT_ALL_GUILD_MEMBER> CreateMILITARY_SUPPORT_ALL_GUILD_MEMBER(FlatBufferBuilder builder,
        long UserID = 0,
        VectorOffset NameOffset = default(VectorOffset),
        short ImageID = 0,
        VectorOffset ProfileIDOffset = default(VectorOffset),
        int Level = 0,
        short Rank = 0,
        short TodayRequest = 0,
        short TodayMax = 0,
        short UserPosX = 0,
        short UserPosY = 0,
        byte IsFieldWork = 0,
        long CompleteTime = 0,
        long SailingTime = 0,
        int EmbassyLevel = 0,
        long ResetTime = 0) {
      // Values are added largest first, meaning the 8-byte longs, then the 4-byte ints and vector
      // offsets, then the shorts and finally the byte, so the builder needs little alignment
      // padding. Which getter reads a value depends only on the slot index inside each Add method,
      // not on this order.
      builder.StartObject(15);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddResetTime(builder, ResetTime);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddSailingTime(builder, SailingTime);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddCompleteTime(builder, CompleteTime);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddUserID(builder, UserID);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddEmbassyLevel(builder, EmbassyLevel);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddLevel(builder, Level);
      // Both vector offsets must already be in the builder, since no vector can be written while
      // this table is open.
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddProfileID(builder, ProfileIDOffset);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddName(builder, NameOffset);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddUserPosY(builder, UserPosY);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddUserPosX(builder, UserPosX);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddTodayMax(builder, TodayMax);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddTodayRequest(builder, TodayRequest);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddRank(builder, Rank);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddImageID(builder, ImageID);
      MILITARY_SUPPORT_ALL_GUILD_MEMBER.AddIsFieldWork(builder, IsFieldWork);
      return MILITARY_SUPPORT_ALL_GUILD_MEMBER.EndMILITARY_SUPPORT_ALL_GUILD_MEMBER(builder);
    }

    /// <summary>
    /// Opens a 15-slot table. Close it with EndMILITARY_SUPPORT_ALL_GUILD_MEMBER before starting
    /// any other object or vector.
    /// </summary>
    public static void StartMILITARY_SUPPORT_ALL_GUILD_MEMBER(FlatBufferBuilder builder) { builder.StartObject(15); }
    public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
    public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(1, NameOffset.Value, 0); }
    /// <summary>
    /// The builder fills its buffer from the back, so bytes are pushed last first to keep their
    /// order; {1, 2, 3} is added as 3, 2, 1 and reads back as 1, 2, 3. An empty array still yields
    /// a present vector of length 0.
    /// </summary>
    public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    /// <summary>
    /// Callers using this add exactly numElems bytes themselves, last first, then call EndVector on
    /// the builder to get the offset for AddName.
    /// </summary>
    public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddImageID(FlatBufferBuilder builder, short ImageID) { builder.AddShort(2, ImageID, 0); }
    public static void AddProfileID(FlatBufferBuilder builder, VectorOffset ProfileIDOffset) { builder.AddOffset(3, ProfileIDOffset.Value, 0); }
    public static VectorOffset CreateProfileIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartProfileIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(4, Level, 0); }
    public static void AddRank(FlatBufferBuilder builder, short Rank) { builder.AddShort(5, Rank, 0); }
    public static void AddTodayRequest(FlatBufferBuilder builder, short TodayRequest) { builder.AddShort(6, TodayRequest, 0); }
    public static void AddTodayMax(FlatBufferBuilder builder, short TodayMax) { builder.AddShort(7, TodayMax, 0); }
    public static void AddUserPosX(FlatBufferBuilder builder, short UserPosX) { builder.AddShort(8, UserPosX, 0); }
    public static void AddUserPosY(FlatBufferBuilder builder, short UserPosY) { builder.AddShort(9, UserPosY, 0); }
    /// <summary>
    /// Slot 10, read back through vtable offset 24 by IsFieldWork.
    /// </summary>
    public static void AddIsFieldWork(FlatBufferBuilder builder, byte IsFieldWork) { builder.AddByte(10, IsFieldWork, 0); }
    public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(11, CompleteTime, 0); }
    public static void AddSailingTime(FlatBufferBuilder builder, long SailingTime) { builder.AddLong(12, SailingTime, 0); }
    public static void AddEmbassyLevel(FlatBufferBuilder builder, int EmbassyLevel) { builder.AddInt(13, EmbassyLevel, 0); }
    public static void AddResetTime(FlatBufferBuilder builder, long ResetTime) { builder.AddLong(14, ResetTime, 0); }
    public static Offset<MILITARY_SUPPORT_ALL_GUILD_MEMBER> EndMILITARY_SUPPORT_ALL_GUILD_MEMBER(FlatBufferBuilder builder) {
      // EndObject writes the vtable and returns the table's offset, which a parent table or the
      // builder's Finish uses to refer to this entry.
      int o = builder.EndObject();
      return new Offset<MILITARY_SUPPORT_ALL_GUILD_MEMBER>(o);
    }
  };


}
