/*
 * Reads and writes a two-field FlatBuffers table holding a Result code and an OpenPrivacy flag. To
 * read, call GetRootAs on a finished buffer to find the root table; each property then looks up
 * its field through the table's vtable. To write, call the Create helper, or call Start, the Add
 * methods and End in that order, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// ACK
public sealed class GS_LORD_PRIVACY_SET_ACK : Table {
  public static GS_LORD_PRIVACY_SET_ACK GetRootAsGS_LORD_PRIVACY_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_LORD_PRIVACY_SET_ACK(_bb, new GS_LORD_PRIVACY_SET_ACK()); }
  /// <summary>
  /// The int at the buffer's Position is the root table's offset relative to that Position. For
  /// example, Position 0 holding 12 places the table at byte 12. Passing an existing obj reuses
  /// that wrapper instead of allocating a new one.
  /// </summary>
  public static GS_LORD_PRIVACY_SET_ACK GetRootAsGS_LORD_PRIVACY_SET_ACK(ByteBuffer _bb, GS_LORD_PRIVACY_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_PRIVACY_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 maps to field 0. If the field is absent, for example because the writer passed
  /// the default 0 and the builder skipped it, the getter returns 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 1:공개, 0:비공개
  public sbyte OpenPrivacy { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_LORD_PRIVACY_SET_ACK> CreateGS_LORD_PRIVACY_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      sbyte OpenPrivacy = 0) {
    builder.StartObject(2);
    GS_LORD_PRIVACY_SET_ACK.AddResult(builder, Result);
    GS_LORD_PRIVACY_SET_ACK.AddOpenPrivacy(builder, OpenPrivacy);
    return GS_LORD_PRIVACY_SET_ACK.EndGS_LORD_PRIVACY_SET_ACK(builder);
  }

  public static void StartGS_LORD_PRIVACY_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddOpenPrivacy(FlatBufferBuilder builder, sbyte OpenPrivacy) { builder.AddSbyte(1, OpenPrivacy, 0); }
  public static Offset<GS_LORD_PRIVACY_SET_ACK> EndGS_LORD_PRIVACY_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_PRIVACY_SET_ACK>(o);
  }
  public static void FinishGS_LORD_PRIVACY_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORD_PRIVACY_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
