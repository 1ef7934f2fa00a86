namespace PROTOCOL.FLATBUFFERS {
using global::System;
using global::FlatBuffers;

public sealed class GS_SOCIAL_LOGIN_STATUS_ACK : Table {
  public static GS_SOCIAL_LOGIN_STATUS_ACK GetRootAsGS_SOCIAL_LOGIN_STATUS_ACK(ByteBuffer _bb) { return GetRootAsGS_SOCIAL_LOGIN_STATUS_ACK(_bb, new GS_SOCIAL_LOGIN_STATUS_ACK()); }
  public static GS_SOCIAL_LOGIN_STATUS_ACK GetRootAsGS_SOCIAL_LOGIN_STATUS_ACK(ByteBuffer _bb, GS_SOCIAL_LOGIN_STATUS_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SOCIAL_LOGIN_STATUS_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter here treats a missing field and a stored 0 the same way, because the Add methods
  /// skip writing a value equal to the default 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Guest { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short GooglePlus { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short Facebook { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public sbyte FacebookMail { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_SOCIAL_LOGIN_STATUS_ACK> CreateGS_SOCIAL_LOGIN_STATUS_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short Guest = 0,
      short GooglePlus = 0,
      short Facebook = 0,
      sbyte FacebookMail = 0) {
    // Fields are added from widest to narrowest: the int first, then the shorts, then the sbyte.
    // This keeps alignment padding small. The order of the Add calls does not change what readers
    // get.
    builder.StartObject(5);
    GS_SOCIAL_LOGIN_STATUS_ACK.AddResult(builder, Result);
    GS_SOCIAL_LOGIN_STATUS_ACK.AddFacebook(builder, Facebook);
    GS_SOCIAL_LOGIN_STATUS_ACK.AddGooglePlus(builder, GooglePlus);
    GS_SOCIAL_LOGIN_STATUS_ACK.AddGuest(builder, Guest);
    GS_SOCIAL_LOGIN_STATUS_ACK.AddFacebookMail(builder, FacebookMail);
    return GS_SOCIAL_LOGIN_STATUS_ACK.EndGS_SOCIAL_LOGIN_STATUS_ACK(builder);
  }

  /// <summary>
  /// StartObject(5) reserves vtable room for field ids 0 through 4. Every Add for this table must
  /// come between this call and End.
  /// </summary>
  public static void StartGS_SOCIAL_LOGIN_STATUS_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGuest(FlatBufferBuilder builder, short Guest) { builder.AddShort(1, Guest, 0); }
  public static void AddGooglePlus(FlatBufferBuilder builder, short GooglePlus) { builder.AddShort(2, GooglePlus, 0); }
  public static void AddFacebook(FlatBufferBuilder builder, short Facebook) { builder.AddShort(3, Facebook, 0); }
  /// <summary>
  /// The sbyte range is -128 to 127. A value of 0 is not written at all.
  /// </summary>
  public static void AddFacebookMail(FlatBufferBuilder builder, sbyte FacebookMail) { builder.AddSbyte(4, FacebookMail, 0); }
  public static Offset<GS_SOCIAL_LOGIN_STATUS_ACK> EndGS_SOCIAL_LOGIN_STATUS_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SOCIAL_LOGIN_STATUS_ACK>(o);
  }
  public static void FinishGS_SOCIAL_LOGIN_STATUS_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SOCIAL_LOGIN_STATUS_ACK> offset) { builder.Finish(offset.Value); }
};


}
