// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries a vector of 64-bit MailID values as its only field. Build the vector with
/// CreateMailIDVector first, then call Create, or call Start, AddMailID and End.
/// </summary>
public sealed class GS_MAIL_APPENDING_GET_REQ : Table {
  public static GS_MAIL_APPENDING_GET_REQ GetRootAsGS_MAIL_APPENDING_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_MAIL_APPENDING_GET_REQ(_bb, new GS_MAIL_APPENDING_GET_REQ()); }
  public static GS_MAIL_APPENDING_GET_REQ GetRootAsGS_MAIL_APPENDING_GET_REQ(ByteBuffer _bb, GS_MAIL_APPENDING_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_APPENDING_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MailIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each ID takes eight bytes, so ID j is read at the vector start plus j*8; j=2 reads 16 bytes
  /// in. j is expected below MailIDLength, and 0 comes back when the vector is absent.
  /// </summary>
  public long GetMailID(int j) { int o = __offset(4); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetMailIDBytes() { return __vector_as_arraysegment(4); }

  public static Offset<GS_MAIL_APPENDING_GET_REQ> CreateGS_MAIL_APPENDING_GET_REQ(FlatBufferBuilder builder,
      VectorOffset MailIDOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_MAIL_APPENDING_GET_REQ.AddMailID(builder, MailIDOffset);
    return GS_MAIL_APPENDING_GET_REQ.EndGS_MAIL_APPENDING_GET_REQ(builder);
  }

  public static void StartGS_MAIL_APPENDING_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddMailID(FlatBufferBuilder builder, VectorOffset MailIDOffset) { builder.AddOffset(0, MailIDOffset.Value, 0); }
  /// <summary>
  /// Starts an eight-byte-aligned vector and adds the IDs from last to first, because the builder
  /// fills backward. {100,200} goes in as 200 then 100 and reads back as 100, 200.
  /// </summary>
  public static VectorOffset CreateMailIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartMailIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static Offset<GS_MAIL_APPENDING_GET_REQ> EndGS_MAIL_APPENDING_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_APPENDING_GET_REQ>(o);
  }
};


}
