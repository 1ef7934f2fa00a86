// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table of eighteen fields: seven byte vectors plus longs, ints, shorts and a byte,
/// all read through their vtable slots. Readers get each byte vector as a length, a per-byte getter
/// or a raw segment, and each scalar with a default of 0 when absent. Writers first build every
/// needed byte vector with a Create or Start helper. They then call Create, or Start, the Add calls
/// and End, passing the VectorOffsets on. The Add methods fix each field's index from 0 to 17, and
/// those indices must stay in step with the getters' slot numbers.
/// </summary>
public sealed class CHAT_INFO_BASE : Table {
  public static CHAT_INFO_BASE GetRootAsCHAT_INFO_BASE(ByteBuffer _bb) { return GetRootAsCHAT_INFO_BASE(_bb, new CHAT_INFO_BASE()); }
  /// <summary>
  /// The root offset is read as an int32 at the buffer's Position and added to that Position.
  /// Passing in an existing instance lets a reader reuse it without allocating.
  /// </summary>
  public static CHAT_INFO_BASE GetRootAsCHAT_INFO_BASE(ByteBuffer _bb, CHAT_INFO_BASE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CHAT_INFO_BASE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ChatID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte ChatType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// The length is read from the int32 prefix that a FlatBuffers vector stores before its data. It
  /// is 0 both when the field is absent and when an empty vector was written.
  /// </summary>
  public int GuildNameReceiverLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads byte j with no bounds check, so j must be below GuildNameReceiverLength. If the field is
  /// absent, every j gives 0.
  /// </summary>
  public byte GetGuildNameReceiver(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Wraps the vector's bytes in the underlying buffer as a segment, or returns null when the field
  /// is absent. The bytes are raw, and no text decoding happens here.
  /// </summary>
  public ArraySegment<byte>? GetGuildNameReceiverBytes() { return __vector_as_arraysegment(8); }
  public int GuildNameSenderLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetGuildNameSender(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetGuildNameSenderBytes() { return __vector_as_arraysegment(10); }
  public int LordNameReceiverLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetLordNameReceiver(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetLordNameReceiverBytes() { return __vector_as_arraysegment(12); }
  public int LordNameSenderLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetLordNameSender(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetLordNameSenderBytes() { return __vector_as_arraysegment(14); }
  public int MessageLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetMessage(int j) { int o = __offset(16); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetMessageBytes() { return __vector_as_arraysegment(16); }
  public int ParamLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetParam(int j) { int o = __offset(18); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetParamBytes() { return __vector_as_arraysegment(18); }
  public int ProfilePathLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetProfilePath(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(20); }
  public long GuildIDSender { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// A short takes 2 bytes in the table, so GetShort reads it at the slot's offset from the table
  /// start, with 0 as the default.
  /// </summary>
  public short LordImage { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int LordImgIdxReceiver { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LordImgIdxSend { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short LordLevel { get { int o = __offset(30); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long SendTime { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ServerID { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserIDReceiver { get { int o = __offset(36); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Field index 17 maps to vtable slot 4 + 2 × 17 = 38. A table written with fewer fields has a
  /// shorter vtable, so __offset returns 0 and this reads 0.
  /// </summary>
  public long UserIDSender { get { int o = __offset(38); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<CHAT_INFO_BASE> CreateCHAT_INFO_BASE(FlatBufferBuilder builder,
      long ChatID = 0,
      byte ChatType = 0,
      VectorOffset GuildNameReceiverOffset = default(VectorOffset),
      VectorOffset GuildNameSenderOffset = default(VectorOffset),
      VectorOffset LordNameReceiverOffset = default(VectorOffset),
      VectorOffset LordNameSenderOffset = default(VectorOffset),
      VectorOffset MessageOffset = default(VectorOffset),
      VectorOffset ParamOffset = default(VectorOffset),
      VectorOffset ProfilePathOffset = default(VectorOffset),
      long GuildIDSender = 0,
      short LordImage = 0,
      int LordImgIdxReceiver = 0,
      int LordImgIdxSend = 0,
      short LordLevel = 0,
      long SendTime = 0,
      int ServerID = 0,
      long UserIDReceiver = 0,
      long UserIDSender = 0) {
    // All seven vectors must already have been built at this point, because StartObject opens the
    // table and the builder cannot start a vector until EndObject.
    builder.StartObject(18);
    // Scalars are added by size: the four longs first, then the ints and the 4-byte vector
    // offsets, then the two shorts, and the byte last. This keeps alignment padding small, and it
    // has no effect on slot assignment.
    CHAT_INFO_BASE.AddUserIDSender(builder, UserIDSender);
    CHAT_INFO_BASE.AddUserIDReceiver(builder, UserIDReceiver);
    CHAT_INFO_BASE.AddSendTime(builder, SendTime);
    CHAT_INFO_BASE.AddGuildIDSender(builder, GuildIDSender);
    CHAT_INFO_BASE.AddChatID(builder, ChatID);
    CHAT_INFO_BASE.AddServerID(builder, ServerID);
    CHAT_INFO_BASE.AddLordImgIdxSend(builder, LordImgIdxSend);
    CHAT_INFO_BASE.AddLordImgIdxReceiver(builder, LordImgIdxReceiver);
    // Each vector offset is stored as a 4-byte relative reference. A default VectorOffset (Value
    // 0) matches the Add default, so that field is left out of the table.
    CHAT_INFO_BASE.AddProfilePath(builder, ProfilePathOffset);
    CHAT_INFO_BASE.AddParam(builder, ParamOffset);
    CHAT_INFO_BASE.AddMessage(builder, MessageOffset);
    CHAT_INFO_BASE.AddLordNameSender(builder, LordNameSenderOffset);
    CHAT_INFO_BASE.AddLordNameReceiver(builder, LordNameReceiverOffset);
    CHAT_INFO_BASE.AddGuildNameSender(builder, GuildNameSenderOffset);
    CHAT_INFO_BASE.AddGuildNameReceiver(builder, GuildNameReceiverOffset);
    // The 2-byte shorts come after every 4-byte and 8-byte value, so they need no more than 2
    // bytes of alignment.
    CHAT_INFO_BASE.AddLordLevel(builder, LordLevel);
    CHAT_INFO_BASE.AddLordImage(builder, LordImage);
    CHAT_INFO_BASE.AddChatType(builder, ChatType);
    return CHAT_INFO_BASE.EndCHAT_INFO_BASE(builder);
  }

  /// <summary>
  /// Opens a table with 18 vtable slots. Any Add index must be below 18, and End must be called
  /// before another object or vector is started on the same builder.
  /// </summary>
  public static void StartCHAT_INFO_BASE(FlatBufferBuilder builder) { builder.StartObject(18); }
  public static void AddChatID(FlatBufferBuilder builder, long ChatID) { builder.AddLong(0, ChatID, 0); }
  public static void AddChatType(FlatBufferBuilder builder, byte ChatType) { builder.AddByte(1, ChatType, 0); }
  /// <summary>
  /// Slot index 2 is the field that GuildNameReceiverLength and its getters read at vtable slot 8.
  /// Changing the index here without changing the getters would make readers see a different field.
  /// </summary>
  public static void AddGuildNameReceiver(FlatBufferBuilder builder, VectorOffset GuildNameReceiverOffset) { builder.AddOffset(2, GuildNameReceiverOffset.Value, 0); }
  public static void AddGuildNameSender(FlatBufferBuilder builder, VectorOffset GuildNameSenderOffset) { builder.AddOffset(3, GuildNameSenderOffset.Value, 0); }
  public static void AddLordNameReceiver(FlatBufferBuilder builder, VectorOffset LordNameReceiverOffset) { builder.AddOffset(4, LordNameReceiverOffset.Value, 0); }
  public static void AddLordNameSender(FlatBufferBuilder builder, VectorOffset LordNameSenderOffset) { builder.AddOffset(5, LordNameSenderOffset.Value, 0); }
  public static void AddMessage(FlatBufferBuilder builder, VectorOffset MessageOffset) { builder.AddOffset(6, MessageOffset.Value, 0); }
  public static void AddParam(FlatBufferBuilder builder, VectorOffset ParamOffset) { builder.AddOffset(7, ParamOffset.Value, 0); }
  public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(8, ProfilePathOffset.Value, 0); }
  public static void AddGuildIDSender(FlatBufferBuilder builder, long GuildIDSender) { builder.AddLong(9, GuildIDSender, 0); }
  public static void AddLordImage(FlatBufferBuilder builder, short LordImage) { builder.AddShort(10, LordImage, 0); }
  public static void AddLordImgIdxReceiver(FlatBufferBuilder builder, int LordImgIdxReceiver) { builder.AddInt(11, LordImgIdxReceiver, 0); }
  public static void AddLordImgIdxSend(FlatBufferBuilder builder, int LordImgIdxSend) { builder.AddInt(12, LordImgIdxSend, 0); }
  public static void AddLordLevel(FlatBufferBuilder builder, short LordLevel) { builder.AddShort(13, LordLevel, 0); }
  public static void AddSendTime(FlatBufferBuilder builder, long SendTime) { builder.AddLong(14, SendTime, 0); }
  public static void AddServerID(FlatBufferBuilder builder, int ServerID) { builder.AddInt(15, ServerID, 0); }
  public static void AddUserIDReceiver(FlatBufferBuilder builder, long UserIDReceiver) { builder.AddLong(16, UserIDReceiver, 0); }
  /// <summary>
  /// The last index, 17, matches the getter's slot 38. A value of 0 is not written unless the
  /// builder forces defaults.
  /// </summary>
  public static void AddUserIDSender(FlatBufferBuilder builder, long UserIDSender) { builder.AddLong(17, UserIDSender, 0); }
  /// <summary>
  /// Adds the bytes from last to first because the builder writes back to front. The result is a
  /// vector whose element 0 is data[0]. The six other Create helpers below follow the same pattern.
  /// </summary>
  public static VectorOffset CreateGuildNameReceiverVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Opens a byte vector with 1-byte elements and 1-byte alignment. The caller must then add
  /// numElems bytes in reverse order and finish with builder.EndVector().
  /// </summary>
  public static void StartGuildNameReceiverVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateGuildNameSenderVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameSenderVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateLordNameReceiverVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameReceiverVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateLordNameSenderVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameSenderVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateMessageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartMessageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateParamVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartParamVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// EndObject writes the vtable, removing the slots that were never added, and returns the table's
  /// offset. That offset is wrapped here as a typed Offset.
  /// </summary>
  public static Offset<CHAT_INFO_BASE> EndCHAT_INFO_BASE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CHAT_INFO_BASE>(o);
  }
};


}
