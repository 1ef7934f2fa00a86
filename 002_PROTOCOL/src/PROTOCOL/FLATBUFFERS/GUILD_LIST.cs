// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view over one guild entry inside a received buffer, plus static helpers that write
/// such an entry; reads never copy, since every property goes back to the bytes through bb and
/// bb_pos.
/// </summary>
public sealed class GUILD_LIST : Table {
  /// <summary>
  /// Allocates a fresh view on each call; the two-argument overload lets a caller reuse one object
  /// across many buffers.
  /// </summary>
  public static GUILD_LIST GetRootAsGUILD_LIST(ByteBuffer _bb) { return GetRootAsGUILD_LIST(_bb, new GUILD_LIST()); }
  /// <summary>
  /// A finished buffer starts with a 32-bit offset to its root table, and adding Position gives the
  /// table start: Position 0 holding 12 puts bb_pos at 12. The buffer must have been finished with
  /// this table as root, or the read lands on unrelated bytes.
  /// </summary>
  public static GUILD_LIST GetRootAsGUILD_LIST(ByteBuffer _bb, GUILD_LIST obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Rebinds this view to a table position and buffer; returning this lets GetRootAs and the
  /// nested-table getters chain the call.
  /// </summary>
  public GUILD_LIST __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A field's vtable slot is 4 plus twice its index, so BattlePower (index 0) uses 4. __offset
  /// gives 0 when the writer left the field out, and the getter then returns 0, so a stored zero
  /// and an absent field read the same.
  /// </summary>
  public long BattlePower { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short CurGuildNum { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Allocates a new GUILDFLAG on every read; GetFlagInfo with a reused object avoids that in
  /// loops.
  /// </summary>
  public GUILDFLAG FlagInfo { get { return GetFlagInfo(new GUILDFLAG()); } }
  /// <summary>
  /// The slot holds a relative offset to a separate table, which __indirect follows; the result is
  /// null rather than an empty object when the field was never written.
  /// </summary>
  public GUILDFLAG GetFlagInfo(GUILDFLAG obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Counts bytes; 0 both when the vector is absent and when it was written empty.
  /// </summary>
  public int GuildNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads one byte at index j with no check against GuildNameLength, so callers keep j below that
  /// length.
  /// </summary>
  public byte GetGuildName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the name bytes as a segment over the shared buffer without copying, or null when
  /// absent; turning them into text is left to the caller.
  /// </summary>
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(10); }
  public int GuildNickNameLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildNickName(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(12); }
  public int MasterNameLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetMasterName(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetMasterNameBytes() { return __vector_as_arraysegment(14); }
  /// <summary>
  /// Slot 16 is 4 + 2*6, matching the field index 6 that AddGuildID writes.
  /// </summary>
  public long GuildID { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ImmediateJoin { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int JoinConditionLevel { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int JoinConditionPoint { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short LanguageID { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short MaxGuildNum { get { int o = __offset(26); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Point { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Rank { get { int o = __offset(30); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// Builds the whole table in one call. The Offset and VectorOffset arguments must already have
  /// been written to this same builder, because nothing else can be started while this object is
  /// open.
  /// </summary>
  public static Offset<GUILD_LIST> CreateGUILD_LIST(FlatBufferBuilder builder,
      long BattlePower = 0,
      short CurGuildNum = 0,
      Offset<GUILDFLAG> FlagInfoOffset = default(Offset<GUILDFLAG>),
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset MasterNameOffset = default(VectorOffset),
      long GuildID = 0,
      int ImmediateJoin = 0,
      int JoinConditionLevel = 0,
      int JoinConditionPoint = 0,
      short LanguageID = 0,
      short MaxGuildNum = 0,
      int Point = 0,
      short Rank = 0) {
    // 14 reserves one vtable slot for each field index 0 to 13; a smaller count would leave the
    // higher-indexed Add calls outside the object.
    builder.StartObject(14);
    // Fields go in widest first (8-byte longs, then 4-byte ints and offsets, then 2-byte shorts)
    // so little alignment padding is needed; the order does not change field indexes, which each
    // Add method fixes.
    GUILD_LIST.AddGuildID(builder, GuildID);
    GUILD_LIST.AddBattlePower(builder, BattlePower);
    GUILD_LIST.AddPoint(builder, Point);
    GUILD_LIST.AddJoinConditionPoint(builder, JoinConditionPoint);
    GUILD_LIST.AddJoinConditionLevel(builder, JoinConditionLevel);
    GUILD_LIST.AddImmediateJoin(builder, ImmediateJoin);
    GUILD_LIST.AddMasterName(builder, MasterNameOffset);
    GUILD_LIST.AddGuildNickName(builder, GuildNickNameOffset);
    GUILD_LIST.AddGuildName(builder, GuildNameOffset);
    GUILD_LIST.AddFlagInfo(builder, FlagInfoOffset);
    GUILD_LIST.AddRank(builder, Rank);
    GUILD_LIST.AddMaxGuildNum(builder, MaxGuildNum);
    GUILD_LIST.AddLanguageID(builder, LanguageID);
    GUILD_LIST.AddCurGuildNum(builder, CurGuildNum);
    return GUILD_LIST.EndGUILD_LIST(builder);
  }

  /// <summary>
  /// Step-by-step form: call this, then any Add methods, then EndGUILD_LIST; vectors and the
  /// FlagInfo table must be created before this call.
  /// </summary>
  public static void StartGUILD_LIST(FlatBufferBuilder builder) { builder.StartObject(14); }
  /// <summary>
  /// The last argument is the default: a value equal to it is not written unless the builder forces
  /// defaults, which is why readers fall back to 0.
  /// </summary>
  public static void AddBattlePower(FlatBufferBuilder builder, long BattlePower) { builder.AddLong(0, BattlePower, 0); }
  public static void AddCurGuildNum(FlatBufferBuilder builder, short CurGuildNum) { builder.AddShort(1, CurGuildNum, 0); }
  /// <summary>
  /// A default Offset has value 0 and counts as the default, so the field is left out and FlagInfo
  /// reads back as null.
  /// </summary>
  public static void AddFlagInfo(FlatBufferBuilder builder, Offset<GUILDFLAG> FlagInfoOffset) { builder.AddOffset(2, FlagInfoOffset.Value, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(3, GuildNameOffset.Value, 0); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(4, GuildNickNameOffset.Value, 0); }
  public static void AddMasterName(FlatBufferBuilder builder, VectorOffset MasterNameOffset) { builder.AddOffset(5, MasterNameOffset.Value, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(6, GuildID, 0); }
  public static void AddImmediateJoin(FlatBufferBuilder builder, int ImmediateJoin) { builder.AddInt(7, ImmediateJoin, 0); }
  public static void AddJoinConditionLevel(FlatBufferBuilder builder, int JoinConditionLevel) { builder.AddInt(8, JoinConditionLevel, 0); }
  public static void AddJoinConditionPoint(FlatBufferBuilder builder, int JoinConditionPoint) { builder.AddInt(9, JoinConditionPoint, 0); }
  public static void AddLanguageID(FlatBufferBuilder builder, short LanguageID) { builder.AddShort(10, LanguageID, 0); }
  public static void AddMaxGuildNum(FlatBufferBuilder builder, short MaxGuildNum) { builder.AddShort(11, MaxGuildNum, 0); }
  public static void AddPoint(FlatBufferBuilder builder, int Point) { builder.AddInt(12, Point, 0); }
  public static void AddRank(FlatBufferBuilder builder, short Rank) { builder.AddShort(13, Rank, 0); }
  /// <summary>
  /// The builder fills its buffer from the end toward the start, so bytes are added last to first
  /// to come out in reading order; an empty array still yields a zero-length vector rather than an
  /// absent field.
  /// </summary>
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this the caller adds exactly numElems bytes, last first, and then calls EndVector on the
  /// builder.
  /// </summary>
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateMasterNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartMasterNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Closes the object opened by StartGUILD_LIST or CreateGUILD_LIST and writes its vtable; the
  /// offset returned can go into a parent table or be used to finish the buffer.
  /// </summary>
  public static Offset<GUILD_LIST> EndGUILD_LIST(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_LIST>(o);
  }
};


}
