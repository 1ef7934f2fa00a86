// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with no fields. The reader holds only a position, and every built instance carries an
/// empty vtable.
/// </summary>
public sealed class QuestStoryRewardInfoData : Table {
  public static QuestStoryRewardInfoData GetRootAsQuestStoryRewardInfoData(ByteBuffer _bb) { return GetRootAsQuestStoryRewardInfoData(_bb, new QuestStoryRewardInfoData()); }
  public static QuestStoryRewardInfoData GetRootAsQuestStoryRewardInfoData(ByteBuffer _bb, QuestStoryRewardInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestStoryRewardInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// Opens and closes an object with zero slots. EndObject still writes a vtable, so the returned
  /// offset can be placed in a vector or field like any other table.
  /// </summary>
  public static Offset<QuestStoryRewardInfoData> CreateQuestStoryRewardInfoData(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return QuestStoryRewardInfoData.EndQuestStoryRewardInfoData(builder);
  }

  public static void StartQuestStoryRewardInfoData(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<QuestStoryRewardInfoData> EndQuestStoryRewardInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestStoryRewardInfoData>(o);
  }
};


}
