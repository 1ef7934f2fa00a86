/*
 * Reads and writes one guild battle report record in the FlatBuffers binary format. On the read
 * side, an instance is pointed at a table position in a ByteBuffer and each property decodes its
 * field from the buffer on every access, using the vtable. On the write side, static methods put
 * the same 33 slots into a FlatBufferBuilder. Writing has a fixed order: build the six byte
 * vectors with the Create...Vector helpers first. Then either call CreateGUILD_BATTLE_REPORT, or
 * call StartGUILD_BATTLE_REPORT, any Add methods and EndGUILD_BATTLE_REPORT, and hand the returned
 * offset to a parent table or to the builder's Finish call.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// <summary>
/// Holds no data of its own: bb and bb_pos, inherited from Table, point into a shared buffer, so
/// every read sees the buffer's current bytes, and calling __init again points the same instance at
/// another table.
/// </summary>
public sealed class GUILD_BATTLE_REPORT : Table {
  public GUILD_BATTLE_REPORT() { }
  /// <summary>
  /// Allocates a fresh reader each time; the two-argument overload takes an existing instance so a
  /// loop can avoid one allocation per message.
  /// </summary>
  public static GUILD_BATTLE_REPORT GetRootAsGUILD_BATTLE_REPORT(ByteBuffer _bb) { return GetRootAsGUILD_BATTLE_REPORT(_bb, new GUILD_BATTLE_REPORT()); }
  /// <summary>
  /// The buffer must hold the root's 4-byte offset at Position, and the table starts at that offset
  /// plus Position; for example, Position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static GUILD_BATTLE_REPORT GetRootAsGUILD_BATTLE_REPORT(ByteBuffer _bb, GUILD_BATTLE_REPORT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Used directly when this table is reached through a parent's offset rather than as the root; it
  /// returns this so the call can be chained.
  /// </summary>
  public GUILD_BATTLE_REPORT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each accessor looks up its slot in the vtable through __offset, where slot n uses vtable entry
  /// 4 + 2n (slot 0 here is 4, and slot 32, OtherGuildID, is 68). A result of 0 means the field is
  /// not in the table, so the schema default is returned. Any nonzero stored byte reads as true.
  /// </summary>
  public bool IsCorrectData { get { int o = __offset(4); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  /// <summary>
  /// The builder normally leaves out a value equal to its default, so an absent field and a field
  /// written as 0 read back the same.
  /// </summary>
  public sbyte MoveType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte CommandType { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// The type codes kept in shorts and sbytes are returned exactly as stored; nothing in this table
  /// gives their meanings or checks their ranges.
  /// </summary>
  public short WTTargetIsleType { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short UserType { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short WTActionType { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int TargetIsleKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public bool IsMyAction { get { int o = __offset(18); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public long RallyID { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long LeaderID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ShipGroupID { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short MyMemberCount { get { int o = __offset(26); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short MyCellX { get { int o = __offset(28); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short MyCellY { get { int o = __offset(30); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short MyImgID { get { int o = __offset(32); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Reads one byte of the vector at index j. j is not checked against MyProfilePathLength, so
  /// callers must keep it from 0 to length minus 1, and an absent vector returns 0 for any j.
  /// </summary>
  public byte GetMyProfilePath(int j) { int o = __offset(34); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// The count stored just before the vector data, or 0 when the field is absent; a written empty
  /// vector also gives 0, so the two cases cannot be told apart here.
  /// </summary>
  public int MyProfilePathLength { get { int o = __offset(34); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the vector's bytes as a segment, or null when the field is absent; turning these bytes
  /// into text is left to the caller.
  /// </summary>
  public ArraySegment<byte>? GetMyProfilePathBytes() { return __vector_as_arraysegment(34); }
  public short MyLevel { get { int o = __offset(36); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Same vector pattern as the profile path: GetMyName(j) reads one byte, MyNameLength gives the
  /// count, and GetMyNameBytes gives the whole run.
  /// </summary>
  public byte GetMyName(int j) { int o = __offset(38); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int MyNameLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetMyNameBytes() { return __vector_as_arraysegment(38); }
  public byte GetMyGuildNickName(int j) { int o = __offset(40); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int MyGuildNickNameLength { get { int o = __offset(40); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetMyGuildNickNameBytes() { return __vector_as_arraysegment(40); }
  public long MyGuildID { get { int o = __offset(42); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The Other fields repeat the types of the My fields but sit in their own slots, 20 to 27 and 30
  /// to 32, so each accessor keeps its own vtable offset and cannot reuse the My layout.
  /// </summary>
  public short OtherMemberCount { get { int o = __offset(44); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short OtherCellX { get { int o = __offset(46); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short OtherCellY { get { int o = __offset(48); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short OtherImgID { get { int o = __offset(50); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte GetOtherProfilePath(int j) { int o = __offset(52); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int OtherProfilePathLength { get { int o = __offset(52); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetOtherProfilePathBytes() { return __vector_as_arraysegment(52); }
  public short OtherLevel { get { int o = __offset(54); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public byte GetOtherGuildNickName(int j) { int o = __offset(56); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int OtherGuildNickNameLength { get { int o = __offset(56); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetOtherGuildNickNameBytes() { return __vector_as_arraysegment(56); }
  public byte GetOtherName(int j) { int o = __offset(58); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int OtherNameLength { get { int o = __offset(58); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetOtherNameBytes() { return __vector_as_arraysegment(58); }
  /// <summary>
  /// Returned as raw 64-bit values; no unit, epoch or time conversion is applied here.
  /// </summary>
  public long StartTime { get { int o = __offset(60); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(62); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int OtherRallyShipCount { get { int o = __offset(64); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short OtherUserType { get { int o = __offset(66); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long OtherGuildID { get { int o = __offset(68); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Builds the whole table in one call. Every vector offset passed in must already exist in the
  /// builder, because FlatBuffers does not allow a vector to be built while an object is open. A
  /// default(VectorOffset) has Value 0, which matches the default given to AddOffset, so that field
  /// is left out and reads back as absent.
  /// </summary>
  public static Offset<GUILD_BATTLE_REPORT> CreateGUILD_BATTLE_REPORT(FlatBufferBuilder builder,
      bool IsCorrectData = false,
      sbyte MoveType = 0,
      sbyte CommandType = 0,
      short WTTargetIsleType = 0,
      short UserType = 0,
      short WTActionType = 0,
      int TargetIsleKind = 0,
      bool IsMyAction = false,
      long RallyID = 0,
      long LeaderID = 0,
      long ShipGroupID = 0,
      short MyMemberCount = 0,
      short MyCellX = 0,
      short MyCellY = 0,
      short MyImgID = 0,
      VectorOffset MyProfilePathOffset = default(VectorOffset),
      short MyLevel = 0,
      VectorOffset MyNameOffset = default(VectorOffset),
      VectorOffset MyGuildNickNameOffset = default(VectorOffset),
      long MyGuildID = 0,
      short OtherMemberCount = 0,
      short OtherCellX = 0,
      short OtherCellY = 0,
      short OtherImgID = 0,
      VectorOffset OtherProfilePathOffset = default(VectorOffset),
      short OtherLevel = 0,
      VectorOffset OtherGuildNickNameOffset = default(VectorOffset),
      VectorOffset OtherNameOffset = default(VectorOffset),
      long StartTime = 0,
      long CompleteTime = 0,
      int OtherRallyShipCount = 0,
      short OtherUserType = 0,
      long OtherGuildID = 0) {
    // 33 is the slot count and must equal the highest slot used, 32, plus one. StartObject fails
    // if another object is still open on this builder.
    builder.StartObject(33);
    // Fields are added by size: the seven 8-byte longs first, then the 4-byte ints and offsets,
    // then the shorts, then the single bytes, which keeps alignment padding small. Slot numbers,
    // not this order, decide where each value is read from.
    GUILD_BATTLE_REPORT.AddOtherGuildID(builder, OtherGuildID);
    GUILD_BATTLE_REPORT.AddCompleteTime(builder, CompleteTime);
    GUILD_BATTLE_REPORT.AddStartTime(builder, StartTime);
    GUILD_BATTLE_REPORT.AddMyGuildID(builder, MyGuildID);
    GUILD_BATTLE_REPORT.AddShipGroupID(builder, ShipGroupID);
    GUILD_BATTLE_REPORT.AddLeaderID(builder, LeaderID);
    GUILD_BATTLE_REPORT.AddRallyID(builder, RallyID);
    GUILD_BATTLE_REPORT.AddOtherRallyShipCount(builder, OtherRallyShipCount);
    // A vector field stores a relative reference to data written earlier, which is why the vectors
    // have to be built before StartObject.
    GUILD_BATTLE_REPORT.AddOtherName(builder, OtherNameOffset);
    GUILD_BATTLE_REPORT.AddOtherGuildNickName(builder, OtherGuildNickNameOffset);
    GUILD_BATTLE_REPORT.AddOtherProfilePath(builder, OtherProfilePathOffset);
    GUILD_BATTLE_REPORT.AddMyGuildNickName(builder, MyGuildNickNameOffset);
    GUILD_BATTLE_REPORT.AddMyName(builder, MyNameOffset);
    GUILD_BATTLE_REPORT.AddMyProfilePath(builder, MyProfilePathOffset);
    GUILD_BATTLE_REPORT.AddTargetIsleKind(builder, TargetIsleKind);
    GUILD_BATTLE_REPORT.AddOtherUserType(builder, OtherUserType);
    GUILD_BATTLE_REPORT.AddOtherLevel(builder, OtherLevel);
    GUILD_BATTLE_REPORT.AddOtherImgID(builder, OtherImgID);
    GUILD_BATTLE_REPORT.AddOtherCellY(builder, OtherCellY);
    GUILD_BATTLE_REPORT.AddOtherCellX(builder, OtherCellX);
    GUILD_BATTLE_REPORT.AddOtherMemberCount(builder, OtherMemberCount);
    GUILD_BATTLE_REPORT.AddMyLevel(builder, MyLevel);
    GUILD_BATTLE_REPORT.AddMyImgID(builder, MyImgID);
    GUILD_BATTLE_REPORT.AddMyCellY(builder, MyCellY);
    GUILD_BATTLE_REPORT.AddMyCellX(builder, MyCellX);
    GUILD_BATTLE_REPORT.AddMyMemberCount(builder, MyMemberCount);
    GUILD_BATTLE_REPORT.AddWTActionType(builder, WTActionType);
    GUILD_BATTLE_REPORT.AddUserType(builder, UserType);
    GUILD_BATTLE_REPORT.AddWTTargetIsleType(builder, WTTargetIsleType);
    GUILD_BATTLE_REPORT.AddIsMyAction(builder, IsMyAction);
    GUILD_BATTLE_REPORT.AddCommandType(builder, CommandType);
    GUILD_BATTLE_REPORT.AddMoveType(builder, MoveType);
    GUILD_BATTLE_REPORT.AddIsCorrectData(builder, IsCorrectData);
    // Ends the object and writes its vtable. The result is a position inside the builder, not in a
    // finished buffer.
    return GUILD_BATTLE_REPORT.EndGUILD_BATTLE_REPORT(builder);
  }

  /// <summary>
  /// Starts a manual build. After this call, only this table's Add methods may be used until
  /// EndGUILD_BATTLE_REPORT.
  /// </summary>
  public static void StartGUILD_BATTLE_REPORT(FlatBufferBuilder builder) { builder.StartObject(33); }
  /// <summary>
  /// The third argument is the default: when the value equals it, the builder skips the field
  /// unless its ForceDefaults option is set, which keeps the message smaller.
  /// </summary>
  public static void AddIsCorrectData(FlatBufferBuilder builder, bool IsCorrectData) { builder.AddBool(0, IsCorrectData, false); }
  public static void AddMoveType(FlatBufferBuilder builder, sbyte MoveType) { builder.AddSbyte(1, MoveType, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(2, CommandType, 0); }
  public static void AddWTTargetIsleType(FlatBufferBuilder builder, short WTTargetIsleType) { builder.AddShort(3, WTTargetIsleType, 0); }
  public static void AddUserType(FlatBufferBuilder builder, short UserType) { builder.AddShort(4, UserType, 0); }
  public static void AddWTActionType(FlatBufferBuilder builder, short WTActionType) { builder.AddShort(5, WTActionType, 0); }
  public static void AddTargetIsleKind(FlatBufferBuilder builder, int TargetIsleKind) { builder.AddInt(6, TargetIsleKind, 0); }
  public static void AddIsMyAction(FlatBufferBuilder builder, bool IsMyAction) { builder.AddBool(7, IsMyAction, false); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(8, RallyID, 0); }
  public static void AddLeaderID(FlatBufferBuilder builder, long LeaderID) { builder.AddLong(9, LeaderID, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(10, ShipGroupID, 0); }
  public static void AddMyMemberCount(FlatBufferBuilder builder, short MyMemberCount) { builder.AddShort(11, MyMemberCount, 0); }
  public static void AddMyCellX(FlatBufferBuilder builder, short MyCellX) { builder.AddShort(12, MyCellX, 0); }
  public static void AddMyCellY(FlatBufferBuilder builder, short MyCellY) { builder.AddShort(13, MyCellY, 0); }
  public static void AddMyImgID(FlatBufferBuilder builder, short MyImgID) { builder.AddShort(14, MyImgID, 0); }
  /// <summary>
  /// Offset fields use slots just as scalars do; a Value of 0 counts as the default and is not
  /// written.
  /// </summary>
  public static void AddMyProfilePath(FlatBufferBuilder builder, VectorOffset MyProfilePathOffset) { builder.AddOffset(15, MyProfilePathOffset.Value, 0); }
  /// <summary>
  /// Bytes are added from last to first because the builder fills its buffer from the end toward
  /// the start, so the finished vector reads in the array's order. An empty array writes a present
  /// vector of length 0, and a null array throws on data.Length.
  /// </summary>
  public static VectorOffset CreateMyProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For filling the vector by hand: after this, add exactly numElems bytes in reverse order with
  /// AddByte, then close with the builder's EndVector.
  /// </summary>
  public static void StartMyProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddMyLevel(FlatBufferBuilder builder, short MyLevel) { builder.AddShort(16, MyLevel, 0); }
  public static void AddMyName(FlatBufferBuilder builder, VectorOffset MyNameOffset) { builder.AddOffset(17, MyNameOffset.Value, 0); }
  public static VectorOffset CreateMyNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartMyNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddMyGuildNickName(FlatBufferBuilder builder, VectorOffset MyGuildNickNameOffset) { builder.AddOffset(18, MyGuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateMyGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartMyGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddMyGuildID(FlatBufferBuilder builder, long MyGuildID) { builder.AddLong(19, MyGuildID, 0); }
  public static void AddOtherMemberCount(FlatBufferBuilder builder, short OtherMemberCount) { builder.AddShort(20, OtherMemberCount, 0); }
  public static void AddOtherCellX(FlatBufferBuilder builder, short OtherCellX) { builder.AddShort(21, OtherCellX, 0); }
  public static void AddOtherCellY(FlatBufferBuilder builder, short OtherCellY) { builder.AddShort(22, OtherCellY, 0); }
  public static void AddOtherImgID(FlatBufferBuilder builder, short OtherImgID) { builder.AddShort(23, OtherImgID, 0); }
  public static void AddOtherProfilePath(FlatBufferBuilder builder, VectorOffset OtherProfilePathOffset) { builder.AddOffset(24, OtherProfilePathOffset.Value, 0); }
  public static VectorOffset CreateOtherProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartOtherProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddOtherLevel(FlatBufferBuilder builder, short OtherLevel) { builder.AddShort(25, OtherLevel, 0); }
  public static void AddOtherGuildNickName(FlatBufferBuilder builder, VectorOffset OtherGuildNickNameOffset) { builder.AddOffset(26, OtherGuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateOtherGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartOtherGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddOtherName(FlatBufferBuilder builder, VectorOffset OtherNameOffset) { builder.AddOffset(27, OtherNameOffset.Value, 0); }
  public static VectorOffset CreateOtherNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartOtherNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(28, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(29, CompleteTime, 0); }
  public static void AddOtherRallyShipCount(FlatBufferBuilder builder, int OtherRallyShipCount) { builder.AddInt(30, OtherRallyShipCount, 0); }
  public static void AddOtherUserType(FlatBufferBuilder builder, short OtherUserType) { builder.AddShort(31, OtherUserType, 0); }
  /// <summary>
  /// Slot 32 is the last of the 33 slots reserved by StartObject; any higher index would exceed
  /// that count.
  /// </summary>
  public static void AddOtherGuildID(FlatBufferBuilder builder, long OtherGuildID) { builder.AddLong(32, OtherGuildID, 0); }
  public static Offset<GUILD_BATTLE_REPORT> EndGUILD_BATTLE_REPORT(FlatBufferBuilder builder) {
    // EndObject writes or reuses a matching vtable and returns the table's position; it needs an
    // earlier StartObject on the same builder.
    int o = builder.EndObject();
    return new Offset<GUILD_BATTLE_REPORT>(o);
  }
}


}
