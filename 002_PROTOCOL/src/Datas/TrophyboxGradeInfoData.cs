// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with no fields: a reader can only locate it, and building one yields the offset of an
/// empty table.
/// </summary>
public sealed class TrophyboxGradeInfoData : Table {
  public static TrophyboxGradeInfoData GetRootAsTrophyboxGradeInfoData(ByteBuffer _bb) { return GetRootAsTrophyboxGradeInfoData(_bb, new TrophyboxGradeInfoData()); }
  public static TrophyboxGradeInfoData GetRootAsTrophyboxGradeInfoData(ByteBuffer _bb, TrophyboxGradeInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TrophyboxGradeInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<TrophyboxGradeInfoData> CreateTrophyboxGradeInfoData(FlatBufferBuilder builder) {
    // No vtable slots are opened, so starting and ending the object is enough to make a valid
    // empty table.
    builder.StartObject(0);
    return TrophyboxGradeInfoData.EndTrophyboxGradeInfoData(builder);
  }

  public static void StartTrophyboxGradeInfoData(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<TrophyboxGradeInfoData> EndTrophyboxGradeInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TrophyboxGradeInfoData>(o);
  }
};


}
