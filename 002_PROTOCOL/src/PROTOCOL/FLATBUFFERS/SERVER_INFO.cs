// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads one server entry with three byte-vector fields and three int fields. The static helpers
/// build the same table.
/// </summary>
public sealed class SERVER_INFO : Table {
  public static SERVER_INFO GetRootAsSERVER_INFO(ByteBuffer _bb) { return GetRootAsSERVER_INFO(_bb, new SERVER_INFO()); }
  public static SERVER_INFO GetRootAsSERVER_INFO(ByteBuffer _bb, SERVER_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SERVER_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// GuildName, GuildNickName and LordName are byte vectors. Each Length is 0 when its field is
  /// absent, and each GetXBytes returns null in that case.
  /// </summary>
  public int GuildNameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j is j bytes after the vector start. Valid j goes from 0 to GuildNameLength - 1.
  /// </summary>
  public byte GetGuildName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(4); }
  public int GuildNickNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildNickName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(6); }
  public int LordNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetLordName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// These int fields use slots 10, 12 and 14 (4 + 2 × 3, 4, 5) and read 0 when absent.
  /// </summary>
  public int NationalFlag { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ServerCreateTime { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ServerID { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Create the three name vectors first, because the builder rejects a vector started inside an
  /// open table. Zero ints and default offsets are left out.
  /// </summary>
  public static Offset<SERVER_INFO> CreateSERVER_INFO(FlatBufferBuilder builder,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      VectorOffset LordNameOffset = default(VectorOffset),
      int NationalFlag = 0,
      int ServerCreateTime = 0,
      int ServerID = 0) {
    builder.StartObject(6);
    // All six values are 4 bytes wide, so this order adds no padding. The ints are written before
    // the offsets, each group in reverse slot order.
    SERVER_INFO.AddServerID(builder, ServerID);
    SERVER_INFO.AddServerCreateTime(builder, ServerCreateTime);
    SERVER_INFO.AddNationalFlag(builder, NationalFlag);
    SERVER_INFO.AddLordName(builder, LordNameOffset);
    SERVER_INFO.AddGuildNickName(builder, GuildNickNameOffset);
    SERVER_INFO.AddGuildName(builder, GuildNameOffset);
    return SERVER_INFO.EndSERVER_INFO(builder);
  }

  public static void StartSERVER_INFO(FlatBufferBuilder builder) { builder.StartObject(6); }
  /// <summary>
  /// Slot 0 maps to reader offset 4. A default VectorOffset (Value 0) matches the default, so the
  /// field is skipped.
  /// </summary>
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(0, GuildNameOffset.Value, 0); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(1, GuildNickNameOffset.Value, 0); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(2, LordNameOffset.Value, 0); }
  public static void AddNationalFlag(FlatBufferBuilder builder, int NationalFlag) { builder.AddInt(3, NationalFlag, 0); }
  public static void AddServerCreateTime(FlatBufferBuilder builder, int ServerCreateTime) { builder.AddInt(4, ServerCreateTime, 0); }
  public static void AddServerID(FlatBufferBuilder builder, int ServerID) { builder.AddInt(5, ServerID, 0); }
  /// <summary>
  /// Pushes bytes in reverse so the stored vector keeps data's order. For example, {7,8} is added
  /// as 8,7 and reads back as 7,8.
  /// </summary>
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// The caller must then add numElems bytes last to first and call EndVector before
  /// StartSERVER_INFO.
  /// </summary>
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<SERVER_INFO> EndSERVER_INFO(FlatBufferBuilder builder) {
    // Writes the vtable for the six slots and returns the table's offset to store in a parent or
    // pass to Finish.
    int o = builder.EndObject();
    return new Offset<SERVER_INFO>(o);
  }
};


}
