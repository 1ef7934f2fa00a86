// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes one guild-detail reply as a FlatBuffers table of 24 fields: longs, ints,
/// shorts, seven byte or int vectors and one nested GUILDFLAG table. On the read side,
/// GetRootAsGS_GUILD_DETAILINFO_ACK points an instance at the root table, and each property finds
/// its field through the vtable, giving 0, length 0 or null when the field was not written. On the
/// write side, the vectors and GUILDFLAG table are built first. CreateGS_GUILD_DETAILINFO_ACK, or
/// Start, Add and End, then builds the table, and FinishGS_GUILD_DETAILINFO_ACKBuffer makes it the
/// root. An instance holds only a buffer reference and a position.
/// </summary>
public sealed class GS_GUILD_DETAILINFO_ACK : Table {
  /// <summary>
  /// Allocates a new reader on every call; the overload below lets a caller reuse one instance
  /// across many buffers instead.
  /// </summary>
  public static GS_GUILD_DETAILINFO_ACK GetRootAsGS_GUILD_DETAILINFO_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_DETAILINFO_ACK(_bb, new GS_GUILD_DETAILINFO_ACK()); }
  /// <summary>
  /// The int at the buffer's current Position is the root offset relative to that Position, so
  /// adding the two gives the table's absolute start; for example, Position 0 holding 12 puts the
  /// table at 12. The buffer must already have been finished so that this int exists.
  /// </summary>
  public static GS_GUILD_DETAILINFO_ACK GetRootAsGS_GUILD_DETAILINFO_ACK(ByteBuffer _bb, GS_GUILD_DETAILINFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Rebinds this instance to the table at absolute offset _i; every accessor adds its field offset
  /// to bb_pos, so a wrong _i shifts every read.
  /// </summary>
  public GS_GUILD_DETAILINFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The argument to __offset is the vtable slot, 4 + 2 × field id, so BattlePower (id 0) is at 4
  /// and Rank (id 23) at 50. It returns 0 when the field is absent, and this getter then returns
  /// the default 0.
  /// </summary>
  public long BattlePower { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CreateDate { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int CurMemberNum { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new GUILDFLAG on each read; GetFlagInfo with a caller's instance avoids that.
  /// </summary>
  public GUILDFLAG FlagInfo { get { return GetFlagInfo(new GUILDFLAG()); } }
  /// <summary>
  /// __indirect follows the stored offset to the nested GUILDFLAG table and rebinds obj to it; the
  /// result is null, not an empty flag, when the field was never written.
  /// </summary>
  public GUILDFLAG GetFlagInfo(GUILDFLAG obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long Funds { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Byte count of the vector, 0 when absent; the text fields here are plain byte vectors with no
  /// terminator, so this counts bytes, not characters.
  /// </summary>
  public int GuildMessageLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads byte j from the vector start, one byte per element; j must lie in
  /// 0..GuildMessageLength-1, and 0 comes back when the field is absent.
  /// </summary>
  public byte GetGuildMessage(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Gives the whole vector as one segment over the shared buffer instead of one GetGuildMessage
  /// call per byte; null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetGuildMessageBytes() { return __vector_as_arraysegment(14); }
  /// <summary>
  /// Same byte-vector pattern as GuildMessage, at vtable slot 16 (field id 6); the next four text
  /// fields repeat it at slots 18 to 24.
  /// </summary>
  public int GuildNameLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildName(int j) { int o = __offset(16); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(16); }
  public int GuildNickNameLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildNickName(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(18); }
  public int MasterNameLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetMasterName(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetMasterNameBytes() { return __vector_as_arraysegment(20); }
  public int NoticeContentLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetNoticeContent(int j) { int o = __offset(22); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetNoticeContentBytes() { return __vector_as_arraysegment(22); }
  public int NoticeTitleLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetNoticeTitle(int j) { int o = __offset(24); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetNoticeTitleBytes() { return __vector_as_arraysegment(24); }
  public int OccupationCitysLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Int vector: element j is the 4 bytes at j × 4 past the vector start; for example, j = 2 reads
  /// bytes 8 to 11.
  /// </summary>
  public int GetOccupationCitys(int j) { int o = __offset(26); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// The segment holds the raw little-endian bytes, 4 per element, so its Count is 4 ×
  /// OccupationCitysLength.
  /// </summary>
  public ArraySegment<byte>? GetOccupationCitysBytes() { return __vector_as_arraysegment(26); }
  public long GuildHonor { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ImmediateJoin { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A short takes 2 bytes in the table, so the getter's read width has to match the Add method's;
  /// reading it with GetInt would take in bytes of a neighbouring field.
  /// </summary>
  public short LanguageID { get { int o = __offset(34); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int LevelCondition { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long MasterID { get { int o = __offset(38); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int MaxMemberNum { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short NationalFlag { get { int o = __offset(42); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int OpenDlgType { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Point { get { int o = __offset(46); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long PointCondition { get { int o = __offset(48); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short Rank { get { int o = __offset(50); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// Every vector and the GUILDFLAG table must already be built in the same builder, because
  /// nothing else can be built while this table is open. An argument left at its default is not
  /// stored and reads back as 0, length 0 or null.
  /// </summary>
  public static Offset<GS_GUILD_DETAILINFO_ACK> CreateGS_GUILD_DETAILINFO_ACK(FlatBufferBuilder builder,
      long BattlePower = 0,
      long CreateDate = 0,
      int CurMemberNum = 0,
      Offset<GUILDFLAG> FlagInfoOffset = default(Offset<GUILDFLAG>),
      long Funds = 0,
      VectorOffset GuildMessageOffset = default(VectorOffset),
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset MasterNameOffset = default(VectorOffset),
      VectorOffset NoticeContentOffset = default(VectorOffset),
      VectorOffset NoticeTitleOffset = default(VectorOffset),
      VectorOffset OccupationCitysOffset = default(VectorOffset),
      long GuildHonor = 0,
      long GuildID = 0,
      int ImmediateJoin = 0,
      short LanguageID = 0,
      int LevelCondition = 0,
      long MasterID = 0,
      int MaxMemberNum = 0,
      short NationalFlag = 0,
      int OpenDlgType = 0,
      int Point = 0,
      long PointCondition = 0,
      short Rank = 0) {
    // Reserves 24 field slots, one for each id from 0 to 23.
    builder.StartObject(24);
    // Fields go in largest first: the seven 8-byte longs, then the 4-byte ints and offsets, then
    // the 2-byte shorts, so each lands aligned with little padding. The order of Adds does not
    // change field ids, which come from each Add method.
    GS_GUILD_DETAILINFO_ACK.AddPointCondition(builder, PointCondition);
    GS_GUILD_DETAILINFO_ACK.AddMasterID(builder, MasterID);
    GS_GUILD_DETAILINFO_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_DETAILINFO_ACK.AddGuildHonor(builder, GuildHonor);
    GS_GUILD_DETAILINFO_ACK.AddFunds(builder, Funds);
    GS_GUILD_DETAILINFO_ACK.AddCreateDate(builder, CreateDate);
    GS_GUILD_DETAILINFO_ACK.AddBattlePower(builder, BattlePower);
    GS_GUILD_DETAILINFO_ACK.AddPoint(builder, Point);
    GS_GUILD_DETAILINFO_ACK.AddOpenDlgType(builder, OpenDlgType);
    GS_GUILD_DETAILINFO_ACK.AddMaxMemberNum(builder, MaxMemberNum);
    GS_GUILD_DETAILINFO_ACK.AddLevelCondition(builder, LevelCondition);
    GS_GUILD_DETAILINFO_ACK.AddImmediateJoin(builder, ImmediateJoin);
    // A default VectorOffset has Value 0, equal to the default passed by AddOccupationCitys and
    // the other vector Adds, so an omitted vector is left out of the table.
    GS_GUILD_DETAILINFO_ACK.AddOccupationCitys(builder, OccupationCitysOffset);
    GS_GUILD_DETAILINFO_ACK.AddNoticeTitle(builder, NoticeTitleOffset);
    GS_GUILD_DETAILINFO_ACK.AddNoticeContent(builder, NoticeContentOffset);
    GS_GUILD_DETAILINFO_ACK.AddMasterName(builder, MasterNameOffset);
    GS_GUILD_DETAILINFO_ACK.AddGuildNickName(builder, GuildNickNameOffset);
    GS_GUILD_DETAILINFO_ACK.AddGuildName(builder, GuildNameOffset);
    GS_GUILD_DETAILINFO_ACK.AddGuildMessage(builder, GuildMessageOffset);
    GS_GUILD_DETAILINFO_ACK.AddFlagInfo(builder, FlagInfoOffset);
    GS_GUILD_DETAILINFO_ACK.AddCurMemberNum(builder, CurMemberNum);
    // The 2-byte shorts come last; placed between longs, they could force padding to realign the
    // next long.
    GS_GUILD_DETAILINFO_ACK.AddRank(builder, Rank);
    GS_GUILD_DETAILINFO_ACK.AddNationalFlag(builder, NationalFlag);
    GS_GUILD_DETAILINFO_ACK.AddLanguageID(builder, LanguageID);
    // EndObject closes the table and writes its vtable; the returned offset is what the Finish
    // method or an enclosing table needs.
    return GS_GUILD_DETAILINFO_ACK.EndGS_GUILD_DETAILINFO_ACK(builder);
  }

  /// <summary>
  /// Opens the table for manual building: create the vectors and flag table before this, call the
  /// Add methods needed, then EndGS_GUILD_DETAILINFO_ACK.
  /// </summary>
  public static void StartGS_GUILD_DETAILINFO_ACK(FlatBufferBuilder builder) { builder.StartObject(24); }
  /// <summary>
  /// The first argument is the field id and the last the default; a value equal to 0 is not written
  /// unless the builder forces defaults, which is why absent and zero read alike.
  /// </summary>
  public static void AddBattlePower(FlatBufferBuilder builder, long BattlePower) { builder.AddLong(0, BattlePower, 0); }
  public static void AddCreateDate(FlatBufferBuilder builder, long CreateDate) { builder.AddLong(1, CreateDate, 0); }
  public static void AddCurMemberNum(FlatBufferBuilder builder, int CurMemberNum) { builder.AddInt(2, CurMemberNum, 0); }
  /// <summary>
  /// Stores a reference to a GUILDFLAG table built earlier in this builder; a Value of 0 leaves the
  /// field out, and GetFlagInfo then returns null.
  /// </summary>
  public static void AddFlagInfo(FlatBufferBuilder builder, Offset<GUILDFLAG> FlagInfoOffset) { builder.AddOffset(3, FlagInfoOffset.Value, 0); }
  public static void AddFunds(FlatBufferBuilder builder, long Funds) { builder.AddLong(4, Funds, 0); }
  public static void AddGuildMessage(FlatBufferBuilder builder, VectorOffset GuildMessageOffset) { builder.AddOffset(5, GuildMessageOffset.Value, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(6, GuildNameOffset.Value, 0); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(7, GuildNickNameOffset.Value, 0); }
  public static void AddMasterName(FlatBufferBuilder builder, VectorOffset MasterNameOffset) { builder.AddOffset(8, MasterNameOffset.Value, 0); }
  public static void AddNoticeContent(FlatBufferBuilder builder, VectorOffset NoticeContentOffset) { builder.AddOffset(9, NoticeContentOffset.Value, 0); }
  public static void AddNoticeTitle(FlatBufferBuilder builder, VectorOffset NoticeTitleOffset) { builder.AddOffset(10, NoticeTitleOffset.Value, 0); }
  public static void AddOccupationCitys(FlatBufferBuilder builder, VectorOffset OccupationCitysOffset) { builder.AddOffset(11, OccupationCitysOffset.Value, 0); }
  public static void AddGuildHonor(FlatBufferBuilder builder, long GuildHonor) { builder.AddLong(12, GuildHonor, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(13, GuildID, 0); }
  public static void AddImmediateJoin(FlatBufferBuilder builder, int ImmediateJoin) { builder.AddInt(14, ImmediateJoin, 0); }
  public static void AddLanguageID(FlatBufferBuilder builder, short LanguageID) { builder.AddShort(15, LanguageID, 0); }
  public static void AddLevelCondition(FlatBufferBuilder builder, int LevelCondition) { builder.AddInt(16, LevelCondition, 0); }
  public static void AddMasterID(FlatBufferBuilder builder, long MasterID) { builder.AddLong(17, MasterID, 0); }
  public static void AddMaxMemberNum(FlatBufferBuilder builder, int MaxMemberNum) { builder.AddInt(18, MaxMemberNum, 0); }
  public static void AddNationalFlag(FlatBufferBuilder builder, short NationalFlag) { builder.AddShort(19, NationalFlag, 0); }
  public static void AddOpenDlgType(FlatBufferBuilder builder, int OpenDlgType) { builder.AddInt(20, OpenDlgType, 0); }
  public static void AddPoint(FlatBufferBuilder builder, int Point) { builder.AddInt(21, Point, 0); }
  public static void AddPointCondition(FlatBufferBuilder builder, long PointCondition) { builder.AddLong(22, PointCondition, 0); }
  public static void AddRank(FlatBufferBuilder builder, short Rank) { builder.AddShort(23, Rank, 0); }
  /// <summary>
  /// The builder grows from the end of its buffer toward the front, so bytes are added last to
  /// first to leave data[0] first when read; EndVector then writes the length. An empty array gives
  /// an empty vector, and a null array throws at data.Length.
  /// </summary>
  public static VectorOffset CreateGuildMessageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For filling the vector by hand: add numElems bytes in reverse order, then call
  /// builder.EndVector and pass its result to AddGuildMessage.
  /// </summary>
  public static void StartGuildMessageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateMasterNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartMasterNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateNoticeContentVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNoticeContentVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateNoticeTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNoticeTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Element size and alignment are 4 for ints; with the same reverse loop, data {7, 9} reads back
  /// as 7 then 9.
  /// </summary>
  public static VectorOffset CreateOccupationCitysVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartOccupationCitysVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_DETAILINFO_ACK> EndGS_GUILD_DETAILINFO_ACK(FlatBufferBuilder builder) {
    // The builder may point this table at an identical vtable it already wrote instead of writing
    // a new one.
    int o = builder.EndObject();
    return new Offset<GS_GUILD_DETAILINFO_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset at the front of the data so that GetRootAsGS_GUILD_DETAILINFO_ACK can
  /// find the table.
  /// </summary>
  public static void FinishGS_GUILD_DETAILINFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_DETAILINFO_ACK> offset) { builder.Finish(offset.Value); }
};


}
