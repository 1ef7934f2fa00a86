// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table with one int field, Kind, which is read in place from a ByteBuffer and
/// written with a FlatBufferBuilder. Readers point the object at a table through
/// GetRootAsFreeRewardData or __init. Writers call CreateFreeRewardData, or StartFreeRewardData,
/// AddKind and EndFreeRewardData in that order, and collect the returned offsets into a
/// FreeRewardDatas vector.
/// </summary>
public sealed class FreeRewardData : Table {
  public static FreeRewardData GetRootAsFreeRewardData(ByteBuffer _bb) { return GetRootAsFreeRewardData(_bb, new FreeRewardData()); }
  public static FreeRewardData GetRootAsFreeRewardData(ByteBuffer _bb, FreeRewardData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FreeRewardData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) reads vtable slot 4, which belongs to field 0. If that slot is empty the getter
  /// returns 0, so a stored 0 and a missing Kind read back the same.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<FreeRewardData> CreateFreeRewardData(FlatBufferBuilder builder,
      int kind = 0) {
    builder.StartObject(1);
    FreeRewardData.AddKind(builder, kind);
    return FreeRewardData.EndFreeRewardData(builder);
  }

  public static void StartFreeRewardData(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// AddInt writes nothing when kind equals the default 0, unless the builder forces defaults.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static Offset<FreeRewardData> EndFreeRewardData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FreeRewardData>(o);
  }
};


}
