/*
 * A one-field FlatBuffers table carrying the requested OpenPrivacy flag. Read it through
 * GetRootAs; build it through Create, or through Start, Add, End and then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// REQ
public sealed class GS_LORD_PRIVACY_SET_REQ : Table {
  public static GS_LORD_PRIVACY_SET_REQ GetRootAsGS_LORD_PRIVACY_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_LORD_PRIVACY_SET_REQ(_bb, new GS_LORD_PRIVACY_SET_REQ()); }
  public static GS_LORD_PRIVACY_SET_REQ GetRootAsGS_LORD_PRIVACY_SET_REQ(ByteBuffer _bb, GS_LORD_PRIVACY_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_PRIVACY_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// 1:공개, 0:비공개
  public sbyte OpenPrivacy { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_LORD_PRIVACY_SET_REQ> CreateGS_LORD_PRIVACY_SET_REQ(FlatBufferBuilder builder,
      sbyte OpenPrivacy = 0) {
    // StartObject(1) reserves one vtable slot. OpenPrivacy uses slot 0, which is read back at
    // vtable offset 4. A value of 0 equals the default and is not written, but it still reads back
    // as 0.
    builder.StartObject(1);
    GS_LORD_PRIVACY_SET_REQ.AddOpenPrivacy(builder, OpenPrivacy);
    return GS_LORD_PRIVACY_SET_REQ.EndGS_LORD_PRIVACY_SET_REQ(builder);
  }

  public static void StartGS_LORD_PRIVACY_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddOpenPrivacy(FlatBufferBuilder builder, sbyte OpenPrivacy) { builder.AddSbyte(0, OpenPrivacy, 0); }
  public static Offset<GS_LORD_PRIVACY_SET_REQ> EndGS_LORD_PRIVACY_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_PRIVACY_SET_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs later reads from the buffer's Position.
  /// </summary>
  public static void FinishGS_LORD_PRIVACY_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_LORD_PRIVACY_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
