// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries a count, NewCount in slot 0, together with one nested MAILTITLE table in slot 1. The
/// MAILTITLE must be built, and its offset kept, before CreateGS_MAIL_NEW_NFY or
/// StartGS_MAIL_NEW_NFY opens this table. Readers call GetRootAs on the sealed buffer and then read
/// NewCount and Title.
/// </summary>
public sealed class GS_MAIL_NEW_NFY : Table {
  public static GS_MAIL_NEW_NFY GetRootAsGS_MAIL_NEW_NFY(ByteBuffer _bb) { return GetRootAsGS_MAIL_NEW_NFY(_bb, new GS_MAIL_NEW_NFY()); }
  public static GS_MAIL_NEW_NFY GetRootAsGS_MAIL_NEW_NFY(ByteBuffer _bb, GS_MAIL_NEW_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_NEW_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int NewCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public MAILTITLE Title { get { return GetTitle(new MAILTITLE()); } }
  /// <summary>
  /// Title allocates a fresh MAILTITLE on each access, while calling GetTitle with an existing
  /// object reuses it; both return null when no title was written.
  /// </summary>
  public MAILTITLE GetTitle(MAILTITLE obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_MAIL_NEW_NFY> CreateGS_MAIL_NEW_NFY(FlatBufferBuilder builder,
      int NewCount = 0,
      Offset<MAILTITLE> TitleOffset = default(Offset<MAILTITLE>)) {
    builder.StartObject(2);
    // Slot numbers are given to each Add call, so this order affects only the byte layout, not
    // which field each property reads.
    GS_MAIL_NEW_NFY.AddTitle(builder, TitleOffset);
    GS_MAIL_NEW_NFY.AddNewCount(builder, NewCount);
    return GS_MAIL_NEW_NFY.EndGS_MAIL_NEW_NFY(builder);
  }

  public static void StartGS_MAIL_NEW_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddNewCount(FlatBufferBuilder builder, int NewCount) { builder.AddInt(0, NewCount, 0); }
  public static void AddTitle(FlatBufferBuilder builder, Offset<MAILTITLE> TitleOffset) { builder.AddOffset(1, TitleOffset.Value, 0); }
  public static Offset<GS_MAIL_NEW_NFY> EndGS_MAIL_NEW_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_NEW_NFY>(o);
  }
  public static void FinishGS_MAIL_NEW_NFYBuffer(FlatBufferBuilder builder, Offset<GS_MAIL_NEW_NFY> offset) { builder.Finish(offset.Value); }
};


}
