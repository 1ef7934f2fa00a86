/*
 * Reads and writes a request message with a single sbyte field, Type.
 * CreateGS_GUILD_WORK_SUPPORT_LIST_REQ builds the whole table in one call. Finish must follow
 * before the buffer is used, and GetRootAs reads it back.
 */
namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_GUILD_WORK_SUPPORT_LIST_REQ : Table {
  public static GS_GUILD_WORK_SUPPORT_LIST_REQ GetRootAsGS_GUILD_WORK_SUPPORT_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_WORK_SUPPORT_LIST_REQ(_bb, new GS_GUILD_WORK_SUPPORT_LIST_REQ()); }
  public static GS_GUILD_WORK_SUPPORT_LIST_REQ GetRootAsGS_GUILD_WORK_SUPPORT_LIST_REQ(ByteBuffer _bb, GS_GUILD_WORK_SUPPORT_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_WORK_SUPPORT_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A missing field reads as 0, so a reader cannot tell an unset Type from one set to 0.
  /// </summary>
  public sbyte Type { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_GUILD_WORK_SUPPORT_LIST_REQ> CreateGS_GUILD_WORK_SUPPORT_LIST_REQ(FlatBufferBuilder builder,
      sbyte Type = 0) {
    builder.StartObject(1);
    GS_GUILD_WORK_SUPPORT_LIST_REQ.AddType(builder, Type);
    return GS_GUILD_WORK_SUPPORT_LIST_REQ.EndGS_GUILD_WORK_SUPPORT_LIST_REQ(builder);
  }

  public static void StartGS_GUILD_WORK_SUPPORT_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// The last argument is the default. When the value equals 0 and the builder does not force
  /// defaults, the field is left out of the buffer.
  /// </summary>
  public static void AddType(FlatBufferBuilder builder, sbyte Type) { builder.AddSbyte(0, Type, 0); }
  public static Offset<GS_GUILD_WORK_SUPPORT_LIST_REQ> EndGS_GUILD_WORK_SUPPORT_LIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_WORK_SUPPORT_LIST_REQ>(o);
  }
  public static void FinishGS_GUILD_WORK_SUPPORT_LIST_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_WORK_SUPPORT_LIST_REQ> offset) { builder.Finish(offset.Value); }
};


}
