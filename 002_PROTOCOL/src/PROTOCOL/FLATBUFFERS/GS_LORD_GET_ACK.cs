// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a fourteen-field acknowledgement: a vector of EQUIPMENT tables, two byte-vector strings,
/// and several longs, ints and shorts. A sender must create every vector and each EQUIPMENT table
/// before StartObject, pass the resulting offsets to Create or the Add methods, and finish with
/// FinishGS_LORD_GET_ACKBuffer. The receiver calls GetRootAs on that buffer and reads each field
/// straight from the bytes. Absent scalars read as 0, and absent tables or byte segments read as
/// null.
/// </summary>
public sealed class GS_LORD_GET_ACK : Table {
  public static GS_LORD_GET_ACK GetRootAsGS_LORD_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_LORD_GET_ACK(_bb, new GS_LORD_GET_ACK()); }
  public static GS_LORD_GET_ACK GetRootAsGS_LORD_GET_ACK(ByteBuffer _bb, GS_LORD_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Counts the EQUIPMENT entries, giving 0 both for an empty vector and when the field was never
  /// written.
  /// </summary>
  public int EquipInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public EQUIPMENT GetEquipInfos(int j) { return GetEquipInfos(new EQUIPMENT(), j); }
  /// <summary>
  /// Each vector element is a four-byte offset, so entry j sits j*4 bytes past the vector start and
  /// __indirect follows it to the table; j=3 reads the offset 12 bytes in. Null comes back only
  /// when the whole vector is absent, so checking j against EquipInfosLength falls to the caller.
  /// </summary>
  public EQUIPMENT GetEquipInfos(EQUIPMENT obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public long Exp { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int GuildNickNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildNickName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Gives the guild nickname bytes as a segment over the received buffer, or null if the field is
  /// absent.
  /// </summary>
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(8); }
  public int NameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// Vtable offsets rise by two per field in declaration order, so GuildFlagID, the fifth field,
  /// lives at 4 + 2*4 = 12.
  /// </summary>
  public short GuildFlagID { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long GuildID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short GuildSymbolID { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int ImageID { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Level { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int OpenPrivacy { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Region { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Stamina { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UseID { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_LORD_GET_ACK> CreateGS_LORD_GET_ACK(FlatBufferBuilder builder,
      VectorOffset EquipInfosOffset = default(VectorOffset),
      long Exp = 0,
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset NameOffset = default(VectorOffset),
      short GuildFlagID = 0,
      long GuildID = 0,
      short GuildSymbolID = 0,
      int ImageID = 0,
      short Level = 0,
      int OpenPrivacy = 0,
      int Region = 0,
      int Result = 0,
      int Stamina = 0,
      long UseID = 0) {
    // Fields go in by size: the three longs, then the ints and the three vector offsets, then the
    // three shorts, which keeps alignment padding small. The reader finds each field by its slot
    // number, so this order can change without changing where data is looked up.
    builder.StartObject(14);
    GS_LORD_GET_ACK.AddUseID(builder, UseID);
    GS_LORD_GET_ACK.AddGuildID(builder, GuildID);
    GS_LORD_GET_ACK.AddExp(builder, Exp);
    GS_LORD_GET_ACK.AddStamina(builder, Stamina);
    GS_LORD_GET_ACK.AddResult(builder, Result);
    GS_LORD_GET_ACK.AddRegion(builder, Region);
    GS_LORD_GET_ACK.AddOpenPrivacy(builder, OpenPrivacy);
    GS_LORD_GET_ACK.AddImageID(builder, ImageID);
    GS_LORD_GET_ACK.AddName(builder, NameOffset);
    GS_LORD_GET_ACK.AddGuildNickName(builder, GuildNickNameOffset);
    // EquipInfosOffset, NameOffset and GuildNickNameOffset must already exist on this builder. A
    // default VectorOffset of 0 equals the default passed to AddOffset, so that field is left out
    // and later reads as absent.
    GS_LORD_GET_ACK.AddEquipInfos(builder, EquipInfosOffset);
    GS_LORD_GET_ACK.AddLevel(builder, Level);
    GS_LORD_GET_ACK.AddGuildSymbolID(builder, GuildSymbolID);
    GS_LORD_GET_ACK.AddGuildFlagID(builder, GuildFlagID);
    return GS_LORD_GET_ACK.EndGS_LORD_GET_ACK(builder);
  }

  public static void StartGS_LORD_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddEquipInfos(FlatBufferBuilder builder, VectorOffset EquipInfosOffset) { builder.AddOffset(0, EquipInfosOffset.Value, 0); }
  public static void AddExp(FlatBufferBuilder builder, long Exp) { builder.AddLong(1, Exp, 0); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(2, GuildNickNameOffset.Value, 0); }
  public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(3, NameOffset.Value, 0); }
  public static void AddGuildFlagID(FlatBufferBuilder builder, short GuildFlagID) { builder.AddShort(4, GuildFlagID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(5, GuildID, 0); }
  public static void AddGuildSymbolID(FlatBufferBuilder builder, short GuildSymbolID) { builder.AddShort(6, GuildSymbolID, 0); }
  public static void AddImageID(FlatBufferBuilder builder, int ImageID) { builder.AddInt(7, ImageID, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(8, Level, 0); }
  public static void AddOpenPrivacy(FlatBufferBuilder builder, int OpenPrivacy) { builder.AddInt(9, OpenPrivacy, 0); }
  public static void AddRegion(FlatBufferBuilder builder, int Region) { builder.AddInt(10, Region, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(11, Result, 0); }
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(12, Stamina, 0); }
  public static void AddUseID(FlatBufferBuilder builder, long UseID) { builder.AddLong(13, UseID, 0); }
  /// <summary>
  /// Adds the table offsets from last to first because the builder grows backward. Every EQUIPMENT
  /// table must be finished before this call, since no table may be open while a vector is built.
  /// </summary>
  public static VectorOffset CreateEquipInfosVector(FlatBufferBuilder builder, Offset<EQUIPMENT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds exactly numElems offsets, in reverse order, and then calls
  /// EndVector. The count given here sizes the space reserved for the vector.
  /// </summary>
  public static void StartEquipInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Name and GuildNickName use the same byte reversal: {9,8} is pushed as 8 then 9, so it reads
  /// back as 9, 8.
  /// </summary>
  public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_LORD_GET_ACK> EndGS_LORD_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_GET_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_LORD_GET_ACK reads back to find the table's position
  /// in the buffer.
  /// </summary>
  public static void FinishGS_LORD_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORD_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
