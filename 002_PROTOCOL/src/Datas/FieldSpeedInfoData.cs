/*
 * Describes one FlatBuffers table of four scalar fields, Index, UnitType, TargetType and Speed,
 * stored as 4-byte ints in slots 0 to 3. Read properties look up each field through the vtable and
 * fall back to a default when it is missing, so an absent UnitType reads as eUNIT_NONE.
 * CreateFieldSpeedInfoData writes all four between StartObject and EndObject. The separate Start,
 * Add and End helpers do the same with only chosen fields, and the resulting offset is what
 * FieldSpeedInfoDatas.CreateFieldSpeedInfosVector collects.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class FieldSpeedInfoData : Table {
  public static FieldSpeedInfoData GetRootAsFieldSpeedInfoData(ByteBuffer _bb) { return GetRootAsFieldSpeedInfoData(_bb, new FieldSpeedInfoData()); }
  public static FieldSpeedInfoData GetRootAsFieldSpeedInfoData(ByteBuffer _bb, FieldSpeedInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FieldSpeedInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ENUM_UNIT_TYPE UnitType { get { int o = __offset(6); return (ENUM_UNIT_TYPE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)ENUM_UNIT_TYPE.eUNIT_NONE); } }
  public ENUM_TARGET_TYPE TargetType { get { int o = __offset(8); return (ENUM_TARGET_TYPE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)ENUM_TARGET_TYPE.eTARGET_NONE); } }
  public int Speed { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<FieldSpeedInfoData> CreateFieldSpeedInfoData(FlatBufferBuilder builder,
      int index = 0,
      ENUM_UNIT_TYPE unitType = ENUM_UNIT_TYPE.eUNIT_NONE,
      ENUM_TARGET_TYPE targetType = ENUM_TARGET_TYPE.eTARGET_NONE,
      int speed = 0) {
    builder.StartObject(4);
    // Fields are added from slot 3 down to slot 0; since all are ints, another order would store
    // the same values.
    FieldSpeedInfoData.AddSpeed(builder, speed);
    FieldSpeedInfoData.AddTargetType(builder, targetType);
    FieldSpeedInfoData.AddUnitType(builder, unitType);
    FieldSpeedInfoData.AddIndex(builder, index);
    return FieldSpeedInfoData.EndFieldSpeedInfoData(builder);
  }

  public static void StartFieldSpeedInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  /// <summary>
  /// AddInt omits a value equal to its default of 0 unless the builder forces defaults, so index 0
  /// takes no space and Index still reads 0.
  /// </summary>
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(0, index, 0); }
  public static void AddUnitType(FlatBufferBuilder builder, ENUM_UNIT_TYPE unitType) { builder.AddInt(1, (int)unitType, 0); }
  public static void AddTargetType(FlatBufferBuilder builder, ENUM_TARGET_TYPE targetType) { builder.AddInt(2, (int)targetType, 0); }
  public static void AddSpeed(FlatBufferBuilder builder, int speed) { builder.AddInt(3, speed, 0); }
  public static Offset<FieldSpeedInfoData> EndFieldSpeedInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FieldSpeedInfoData>(o);
  }
};


}
