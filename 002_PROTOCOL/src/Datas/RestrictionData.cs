// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// One row pairing a Msg string in slot 0 with a Type number in slot 1.
/// </summary>
public sealed class RestrictionData : Table {
  public static RestrictionData GetRootAsRestrictionData(ByteBuffer _bb) { return GetRootAsRestrictionData(_bb, new RestrictionData()); }
  public static RestrictionData GetRootAsRestrictionData(ByteBuffer _bb, RestrictionData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RestrictionData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns null when no message was added, and only then.
  /// </summary>
  public string Msg { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetMsgBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// Reads 0 both when Type was never added and when 0 was added, since the builder skips default
  /// values.
  /// </summary>
  public int Type { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The message string must be created before this call, because the builder won't make strings
  /// while the object is open.
  /// </summary>
  public static Offset<RestrictionData> CreateRestrictionData(FlatBufferBuilder builder,
      StringOffset msgOffset = default(StringOffset),
      int type = 0) {
    builder.StartObject(2);
    // Type is added before Msg here, but each Add names its slot, so the stored layout reads back
    // the same either way.
    RestrictionData.AddType(builder, type);
    RestrictionData.AddMsg(builder, msgOffset);
    return RestrictionData.EndRestrictionData(builder);
  }

  public static void StartRestrictionData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddMsg(FlatBufferBuilder builder, StringOffset msgOffset) { builder.AddOffset(0, msgOffset.Value, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(1, type, 0); }
  public static Offset<RestrictionData> EndRestrictionData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RestrictionData>(o);
  }
};


}
