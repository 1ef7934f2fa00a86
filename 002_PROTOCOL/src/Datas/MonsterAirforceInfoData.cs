// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Views and builds a FlatBuffers table with no fields, used as the element type of
/// MonsterAirforceInfoDatas and carrying no data. Writers call CreateMonsterAirforceInfoData, or
/// Start then End, and use the returned offset as a vector entry.
/// </summary>
public sealed class MonsterAirforceInfoData : Table {
  public static MonsterAirforceInfoData GetRootAsMonsterAirforceInfoData(ByteBuffer _bb) { return GetRootAsMonsterAirforceInfoData(_bb, new MonsterAirforceInfoData()); }
  public static MonsterAirforceInfoData GetRootAsMonsterAirforceInfoData(ByteBuffer _bb, MonsterAirforceInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterAirforceInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<MonsterAirforceInfoData> CreateMonsterAirforceInfoData(FlatBufferBuilder builder) {
    // StartObject(0) opens a table with no field slots, so EndObject emits only the vtable header
    // and the table's link to it.
    builder.StartObject(0);
    return MonsterAirforceInfoData.EndMonsterAirforceInfoData(builder);
  }

  public static void StartMonsterAirforceInfoData(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<MonsterAirforceInfoData> EndMonsterAirforceInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterAirforceInfoData>(o);
  }
};


}
