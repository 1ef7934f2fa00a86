// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Mixes one vector of FIELD_MONSTER tables with 16-bit, 32-bit and 64-bit scalars across six
/// slots.
/// </summary>
public sealed class GS_MONSTER_HOUSE_INFO_ACK : Table {
  public static GS_MONSTER_HOUSE_INFO_ACK GetRootAsGS_MONSTER_HOUSE_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_MONSTER_HOUSE_INFO_ACK(_bb, new GS_MONSTER_HOUSE_INFO_ACK()); }
  public static GS_MONSTER_HOUSE_INFO_ACK GetRootAsGS_MONSTER_HOUSE_INFO_ACK(ByteBuffer _bb, GS_MONSTER_HOUSE_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MONSTER_HOUSE_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Counts elements by reading the 4-byte length stored just before the vector data; 0 when slot 0
  /// is absent.
  /// </summary>
  public int MonsterLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public FIELD_MONSTER GetMonster(int j) { return GetMonster(new FIELD_MONSTER(), j); }
  /// <summary>
  /// Each call to the one-argument overload allocates a new FIELD_MONSTER; looping with one reused
  /// obj avoids that, but every call repoints that same instance, so an earlier result must not be
  /// kept.
  /// </summary>
  public FIELD_MONSTER GetMonster(FIELD_MONSTER obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public short Level { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Result { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 5 → vtable offset 14, read as 8 bytes; 0 when the field was left out.
  /// </summary>
  public long WithdrawTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The vector offset must come from CreateMonsterVector, or from StartMonsterVector and
  /// EndVector, on the same builder and be finished before this call.
  /// </summary>
  public static Offset<GS_MONSTER_HOUSE_INFO_ACK> CreateGS_MONSTER_HOUSE_INFO_ACK(FlatBufferBuilder builder,
      VectorOffset MonsterOffset = default(VectorOffset),
      short Level = 0,
      short PosX = 0,
      short PosY = 0,
      int Result = 0,
      long WithdrawTime = 0) {
    builder.StartObject(6);
    // The order runs from the 8-byte long through the 4-byte int and offset down to the 2-byte
    // shorts, so fields pack with the least padding.
    GS_MONSTER_HOUSE_INFO_ACK.AddWithdrawTime(builder, WithdrawTime);
    GS_MONSTER_HOUSE_INFO_ACK.AddResult(builder, Result);
    GS_MONSTER_HOUSE_INFO_ACK.AddMonster(builder, MonsterOffset);
    GS_MONSTER_HOUSE_INFO_ACK.AddPosY(builder, PosY);
    GS_MONSTER_HOUSE_INFO_ACK.AddPosX(builder, PosX);
    GS_MONSTER_HOUSE_INFO_ACK.AddLevel(builder, Level);
    return GS_MONSTER_HOUSE_INFO_ACK.EndGS_MONSTER_HOUSE_INFO_ACK(builder);
  }

  public static void StartGS_MONSTER_HOUSE_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddMonster(FlatBufferBuilder builder, VectorOffset MonsterOffset) { builder.AddOffset(0, MonsterOffset.Value, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(1, Level, 0); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(2, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(3, PosY, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(4, Result, 0); }
  public static void AddWithdrawTime(FlatBufferBuilder builder, long WithdrawTime) { builder.AddLong(5, WithdrawTime, 0); }
  /// <summary>
  /// Each element is a 4-byte offset to a FIELD_MONSTER table built earlier; for an empty array the
  /// vector holds just its length, 0.
  /// </summary>
  public static VectorOffset CreateMonsterVector(FlatBufferBuilder builder, Offset<FIELD_MONSTER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this the caller must add exactly numElems offsets, last element first, then call
  /// builder.EndVector.
  /// </summary>
  public static void StartMonsterVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_MONSTER_HOUSE_INFO_ACK> EndGS_MONSTER_HOUSE_INFO_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MONSTER_HOUSE_INFO_ACK>(o);
  }
  public static void FinishGS_MONSTER_HOUSE_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MONSTER_HOUSE_INFO_ACK> offset) { builder.Finish(offset.Value); }
};


}
