/*
 * Stores a table of two longs, StartGold and EndGold, an int Coefficient, and two byte vectors,
 * MailTitle and MailDesc. Each vector is read one byte at a time with GetMailTitle or GetMailDesc,
 * bounded by its Length property. It can also be read whole via the Bytes methods, which return
 * null when the field is absent. To build the table, both vectors must first be created with
 * CreateMailTitleVector and CreateMailDescVector while no table is open. Their offsets then go to
 * CreatePAYBACK_EVENT_REWARDINFO, or to AddMailTitle and AddMailDesc between
 * StartPAYBACK_EVENT_REWARDINFO and EndPAYBACK_EVENT_REWARDINFO.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class PAYBACK_EVENT_REWARDINFO : Table {
  public static PAYBACK_EVENT_REWARDINFO GetRootAsPAYBACK_EVENT_REWARDINFO(ByteBuffer _bb) { return GetRootAsPAYBACK_EVENT_REWARDINFO(_bb, new PAYBACK_EVENT_REWARDINFO()); }
  public static PAYBACK_EVENT_REWARDINFO GetRootAsPAYBACK_EVENT_REWARDINFO(ByteBuffer _bb, PAYBACK_EVENT_REWARDINFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PAYBACK_EVENT_REWARDINFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long StartGold { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long EndGold { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Coefficient { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Elements are single bytes, so index j sits j bytes past the vector start. j is used as given,
  /// so callers keep it below MailTitleLength. An absent vector yields 0 for any j.
  /// </summary>
  public byte GetMailTitle(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int MailTitleLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetMailTitleBytes() { return __vector_as_arraysegment(10); }
  public byte GetMailDesc(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int MailDescLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetMailDescBytes() { return __vector_as_arraysegment(12); }

  public static Offset<PAYBACK_EVENT_REWARDINFO> CreatePAYBACK_EVENT_REWARDINFO(FlatBufferBuilder builder,
      long StartGold = 0,
      long EndGold = 0,
      int Coefficient = 0,
      VectorOffset MailTitleOffset = default(VectorOffset),
      VectorOffset MailDescOffset = default(VectorOffset)) {
    // The longs come first, then the two 4-byte vector offsets and the int, which keeps padding
    // small. A default VectorOffset has Value 0, which AddOffset treats as the default, so that
    // vector field is left unwritten.
    builder.StartObject(5);
    PAYBACK_EVENT_REWARDINFO.AddEndGold(builder, EndGold);
    PAYBACK_EVENT_REWARDINFO.AddStartGold(builder, StartGold);
    PAYBACK_EVENT_REWARDINFO.AddMailDesc(builder, MailDescOffset);
    PAYBACK_EVENT_REWARDINFO.AddMailTitle(builder, MailTitleOffset);
    PAYBACK_EVENT_REWARDINFO.AddCoefficient(builder, Coefficient);
    return PAYBACK_EVENT_REWARDINFO.EndPAYBACK_EVENT_REWARDINFO(builder);
  }

  public static void StartPAYBACK_EVENT_REWARDINFO(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddStartGold(FlatBufferBuilder builder, long StartGold) { builder.AddLong(0, StartGold, 0); }
  public static void AddEndGold(FlatBufferBuilder builder, long EndGold) { builder.AddLong(1, EndGold, 0); }
  public static void AddCoefficient(FlatBufferBuilder builder, int Coefficient) { builder.AddInt(2, Coefficient, 0); }
  public static void AddMailTitle(FlatBufferBuilder builder, VectorOffset MailTitleOffset) { builder.AddOffset(3, MailTitleOffset.Value, 0); }
  /// <summary>
  /// Bytes are added last to first because the builder grows backwards: {10, 20} is added as 20
  /// then 10 and reads back as 10, 20. An empty array still yields a stored zero-length vector, so
  /// GetMailTitleBytes returns an empty segment rather than null.
  /// </summary>
  public static VectorOffset CreateMailTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartMailTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddMailDesc(FlatBufferBuilder builder, VectorOffset MailDescOffset) { builder.AddOffset(4, MailDescOffset.Value, 0); }
  public static VectorOffset CreateMailDescVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartMailDescVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<PAYBACK_EVENT_REWARDINFO> EndPAYBACK_EVENT_REWARDINFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PAYBACK_EVENT_REWARDINFO>(o);
  }
};


}
