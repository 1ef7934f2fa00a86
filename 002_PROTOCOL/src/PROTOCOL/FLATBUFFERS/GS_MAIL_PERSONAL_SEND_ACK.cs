// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a receiver name as a raw byte vector in slot 0 and two 32-bit integers, Result in slot 1
/// and ToGuildMember in slot 2. The name bytes are written with CreateReceiverNameVector before
/// CreateGS_MAIL_PERSONAL_SEND_ACK opens the table, and FinishGS_MAIL_PERSONAL_SEND_ACKBuffer seals
/// it. A reader takes the name one byte at a time with GetReceiverName, or as one segment with
/// GetReceiverNameBytes.
/// </summary>
public sealed class GS_MAIL_PERSONAL_SEND_ACK : Table {
  public static GS_MAIL_PERSONAL_SEND_ACK GetRootAsGS_MAIL_PERSONAL_SEND_ACK(ByteBuffer _bb) { return GetRootAsGS_MAIL_PERSONAL_SEND_ACK(_bb, new GS_MAIL_PERSONAL_SEND_ACK()); }
  public static GS_MAIL_PERSONAL_SEND_ACK GetRootAsGS_MAIL_PERSONAL_SEND_ACK(ByteBuffer _bb, GS_MAIL_PERSONAL_SEND_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_PERSONAL_SEND_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ReceiverNameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are single bytes, so byte j is at vector start + j. Callers keep j below
  /// ReceiverNameLength, since nothing checks it here. An absent name gives 0 both here and for the
  /// length.
  /// </summary>
  public byte GetReceiverName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns null when the name was never written; otherwise the segment covers exactly
  /// ReceiverNameLength raw bytes, with no decoding to a string.
  /// </summary>
  public ArraySegment<byte>? GetReceiverNameBytes() { return __vector_as_arraysegment(4); }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Both ints read 0 when left out or when written as 0, because AddInt skips a value equal to its
  /// default of 0.
  /// </summary>
  public int ToGuildMember { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MAIL_PERSONAL_SEND_ACK> CreateGS_MAIL_PERSONAL_SEND_ACK(FlatBufferBuilder builder,
      VectorOffset ReceiverNameOffset = default(VectorOffset),
      int Result = 0,
      int ToGuildMember = 0) {
    builder.StartObject(3);
    GS_MAIL_PERSONAL_SEND_ACK.AddToGuildMember(builder, ToGuildMember);
    GS_MAIL_PERSONAL_SEND_ACK.AddResult(builder, Result);
    GS_MAIL_PERSONAL_SEND_ACK.AddReceiverName(builder, ReceiverNameOffset);
    return GS_MAIL_PERSONAL_SEND_ACK.EndGS_MAIL_PERSONAL_SEND_ACK(builder);
  }

  public static void StartGS_MAIL_PERSONAL_SEND_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddReceiverName(FlatBufferBuilder builder, VectorOffset ReceiverNameOffset) { builder.AddOffset(0, ReceiverNameOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static void AddToGuildMember(FlatBufferBuilder builder, int ToGuildMember) { builder.AddInt(2, ToGuildMember, 0); }
  /// <summary>
  /// Bytes are pushed last to first because the builder writes backwards, so [1, 2, 3] is stored
  /// and read as 1, 2, 3; an empty array still yields a valid empty vector.
  /// </summary>
  public static VectorOffset CreateReceiverNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// For manual building, the caller adds exactly numElems bytes after this, last first, and then
  /// calls the builder's EndVector to get the offset.
  /// </summary>
  public static void StartReceiverNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_MAIL_PERSONAL_SEND_ACK> EndGS_MAIL_PERSONAL_SEND_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_PERSONAL_SEND_ACK>(o);
  }
  public static void FinishGS_MAIL_PERSONAL_SEND_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MAIL_PERSONAL_SEND_ACK> offset) { builder.Finish(offset.Value); }
};


}
