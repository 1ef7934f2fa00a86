// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries four 32-bit counts in a FlatBuffers table: CountGuild, CountMessage, CountNotice and
/// CountReport in slots 0 to 3. Writers build it with CreateGS_MAIL_COUNT_GET_ACK or the Start, Add
/// and End calls, then seal the buffer with FinishGS_MAIL_COUNT_GET_ACKBuffer. Readers get a view
/// with GetRootAs and read each count from the ByteBuffer. The same table is also nested inside
/// GS_MAIL_COUNT_NFY as its Data field.
/// </summary>
public sealed class GS_MAIL_COUNT_GET_ACK : Table {
  public static GS_MAIL_COUNT_GET_ACK GetRootAsGS_MAIL_COUNT_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_MAIL_COUNT_GET_ACK(_bb, new GS_MAIL_COUNT_GET_ACK()); }
  /// <summary>
  /// The four bytes at Position hold the offset to the root table, so with Position 0 and a stored
  /// 20 the view starts at 20; this holds only for a buffer sealed by Finish.
  /// </summary>
  public static GS_MAIL_COUNT_GET_ACK GetRootAsGS_MAIL_COUNT_GET_ACK(ByteBuffer _bb, GS_MAIL_COUNT_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_COUNT_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CountGuild { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CountMessage { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CountNotice { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// CountReport sits in slot 3, at vtable offset 10 (4 + 2 × 3).
  /// </summary>
  public int CountReport { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MAIL_COUNT_GET_ACK> CreateGS_MAIL_COUNT_GET_ACK(FlatBufferBuilder builder,
      int CountGuild = 0,
      int CountMessage = 0,
      int CountNotice = 0,
      int CountReport = 0) {
    builder.StartObject(4);
    // AddInt with a default of 0 writes nothing for a zero count, and the getters return 0 for an
    // absent field, so a zero still reads back as 0 without taking space.
    GS_MAIL_COUNT_GET_ACK.AddCountReport(builder, CountReport);
    GS_MAIL_COUNT_GET_ACK.AddCountNotice(builder, CountNotice);
    GS_MAIL_COUNT_GET_ACK.AddCountMessage(builder, CountMessage);
    GS_MAIL_COUNT_GET_ACK.AddCountGuild(builder, CountGuild);
    return GS_MAIL_COUNT_GET_ACK.EndGS_MAIL_COUNT_GET_ACK(builder);
  }

  public static void StartGS_MAIL_COUNT_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddCountGuild(FlatBufferBuilder builder, int CountGuild) { builder.AddInt(0, CountGuild, 0); }
  public static void AddCountMessage(FlatBufferBuilder builder, int CountMessage) { builder.AddInt(1, CountMessage, 0); }
  public static void AddCountNotice(FlatBufferBuilder builder, int CountNotice) { builder.AddInt(2, CountNotice, 0); }
  public static void AddCountReport(FlatBufferBuilder builder, int CountReport) { builder.AddInt(3, CountReport, 0); }
  public static Offset<GS_MAIL_COUNT_GET_ACK> EndGS_MAIL_COUNT_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_COUNT_GET_ACK>(o);
  }
  public static void FinishGS_MAIL_COUNT_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MAIL_COUNT_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
