namespace PROTOCOL.FLATBUFFERS {
using global::System;
using global::FlatBuffers;

public sealed class GS_SOCIAL_LOGIN_STATUS_REQ : Table {
  public static GS_SOCIAL_LOGIN_STATUS_REQ GetRootAsGS_SOCIAL_LOGIN_STATUS_REQ(ByteBuffer _bb) { return GetRootAsGS_SOCIAL_LOGIN_STATUS_REQ(_bb, new GS_SOCIAL_LOGIN_STATUS_REQ()); }
  /// <summary>
  /// Adds the stored root offset to Position to find the table. Reusing obj avoids allocating a new
  /// accessor per message.
  /// </summary>
  public static GS_SOCIAL_LOGIN_STATUS_REQ GetRootAsGS_SOCIAL_LOGIN_STATUS_REQ(ByteBuffer _bb, GS_SOCIAL_LOGIN_STATUS_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SOCIAL_LOGIN_STATUS_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short Guest { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short GooglePlus { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Facebook { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_SOCIAL_LOGIN_STATUS_REQ> CreateGS_SOCIAL_LOGIN_STATUS_REQ(FlatBufferBuilder builder,
      short Guest = 0,
      short GooglePlus = 0,
      short Facebook = 0) {
    // All three fields are shorts of equal width, so the reverse order of the Add calls affects
    // only the byte layout.
    builder.StartObject(3);
    GS_SOCIAL_LOGIN_STATUS_REQ.AddFacebook(builder, Facebook);
    GS_SOCIAL_LOGIN_STATUS_REQ.AddGooglePlus(builder, GooglePlus);
    GS_SOCIAL_LOGIN_STATUS_REQ.AddGuest(builder, Guest);
    return GS_SOCIAL_LOGIN_STATUS_REQ.EndGS_SOCIAL_LOGIN_STATUS_REQ(builder);
  }

  public static void StartGS_SOCIAL_LOGIN_STATUS_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// Because the default is 0, a Guest of 0 is not stored. It reads back as 0 through the
  /// absent-field path of the getter.
  /// </summary>
  public static void AddGuest(FlatBufferBuilder builder, short Guest) { builder.AddShort(0, Guest, 0); }
  public static void AddGooglePlus(FlatBufferBuilder builder, short GooglePlus) { builder.AddShort(1, GooglePlus, 0); }
  public static void AddFacebook(FlatBufferBuilder builder, short Facebook) { builder.AddShort(2, Facebook, 0); }
  public static Offset<GS_SOCIAL_LOGIN_STATUS_REQ> EndGS_SOCIAL_LOGIN_STATUS_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SOCIAL_LOGIN_STATUS_REQ>(o);
  }
  public static void FinishGS_SOCIAL_LOGIN_STATUS_REQBuffer(FlatBufferBuilder builder, Offset<GS_SOCIAL_LOGIN_STATUS_REQ> offset) { builder.Finish(offset.Value); }
};


}
