// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a one-field FlatBuffers table holding an int Kind in slot 0. It is read through
/// GetRootAsDailyEventInfoData or __init, and written with CreateDailyEventInfoData or with Start,
/// AddKind and End on one builder.
/// </summary>
public sealed class DailyEventInfoData : Table {
  public static DailyEventInfoData GetRootAsDailyEventInfoData(ByteBuffer _bb) { return GetRootAsDailyEventInfoData(_bb, new DailyEventInfoData()); }
  public static DailyEventInfoData GetRootAsDailyEventInfoData(ByteBuffer _bb, DailyEventInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DailyEventInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4; if the field was never written, the getter returns 0.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<DailyEventInfoData> CreateDailyEventInfoData(FlatBufferBuilder builder,
      int kind = 0) {
    builder.StartObject(1);
    DailyEventInfoData.AddKind(builder, kind);
    return DailyEventInfoData.EndDailyEventInfoData(builder);
  }

  public static void StartDailyEventInfoData(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Because the default is 0, a kind of 0 is not stored unless the builder forces defaults, yet
  /// readers still get 0 back.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static Offset<DailyEventInfoData> EndDailyEventInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DailyEventInfoData>(o);
  }
};


}
