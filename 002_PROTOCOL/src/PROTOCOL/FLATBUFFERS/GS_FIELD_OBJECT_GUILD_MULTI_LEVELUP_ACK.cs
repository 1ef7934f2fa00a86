// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A reply holding a vector of FIELD_OBJECT_GUILD tables and two ints, RelocationPoint and
/// Relocationtime. A reader takes the count from GuildObjectInfoLength, then calls
/// GetGuildObjectInfo for each index from 0 to count - 1. A writer ends every FIELD_OBJECT_GUILD
/// and the vector before starting this table.
/// </summary>
public sealed class GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK : Table {
  public static GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK GetRootAsGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(_bb, new GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK()); }
  public static GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK GetRootAsGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(ByteBuffer _bb, GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int GuildObjectInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Creates a new FIELD_OBJECT_GUILD each call, so every returned entry stays independent of the
  /// others.
  /// </summary>
  public FIELD_OBJECT_GUILD GetGuildObjectInfo(int j) { return GetGuildObjectInfo(new FIELD_OBJECT_GUILD(), j); }
  /// <summary>
  /// __indirect follows the 4-byte offset at __vector(o) + j * 4, so j = 3 reads the slot 12 bytes
  /// into the vector data. The obj passed in is re-pointed and returned, so reusing it across calls
  /// keeps only the latest entry.
  /// </summary>
  public FIELD_OBJECT_GUILD GetGuildObjectInfo(FIELD_OBJECT_GUILD obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RelocationPoint { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Relocationtime { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK> CreateGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(FlatBufferBuilder builder,
      VectorOffset GuildObjectInfoOffset = default(VectorOffset),
      int RelocationPoint = 0,
      int Relocationtime = 0) {
    // All three fields are 4 bytes wide and go in by descending index: Relocationtime (2),
    // RelocationPoint (1), then the vector offset (0).
    builder.StartObject(3);
    GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK.AddRelocationtime(builder, Relocationtime);
    GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK.AddRelocationPoint(builder, RelocationPoint);
    // If GuildObjectInfoOffset is left at its default, its Value 0 equals the default given to
    // AddOffset, so the field is left absent.
    GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK.AddGuildObjectInfo(builder, GuildObjectInfoOffset);
    return GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK.EndGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(builder);
  }

  public static void StartGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddGuildObjectInfo(FlatBufferBuilder builder, VectorOffset GuildObjectInfoOffset) { builder.AddOffset(0, GuildObjectInfoOffset.Value, 0); }
  public static void AddRelocationPoint(FlatBufferBuilder builder, int RelocationPoint) { builder.AddInt(1, RelocationPoint, 0); }
  public static void AddRelocationtime(FlatBufferBuilder builder, int Relocationtime) { builder.AddInt(2, Relocationtime, 0); }
  /// <summary>
  /// Every FIELD_OBJECT_GUILD must be ended before this vector starts, because the builder allows
  /// only one open table or vector at a time. Offsets are added in reverse so that data[0] ends up
  /// at index 0.
  /// </summary>
  public static VectorOffset CreateGuildObjectInfoVector(FlatBufferBuilder builder, Offset<FIELD_OBJECT_GUILD>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildObjectInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK> EndGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK>(o);
  }
  /// <summary>
  /// Makes this table the root of the builder's buffer, ready to be read with
  /// GetRootAsGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK.
  /// </summary>
  public static void FinishGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK> offset) { builder.Finish(offset.Value); }
};


}
