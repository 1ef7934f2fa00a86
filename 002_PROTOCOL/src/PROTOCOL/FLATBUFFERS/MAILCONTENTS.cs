// Written from its callers (IMailContents and the MailContents_* classes), in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view of mail body data with accessors only; its slot numbers have to match the
/// writer's layout, from MailID at slot 4 (index 0) up to ProfilePath at slot 18 (index 7).
/// </summary>
public sealed class MAILCONTENTS : Table {
  public static MAILCONTENTS GetRootAsMAILCONTENTS(ByteBuffer _bb) { return GetRootAsMAILCONTENTS(_bb, new MAILCONTENTS()); }
  /// <summary>
  /// The table start is the 32-bit root offset at Position plus Position.
  /// </summary>
  public static MAILCONTENTS GetRootAsMAILCONTENTS(ByteBuffer _bb, MAILCONTENTS obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAILCONTENTS __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the field is absent, the same as a stored zero.
  /// </summary>
  public long MailID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int LordImageID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Contents, Param, Appendings, LordName, GuildName and ProfilePath are exposed only as a count
  /// and a whole segment, with no per-index getter; each count is 0 when the field is missing.
  /// </summary>
  public int ContentsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns null when absent; otherwise a segment over the shared buffer, valid only while that
  /// buffer is not reused or changed.
  /// </summary>
  public ArraySegment<byte>? GetContentsBytes() { return __vector_as_arraysegment(8); }
  public int ParamLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetParamBytes() { return __vector_as_arraysegment(10); }
  public int AppendingsLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetAppendingsBytes() { return __vector_as_arraysegment(12); }
  public int LordNameLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(14); }
  public int GuildNameLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(16); }
  public int ProfilePathLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(18); }
};


}
