/*
 * Reads and writes a FlatBuffers table whose only field is an int Result. Build it with
 * CreateGS_GUILD_MEMBER_APPLY_CANCEL_ACK and FinishGS_GUILD_MEMBER_APPLY_CANCEL_ACKBuffer, and
 * read it with GetRootAsGS_GUILD_MEMBER_APPLY_CANCEL_ACK.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_GUILD_MEMBER_APPLY_CANCEL_ACK : Table {
  public static GS_GUILD_MEMBER_APPLY_CANCEL_ACK GetRootAsGS_GUILD_MEMBER_APPLY_CANCEL_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_APPLY_CANCEL_ACK(_bb, new GS_GUILD_MEMBER_APPLY_CANCEL_ACK()); }
  /// <summary>
  /// Locates the table by adding the 32-bit offset at Position to Position; the obj overload reuses
  /// an accessor instead of allocating one.
  /// </summary>
  public static GS_GUILD_MEMBER_APPLY_CANCEL_ACK GetRootAsGS_GUILD_MEMBER_APPLY_CANCEL_ACK(ByteBuffer _bb, GS_GUILD_MEMBER_APPLY_CANCEL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_APPLY_CANCEL_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4. By default AddResult does not write a Result of 0, and the
  /// missing field reads back as 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GUILD_MEMBER_APPLY_CANCEL_ACK> CreateGS_GUILD_MEMBER_APPLY_CANCEL_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_GUILD_MEMBER_APPLY_CANCEL_ACK.AddResult(builder, Result);
    return GS_GUILD_MEMBER_APPLY_CANCEL_ACK.EndGS_GUILD_MEMBER_APPLY_CANCEL_ACK(builder);
  }

  public static void StartGS_GUILD_MEMBER_APPLY_CANCEL_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_GUILD_MEMBER_APPLY_CANCEL_ACK> EndGS_GUILD_MEMBER_APPLY_CANCEL_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_APPLY_CANCEL_ACK>(o);
  }
  public static void FinishGS_GUILD_MEMBER_APPLY_CANCEL_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_APPLY_CANCEL_ACK> offset) { builder.Finish(offset.Value); }
};


}
