// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with no fields. A reader gets only a position. The builder emits an object whose vtable
/// has no slots, so every instance has the same content.
/// </summary>
public sealed class MonsterPirateInfoData : Table {
  public static MonsterPirateInfoData GetRootAsMonsterPirateInfoData(ByteBuffer _bb) { return GetRootAsMonsterPirateInfoData(_bb, new MonsterPirateInfoData()); }
  public static MonsterPirateInfoData GetRootAsMonsterPirateInfoData(ByteBuffer _bb, MonsterPirateInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MonsterPirateInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// StartObject(0) followed by EndObject still writes a vtable and returns a real offset, so the
  /// result can be placed in a MonsterPirateInfoDatas vector like any other element.
  /// </summary>
  public static Offset<MonsterPirateInfoData> CreateMonsterPirateInfoData(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return MonsterPirateInfoData.EndMonsterPirateInfoData(builder);
  }

  public static void StartMonsterPirateInfoData(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<MonsterPirateInfoData> EndMonsterPirateInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MonsterPirateInfoData>(o);
  }
};


}
