// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view and builder for a mail header with ids, times, flags, two int vectors and two
/// byte vectors; it alone here can finish a buffer with itself as root.
/// </summary>
public sealed class MAILTITLE : Table {
  public static MAILTITLE GetRootAsMAILTITLE(ByteBuffer _bb) { return GetRootAsMAILTITLE(_bb, new MAILTITLE()); }
  /// <summary>
  /// Adds the 32-bit root offset at Position to Position; FinishMAILTITLEBuffer is what writes that
  /// offset.
  /// </summary>
  public static MAILTITLE GetRootAsMAILTITLE(ByteBuffer _bb, MAILTITLE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAILTITLE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long MailID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long SendTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ExpireTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Stored as one byte: non-zero reads as true, an absent field as false.
  /// </summary>
  public bool IsKeep { get { int o = __offset(10); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool IsRead { get { int o = __offset(12); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool HasAppendings { get { int o = __offset(14); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public short MailType { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Single unsigned byte, so it ranges from 0 to 255.
  /// </summary>
  public byte MailCategory { get { int o = __offset(18); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// Element count of the int vector, not its byte size; 0 when absent.
  /// </summary>
  public int OffsetLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j sits at the vector start plus j*4, so j = 2 reads the four bytes starting 8 past the
  /// start; j must stay below OffsetLength.
  /// </summary>
  public int GetOffset(int j) { int o = __offset(20); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetOffsetBytes() { return __vector_as_arraysegment(20); }
  public int Offset2Length { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Same layout as GetOffset over slot 22; j must stay below Offset2Length.
  /// </summary>
  public int GetOffset2(int j) { int o = __offset(22); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetOffset2Bytes() { return __vector_as_arraysegment(22); }
  public int TitleLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// No bounds check: j must stay below TitleLength.
  /// </summary>
  public byte GetTitle(int j) { int o = __offset(24); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(24); }
  public int SummaryLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetSummary(int j) { int o = __offset(26); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetSummaryBytes() { return __vector_as_arraysegment(26); }

  /// <summary>
  /// All four vectors must be created on this builder before this call, since a vector can't be
  /// started while an object is open.
  /// </summary>
  public static Offset<MAILTITLE> CreateMAILTITLE(FlatBufferBuilder builder,
      long MailID = 0,
      long SendTime = 0,
      long ExpireTime = 0,
      bool IsKeep = false,
      bool IsRead = false,
      bool HasAppendings = false,
      short MailType = 0,
      byte MailCategory = 0,
      VectorOffset OffsetOffset = default(VectorOffset),
      VectorOffset Offset2Offset = default(VectorOffset),
      VectorOffset TitleOffset = default(VectorOffset),
      VectorOffset SummaryOffset = default(VectorOffset)) {
    // 12 slots cover field indexes 0 to 11.
    builder.StartObject(12);
    // Longs first, then the four vector offsets, the short, the byte and the bools, so each value
    // lands on its natural alignment with little padding.
    MAILTITLE.AddExpireTime(builder, ExpireTime);
    MAILTITLE.AddSendTime(builder, SendTime);
    MAILTITLE.AddMailID(builder, MailID);
    MAILTITLE.AddSummary(builder, SummaryOffset);
    MAILTITLE.AddTitle(builder, TitleOffset);
    MAILTITLE.AddOffset2(builder, Offset2Offset);
    MAILTITLE.AddOffset(builder, OffsetOffset);
    MAILTITLE.AddMailType(builder, MailType);
    MAILTITLE.AddMailCategory(builder, MailCategory);
    MAILTITLE.AddHasAppendings(builder, HasAppendings);
    MAILTITLE.AddIsRead(builder, IsRead);
    MAILTITLE.AddIsKeep(builder, IsKeep);
    return MAILTITLE.EndMAILTITLE(builder);
  }

  public static void StartMAILTITLE(FlatBufferBuilder builder) { builder.StartObject(12); }
  public static void AddMailID(FlatBufferBuilder builder, long MailID) { builder.AddLong(0, MailID, 0); }
  public static void AddSendTime(FlatBufferBuilder builder, long SendTime) { builder.AddLong(1, SendTime, 0); }
  public static void AddExpireTime(FlatBufferBuilder builder, long ExpireTime) { builder.AddLong(2, ExpireTime, 0); }
  public static void AddIsKeep(FlatBufferBuilder builder, bool IsKeep) { builder.AddBool(3, IsKeep, false); }
  public static void AddIsRead(FlatBufferBuilder builder, bool IsRead) { builder.AddBool(4, IsRead, false); }
  public static void AddHasAppendings(FlatBufferBuilder builder, bool HasAppendings) { builder.AddBool(5, HasAppendings, false); }
  public static void AddMailType(FlatBufferBuilder builder, short MailType) { builder.AddShort(6, MailType, 0); }
  /// <summary>
  /// Writes one unsigned byte at field index 7; a 0 is left out unless the builder forces defaults.
  /// </summary>
  public static void AddMailCategory(FlatBufferBuilder builder, byte MailCategory) { builder.AddByte(7, MailCategory, 0); }
  public static void AddOffset(FlatBufferBuilder builder, VectorOffset OffsetOffset) { builder.AddOffset(8, OffsetOffset.Value, 0); }
  public static void AddOffset2(FlatBufferBuilder builder, VectorOffset Offset2Offset) { builder.AddOffset(9, Offset2Offset.Value, 0); }
  public static void AddTitle(FlatBufferBuilder builder, VectorOffset TitleOffset) { builder.AddOffset(10, TitleOffset.Value, 0); }
  public static void AddSummary(FlatBufferBuilder builder, VectorOffset SummaryOffset) { builder.AddOffset(11, SummaryOffset.Value, 0); }
  /// <summary>
  /// Element size and alignment are both 4; ints are added last to first so they read back in array
  /// order, e.g. {5, 9} is pushed as 9 then 5.
  /// </summary>
  public static VectorOffset CreateOffsetVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this, add exactly numElems ints in reverse order, then call EndVector.
  /// </summary>
  public static void StartOffsetVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateOffset2Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartOffset2Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Reverse byte order for the same reason as the int vectors; an empty array still produces a
  /// present, zero-length vector.
  /// </summary>
  public static VectorOffset CreateTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateSummaryVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartSummaryVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Writes the vtable for the fields added since StartMAILTITLE and returns this table's offset.
  /// </summary>
  public static Offset<MAILTITLE> EndMAILTITLE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAILTITLE>(o);
  }
  /// <summary>
  /// Writes the root offset, with alignment, in front of the data so GetRootAsMAILTITLE can find
  /// the table; call it once, after EndMAILTITLE, with nothing else left open.
  /// </summary>
  public static void FinishMAILTITLEBuffer(FlatBufferBuilder builder, Offset<MAILTITLE> offset) { builder.Finish(offset.Value); }
};


}
