// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// <summary>
/// Twelve-slot table that mixes two byte vectors, at slots 0 and 11, with ten scalar fields in
/// slots 1 to 10. When a slot is absent, scalar getters return 0 and vector length getters return
/// 0.
/// </summary>
public sealed class GUILD_SUPPORT_WORK : Table {
  public static GUILD_SUPPORT_WORK GetRootAsGUILD_SUPPORT_WORK(ByteBuffer _bb) { return GetRootAsGUILD_SUPPORT_WORK(_bb, new GUILD_SUPPORT_WORK()); }
  public static GUILD_SUPPORT_WORK GetRootAsGUILD_SUPPORT_WORK(ByteBuffer _bb, GUILD_SUPPORT_WORK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_SUPPORT_WORK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads one byte of the slot-0 vector; elements are one byte wide, so j is added directly to the
  /// start of the data.
  /// </summary>
  public byte GetLordName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  /// <summary>
  /// Returns the element count stored just before the vector's data, or 0 when the vector was never
  /// written.
  /// </summary>
  public int LordNameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the whole slot-0 vector as a segment over the underlying buffer, or null when absent.
  /// This lets a caller take all the bytes at once instead of calling GetLordName for each index.
  /// </summary>
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(4); }
  public long WorkID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short LordImage { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public sbyte WorkType { get { int o = __offset(14); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int WorkKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long StartTime { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int SupportCount { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxSupportCount { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 11 is at vtable offset 26 (4 + 2 × 11), the last slot in this table.
  /// </summary>
  public byte GetProfilePath(int j) { int o = __offset(26); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int ProfilePathLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(26); }

  /// <summary>
  /// Build both byte vectors with CreateLordNameVector and CreateProfilePathVector before this
  /// call, because the builder allows no nested construction. The longs are added first, then the
  /// 4-byte ints and vector offsets, then the short and finally the signed byte, which keeps
  /// alignment padding low. Readers find each field by its slot number, not by this order.
  /// </summary>
  public static Offset<GUILD_SUPPORT_WORK> CreateGUILD_SUPPORT_WORK(FlatBufferBuilder builder,
      VectorOffset LordNameOffset = default(VectorOffset),
      long WorkID = 0,
      long GuildID = 0,
      long UserID = 0,
      short LordImage = 0,
      sbyte WorkType = 0,
      int WorkKind = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      int SupportCount = 0,
      int MaxSupportCount = 0,
      VectorOffset ProfilePathOffset = default(VectorOffset)) {
    // The count 12 must cover slot 11, the highest slot, which AddProfilePath uses.
    builder.StartObject(12);
    GUILD_SUPPORT_WORK.AddCompleteTime(builder, CompleteTime);
    GUILD_SUPPORT_WORK.AddStartTime(builder, StartTime);
    GUILD_SUPPORT_WORK.AddUserID(builder, UserID);
    GUILD_SUPPORT_WORK.AddGuildID(builder, GuildID);
    GUILD_SUPPORT_WORK.AddWorkID(builder, WorkID);
    GUILD_SUPPORT_WORK.AddProfilePath(builder, ProfilePathOffset);
    GUILD_SUPPORT_WORK.AddMaxSupportCount(builder, MaxSupportCount);
    GUILD_SUPPORT_WORK.AddSupportCount(builder, SupportCount);
    GUILD_SUPPORT_WORK.AddWorkKind(builder, WorkKind);
    GUILD_SUPPORT_WORK.AddLordName(builder, LordNameOffset);
    GUILD_SUPPORT_WORK.AddLordImage(builder, LordImage);
    GUILD_SUPPORT_WORK.AddWorkType(builder, WorkType);
    return GUILD_SUPPORT_WORK.EndGUILD_SUPPORT_WORK(builder);
  }

  public static void StartGUILD_SUPPORT_WORK(FlatBufferBuilder builder) { builder.StartObject(12); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default, so the field is left out and
  /// LordNameLength reads 0.
  /// </summary>
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(0, LordNameOffset.Value, 0); }
  /// <summary>
  /// Writes the bytes in reverse because the builder fills its buffer from the end toward the
  /// front. For data {a, b, c} it adds c, then b, then a, and readers see a, b, c. EndVector writes
  /// the length prefix.
  /// </summary>
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// To build by hand: after this call, add exactly numElems bytes in reverse order, call EndVector
  /// on the builder, and pass its result to AddLordName.
  /// </summary>
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(1, WorkID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(2, GuildID, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(3, UserID, 0); }
  public static void AddLordImage(FlatBufferBuilder builder, short LordImage) { builder.AddShort(4, LordImage, 0); }
  public static void AddWorkType(FlatBufferBuilder builder, sbyte WorkType) { builder.AddSbyte(5, WorkType, 0); }
  public static void AddWorkKind(FlatBufferBuilder builder, int WorkKind) { builder.AddInt(6, WorkKind, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(7, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(8, CompleteTime, 0); }
  public static void AddSupportCount(FlatBufferBuilder builder, int SupportCount) { builder.AddInt(9, SupportCount, 0); }
  public static void AddMaxSupportCount(FlatBufferBuilder builder, int MaxSupportCount) { builder.AddInt(10, MaxSupportCount, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(11, ProfilePathOffset.Value, 0); }
  /// <summary>
  /// Uses the same reverse-order construction as CreateLordNameVector, for the vector in slot 11.
  /// </summary>
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GUILD_SUPPORT_WORK> EndGUILD_SUPPORT_WORK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_SUPPORT_WORK>(o);
  }
};


}
