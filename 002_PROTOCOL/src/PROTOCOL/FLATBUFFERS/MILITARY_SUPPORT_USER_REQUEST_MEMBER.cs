/*
 * Reads and writes a military-support request entry for one user as a FlatBuffers table with
 * sixteen slots. The slots hold the same kinds of member data as the all-guild entry, plus
 * RequestAsset and LastReqTime. Because those two sit in slots 5 and 6, every later field is
 * shifted by one slot compared with the all-guild table. A buffer written by one of the two types
 * therefore cannot be read correctly by the other. Reading starts from
 * GetRootAsMILITARY_SUPPORT_USER_REQUEST_MEMBER or __init. Writing builds the two byte vectors
 * first, then either calls Create once or calls Start, the Add methods and End in sequence.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::FlatBuffers;

  public sealed class MILITARY_SUPPORT_USER_REQUEST_MEMBER : Table {
    public static MILITARY_SUPPORT_USER_REQUEST_MEMBER GetRootAsMILITARY_SUPPORT_USER_REQUEST_MEMBER(ByteBuffer _bb) { return GetRootAsMILITARY_SUPPORT_USER_REQUEST_MEMBER(_bb, new MILITARY_SUPPORT_USER_REQUEST_MEMBER()); }
    /// <summary>
    /// The root offset is the 32-bit value at the buffer's Position plus that Position; a Position
    /// of 8 holding 20 puts the table at byte 28.
    /// </summary>
    public static MILITARY_SUPPORT_USER_REQUEST_MEMBER GetRootAsMILITARY_SUPPORT_USER_REQUEST_MEMBER(ByteBuffer _bb, MILITARY_SUPPORT_USER_REQUEST_MEMBER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Binds this accessor to a table position; all getters depend on it having run.
    /// </summary>
    public MILITARY_SUPPORT_USER_REQUEST_MEMBER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// Each getter asks __offset for its vtable entry at 4 + 2 × slot and returns 0 when the slot
    /// is missing, so an absent field and a stored 0 look the same.
    /// </summary>
    public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    /// <summary>
    /// Byte j of Name, or 0 when Name is absent; j is not checked against NameLength here.
    /// </summary>
    public byte GetName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int NameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
    /// <summary>
    /// Null means the Name slot is absent; a present empty vector gives a zero-length segment
    /// instead.
    /// </summary>
    public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
    public short ImageID { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public byte GetProfileID(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int ProfileIDLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
    public ArraySegment<byte>? GetProfileIDBytes() { return __vector_as_arraysegment(10); }
    public int Level { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// RequestAsset is slot 5, read at offset 14; in the all-guild table that same offset holds
    /// Rank.
    /// </summary>
    public short RequestAsset { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    /// <summary>
    /// LastReqTime is slot 6, so TodayRequest and every field after it move to one slot higher, and
    /// ResetTime ends up at 4 + 2 × 15 = 34.
    /// </summary>
    public long LastReqTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public short TodayRequest { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short TodayMax { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short UserPosX { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    public short UserPosY { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
    /// <summary>
    /// One byte, 0 when absent.
    /// </summary>
    public byte IsFieldWork { get { int o = __offset(26); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
    public long CompleteTime { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long SailingTime { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public int EmbassyLevel { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public long ResetTime { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

    public static Offset<MILITARY_SUPPORT_USER_REQUEST_MEMBER> CreateMILITARY_SUPPORT_USER_REQUEST_MEMBER(FlatBufferBuilder builder,
        long UserID = 0,
        VectorOffset NameOffset = default(VectorOffset),
        short ImageID = 0,
        VectorOffset ProfileIDOffset = default(VectorOffset),
        int Level = 0,
        short RequestAsset = 0,
        long LastReqTime = 0,
        short TodayRequest = 0,
        short TodayMax = 0,
        short UserPosX = 0,
        short UserPosY = 0,
        byte IsFieldWork = 0,
        long CompleteTime = 0,
        long SailingTime = 0,
        int EmbassyLevel = 0,
        long ResetTime = 0) {
      // The sixteen values are written from widest to narrowest: five longs, two ints, two vector
      // offsets, six shorts and one byte. This keeps alignment padding small. The slot index
      // passed by each Add method alone decides where a getter finds the value.
      builder.StartObject(16);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddResetTime(builder, ResetTime);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddSailingTime(builder, SailingTime);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddCompleteTime(builder, CompleteTime);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddLastReqTime(builder, LastReqTime);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddUserID(builder, UserID);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddEmbassyLevel(builder, EmbassyLevel);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddLevel(builder, Level);
      // These offsets must come from vectors finished before this StartObject, because the builder
      // cannot write a vector inside an open table.
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddProfileID(builder, ProfileIDOffset);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddName(builder, NameOffset);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddUserPosY(builder, UserPosY);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddUserPosX(builder, UserPosX);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddTodayMax(builder, TodayMax);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddTodayRequest(builder, TodayRequest);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddRequestAsset(builder, RequestAsset);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddImageID(builder, ImageID);
      MILITARY_SUPPORT_USER_REQUEST_MEMBER.AddIsFieldWork(builder, IsFieldWork);
      return MILITARY_SUPPORT_USER_REQUEST_MEMBER.EndMILITARY_SUPPORT_USER_REQUEST_MEMBER(builder);
    }

    /// <summary>
    /// Opens a 16-slot table; it must be closed with End before any other object or vector is
    /// started on this builder.
    /// </summary>
    public static void StartMILITARY_SUPPORT_USER_REQUEST_MEMBER(FlatBufferBuilder builder) { builder.StartObject(16); }
    public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
    public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(1, NameOffset.Value, 0); }
    /// <summary>
    /// Bytes are pushed from the last index down because the builder writes toward the front of its
    /// buffer. Data {7, 8} is added as 8, then 7, and reads back as 7, 8.
    /// </summary>
    public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    /// <summary>
    /// The caller then adds numElems bytes in reverse order and ends the vector on the builder.
    /// </summary>
    public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddImageID(FlatBufferBuilder builder, short ImageID) { builder.AddShort(2, ImageID, 0); }
    public static void AddProfileID(FlatBufferBuilder builder, VectorOffset ProfileIDOffset) { builder.AddOffset(3, ProfileIDOffset.Value, 0); }
    public static VectorOffset CreateProfileIDVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartProfileIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(4, Level, 0); }
    public static void AddRequestAsset(FlatBufferBuilder builder, short RequestAsset) { builder.AddShort(5, RequestAsset, 0); }
    /// <summary>
    /// Slot 6, read back at vtable offset 16 by LastReqTime.
    /// </summary>
    public static void AddLastReqTime(FlatBufferBuilder builder, long LastReqTime) { builder.AddLong(6, LastReqTime, 0); }
    public static void AddTodayRequest(FlatBufferBuilder builder, short TodayRequest) { builder.AddShort(7, TodayRequest, 0); }
    public static void AddTodayMax(FlatBufferBuilder builder, short TodayMax) { builder.AddShort(8, TodayMax, 0); }
    public static void AddUserPosX(FlatBufferBuilder builder, short UserPosX) { builder.AddShort(9, UserPosX, 0); }
    public static void AddUserPosY(FlatBufferBuilder builder, short UserPosY) { builder.AddShort(10, UserPosY, 0); }
    public static void AddIsFieldWork(FlatBufferBuilder builder, byte IsFieldWork) { builder.AddByte(11, IsFieldWork, 0); }
    public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(12, CompleteTime, 0); }
    public static void AddSailingTime(FlatBufferBuilder builder, long SailingTime) { builder.AddLong(13, SailingTime, 0); }
    public static void AddEmbassyLevel(FlatBufferBuilder builder, int EmbassyLevel) { builder.AddInt(14, EmbassyLevel, 0); }
    /// <summary>
    /// Slot 15 is the last of the sixteen declared in StartObject(16); a higher slot would fall
    /// outside the vtable.
    /// </summary>
    public static void AddResetTime(FlatBufferBuilder builder, long ResetTime) { builder.AddLong(15, ResetTime, 0); }
    public static Offset<MILITARY_SUPPORT_USER_REQUEST_MEMBER> EndMILITARY_SUPPORT_USER_REQUEST_MEMBER(FlatBufferBuilder builder) {
      // EndObject writes the vtable and gives the offset that a parent table or Finish uses to
      // point at this entry.
      int o = builder.EndObject();
      return new Offset<MILITARY_SUPPORT_USER_REQUEST_MEMBER>(o);
    }
  };


}
