// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Views and builds an empty FlatBuffers table with no fields, so a view over it has nothing to
/// read and a writer only opens and closes the object to obtain an offset.
/// </summary>
public sealed class MonsterAirforceUnitInfoData : Table {
  public static MonsterAirforceUnitInfoData GetRootAsMonsterAirforceUnitInfoData(ByteBuffer _bb) { return GetRootAsMonsterAirforceUnitInfoData(_bb, new MonsterAirforceUnitInfoData()); }
  /// <summary>
  /// Reading it as a root still needs a buffer whose first four bytes hold the table's offset, as
  /// the builder's Finish writes them.
  /// </summary>
  public static MonsterAirforceUnitInfoData GetRootAsMonsterAirforceUnitInfoData(ByteBuffer _bb, MonsterAirforceUnitInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterAirforceUnitInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<MonsterAirforceUnitInfoData> CreateMonsterAirforceUnitInfoData(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return MonsterAirforceUnitInfoData.EndMonsterAirforceUnitInfoData(builder);
  }

  public static void StartMonsterAirforceUnitInfoData(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<MonsterAirforceUnitInfoData> EndMonsterAirforceUnitInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterAirforceUnitInfoData>(o);
  }
};


}
