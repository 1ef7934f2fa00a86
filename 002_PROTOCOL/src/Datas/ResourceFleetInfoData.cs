// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// One row with two strings, BonusName and Name, and four numbers: Kind, a 16-bit Level, LimitLord
/// and ResourceType. Rows are collected in a ResourceFleetInfoDatas vector.
/// </summary>
public sealed class ResourceFleetInfoData : Table {
  public static ResourceFleetInfoData GetRootAsResourceFleetInfoData(ByteBuffer _bb) { return GetRootAsResourceFleetInfoData(_bb, new ResourceFleetInfoData()); }
  public static ResourceFleetInfoData GetRootAsResourceFleetInfoData(ByteBuffer _bb, ResourceFleetInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ResourceFleetInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public string BonusName { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetBonusNameBytes() { return __vector_as_arraysegment(4); }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Level is the only 16-bit field. It is read with GetShort from vtable offset 8 (slot 2), so
  /// values outside the short range can't be stored.
  /// </summary>
  public short Level { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int LimitLord { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Name is slot 4, vtable offset 12; it reads null when not added, independent of BonusName.
  /// </summary>
  public string Name { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(12); }
  public int ResourceType { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Single-call builder. The two string offsets must already exist in the builder, and any
  /// argument left at its default leaves that field unwritten, reading back as null or 0.
  /// </summary>
  public static Offset<ResourceFleetInfoData> CreateResourceFleetInfoData(FlatBufferBuilder builder,
      StringOffset bonusNameOffset = default(StringOffset),
      int kind = 0,
      short level = 0,
      int limitLord = 0,
      StringOffset nameOffset = default(StringOffset),
      int resourceType = 0) {
    builder.StartObject(6);
    // The 4-byte values and offsets are added first and the 2-byte Level last, which keeps
    // alignment padding down. The order doesn't change where a value lands, because each Add names
    // its own slot.
    ResourceFleetInfoData.AddResourceType(builder, resourceType);
    ResourceFleetInfoData.AddName(builder, nameOffset);
    ResourceFleetInfoData.AddLimitLord(builder, limitLord);
    ResourceFleetInfoData.AddKind(builder, kind);
    ResourceFleetInfoData.AddBonusName(builder, bonusNameOffset);
    ResourceFleetInfoData.AddLevel(builder, level);
    return ResourceFleetInfoData.EndResourceFleetInfoData(builder);
  }

  public static void StartResourceFleetInfoData(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddBonusName(FlatBufferBuilder builder, StringOffset bonusNameOffset) { builder.AddOffset(0, bonusNameOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(1, kind, 0); }
  /// <summary>
  /// AddShort stores 2 bytes in slot 2. As with the ints, a 0 is skipped as the default.
  /// </summary>
  public static void AddLevel(FlatBufferBuilder builder, short level) { builder.AddShort(2, level, 0); }
  public static void AddLimitLord(FlatBufferBuilder builder, int limitLord) { builder.AddInt(3, limitLord, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(4, nameOffset.Value, 0); }
  public static void AddResourceType(FlatBufferBuilder builder, int resourceType) { builder.AddInt(5, resourceType, 0); }
  /// <summary>
  /// Returns the row's position for use as an element in
  /// ResourceFleetInfoDatas.CreateResourceFleetInfosVector.
  /// </summary>
  public static Offset<ResourceFleetInfoData> EndResourceFleetInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ResourceFleetInfoData>(o);
  }
};


}
