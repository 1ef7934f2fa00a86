// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read view over six slots: two byte vectors, a long and three shorts, at vtable offsets 4 to 14.
/// </summary>
public sealed class GUILD_BATTLE_REPORT_UNIT : Table {
  public static GUILD_BATTLE_REPORT_UNIT GetRootAsGUILD_BATTLE_REPORT_UNIT(ByteBuffer _bb) { return GetRootAsGUILD_BATTLE_REPORT_UNIT(_bb, new GUILD_BATTLE_REPORT_UNIT()); }
  public static GUILD_BATTLE_REPORT_UNIT GetRootAsGUILD_BATTLE_REPORT_UNIT(ByteBuffer _bb, GUILD_BATTLE_REPORT_UNIT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_BATTLE_REPORT_UNIT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Name is a byte vector in slot 0 (vtable offset 4). Its length counts bytes, not characters.
  /// </summary>
  public int NameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are one byte each, so element j sits at the vector start plus j. The raw byte is
  /// returned, and no text decoding happens here. Callers keep j below NameLength.
  /// </summary>
  public byte GetName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the raw Name bytes for the caller to decode, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// NickName is slot 1 (vtable offset 6), with the same byte layout and absent rules as Name.
  /// </summary>
  public int NickNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetNickName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetNickNameBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// ImageID (slot 2, offset 8), Kind (slot 3, offset 10, long), Level (slot 4, offset 12) and Type
  /// (slot 5, offset 14) each read 0 when absent.
  /// </summary>
  public short ImageID { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Kind { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short Level { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Type { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GUILD_BATTLE_REPORT_UNIT> CreateGUILD_BATTLE_REPORT_UNIT(FlatBufferBuilder builder,
      VectorOffset NameOffset = default(VectorOffset),
      VectorOffset NickNameOffset = default(VectorOffset),
      short ImageID = 0,
      long Kind = 0,
      short Level = 0,
      short Type = 0) {
    // Kind, at 8 bytes, goes first, then the two 4-byte vector offsets, then the three shorts,
    // which keeps alignment padding small. Both byte vectors must be finished before StartObject.
    builder.StartObject(6);
    GUILD_BATTLE_REPORT_UNIT.AddKind(builder, Kind);
    GUILD_BATTLE_REPORT_UNIT.AddNickName(builder, NickNameOffset);
    GUILD_BATTLE_REPORT_UNIT.AddName(builder, NameOffset);
    GUILD_BATTLE_REPORT_UNIT.AddType(builder, Type);
    GUILD_BATTLE_REPORT_UNIT.AddLevel(builder, Level);
    GUILD_BATTLE_REPORT_UNIT.AddImageID(builder, ImageID);
    return GUILD_BATTLE_REPORT_UNIT.EndGUILD_BATTLE_REPORT_UNIT(builder);
  }

  public static void StartGUILD_BATTLE_REPORT_UNIT(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddName(FlatBufferBuilder builder, VectorOffset NameOffset) { builder.AddOffset(0, NameOffset.Value, 0); }
  public static void AddNickName(FlatBufferBuilder builder, VectorOffset NickNameOffset) { builder.AddOffset(1, NickNameOffset.Value, 0); }
  public static void AddImageID(FlatBufferBuilder builder, short ImageID) { builder.AddShort(2, ImageID, 0); }
  public static void AddKind(FlatBufferBuilder builder, long Kind) { builder.AddLong(3, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(4, Level, 0); }
  public static void AddType(FlatBufferBuilder builder, short Type) { builder.AddShort(5, Type, 0); }
  /// <summary>
  /// StartVector(1, n, 1) declares one-byte elements with one-byte alignment. Bytes are pushed in
  /// reverse, so {1, 2, 3} is added as 3, 2, 1 and GetName(0) returns 1.
  /// </summary>
  public static VectorOffset CreateNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds numElems bytes last to first and closes the vector with
  /// builder.EndVector.
  /// </summary>
  public static void StartNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Returns the table's offset, for builder.Finish or for storing in a parent table.
  /// </summary>
  public static Offset<GUILD_BATTLE_REPORT_UNIT> EndGUILD_BATTLE_REPORT_UNIT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_BATTLE_REPORT_UNIT>(o);
  }
};


}
