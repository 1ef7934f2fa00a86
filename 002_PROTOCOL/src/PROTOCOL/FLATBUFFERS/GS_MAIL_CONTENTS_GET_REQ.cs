// Written from its caller (HttpMail.RequestMailContentsGet), in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a FlatBuffers table holding two 64-bit integers, MailID in slot 0 and BattleID
/// in slot 1. A sender builds it on a FlatBufferBuilder, either with CreateGS_MAIL_CONTENTS_GET_REQ
/// or with the Start, Add and End calls, and gets back an offset. A receiver calls GetRootAs on the
/// sealed buffer and reads each property, which decodes straight from the shared ByteBuffer.
/// </summary>
public sealed class GS_MAIL_CONTENTS_GET_REQ : Table {
  public static GS_MAIL_CONTENTS_GET_REQ GetRootAsGS_MAIL_CONTENTS_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_MAIL_CONTENTS_GET_REQ(_bb, new GS_MAIL_CONTENTS_GET_REQ()); }
  public static GS_MAIL_CONTENTS_GET_REQ GetRootAsGS_MAIL_CONTENTS_GET_REQ(ByteBuffer _bb, GS_MAIL_CONTENTS_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MAIL_CONTENTS_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0 and 6 is slot 1 (4 + 2 × slot); a field left out of the buffer reads
  /// back as 0.
  /// </summary>
  public long MailID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BattleID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_MAIL_CONTENTS_GET_REQ> CreateGS_MAIL_CONTENTS_GET_REQ(FlatBufferBuilder builder,
      long MailID = 0,
      long BattleID = 0) {
    builder.StartObject(2);
    // Each Add names its slot, so the order of these calls changes only where bytes land, not
    // which property returns which value.
    AddBattleID(builder, BattleID);
    AddMailID(builder, MailID);
    return EndGS_MAIL_CONTENTS_GET_REQ(builder);
  }

  public static void StartGS_MAIL_CONTENTS_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddMailID(FlatBufferBuilder builder, long MailID) { builder.AddLong(0, MailID, 0); }
  public static void AddBattleID(FlatBufferBuilder builder, long BattleID) { builder.AddLong(1, BattleID, 0); }
  public static Offset<GS_MAIL_CONTENTS_GET_REQ> EndGS_MAIL_CONTENTS_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MAIL_CONTENTS_GET_REQ>(o);
  }
};


}
