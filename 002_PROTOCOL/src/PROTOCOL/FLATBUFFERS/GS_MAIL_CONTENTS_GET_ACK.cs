// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries a nested MAILCONTENTS table and an int NewCount. Build MAILCONTENTS first, pass its
/// offset to Create, and finish with FinishGS_MAIL_CONTENTS_GET_ACKBuffer so the receiver's
/// GetRootAs finds this table at the buffer root.
/// </summary>
public sealed class GS_MAIL_CONTENTS_GET_ACK : Table {
  public static GS_MAIL_CONTENTS_GET_ACK GetRootAsGS_MAIL_CONTENTS_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_MAIL_CONTENTS_GET_ACK(_bb, new GS_MAIL_CONTENTS_GET_ACK()); }
  public static GS_MAIL_CONTENTS_GET_ACK GetRootAsGS_MAIL_CONTENTS_GET_ACK(ByteBuffer _bb, GS_MAIL_CONTENTS_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_CONTENTS_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public MAILCONTENTS Contents { get { return GetContents(new MAILCONTENTS()); } }
  /// <summary>
  /// Follows the stored offset to MAILCONTENTS and returns null when the field was never written,
  /// so callers check for null before reading it.
  /// </summary>
  public MAILCONTENTS GetContents(MAILCONTENTS obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int NewCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MAIL_CONTENTS_GET_ACK> CreateGS_MAIL_CONTENTS_GET_ACK(FlatBufferBuilder builder,
      Offset<MAILCONTENTS> ContentsOffset = default(Offset<MAILCONTENTS>),
      int NewCount = 0) {
    // NewCount goes in before the Contents offset. Both are four bytes, and each Add names its own
    // slot, so this order affects neither padding nor where the reader looks.
    builder.StartObject(2);
    GS_MAIL_CONTENTS_GET_ACK.AddNewCount(builder, NewCount);
    GS_MAIL_CONTENTS_GET_ACK.AddContents(builder, ContentsOffset);
    return GS_MAIL_CONTENTS_GET_ACK.EndGS_MAIL_CONTENTS_GET_ACK(builder);
  }

  public static void StartGS_MAIL_CONTENTS_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddContents(FlatBufferBuilder builder, Offset<MAILCONTENTS> ContentsOffset) { builder.AddOffset(0, ContentsOffset.Value, 0); }
  public static void AddNewCount(FlatBufferBuilder builder, int NewCount) { builder.AddInt(1, NewCount, 0); }
  public static Offset<GS_MAIL_CONTENTS_GET_ACK> EndGS_MAIL_CONTENTS_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_CONTENTS_GET_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_MAIL_CONTENTS_GET_ACK reads back to find this table.
  /// </summary>
  public static void FinishGS_MAIL_CONTENTS_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MAIL_CONTENTS_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
