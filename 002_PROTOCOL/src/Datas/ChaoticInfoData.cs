/*
 * Reads and writes a FlatBuffers table of three scalars, read in place from the ByteBuffer: Kind
 * and LevelGap as 32-bit ints in slots 0 and 1, and Time as a 64-bit long in slot 2.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class ChaoticInfoData : Table {
  public ChaoticInfoData() { }
  public static ChaoticInfoData GetRootAsChaoticInfoData(ByteBuffer _bb) { return GetRootAsChaoticInfoData(_bb, new ChaoticInfoData()); }
  public static ChaoticInfoData GetRootAsChaoticInfoData(ByteBuffer _bb, ChaoticInfoData obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ChaoticInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) looks up slot 0 in the vtable, and slot n sits at 4+2n, so LevelGap uses 6 and
  /// Time uses 8; a result of 0 means the field was never written, and the getter returns the
  /// default 0.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LevelGap { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Time { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<ChaoticInfoData> CreateChaoticInfoData(FlatBufferBuilder builder,
      int Kind = 0,
      int LevelGap = 0,
      long Time = 0) {
    builder.StartObject(3);
    // Time goes in before the two ints, so the eight-byte value is placed ahead of the smaller
    // ones and less alignment padding is needed between fields.
    AddTime(builder, Time);
    AddLevelGap(builder, LevelGap);
    AddKind(builder, Kind);
    return EndChaoticInfoData(builder);
  }

  public static void StartChaoticInfoData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevelGap(FlatBufferBuilder builder, int LevelGap) { builder.AddInt(1, LevelGap, 0); }
  public static void AddTime(FlatBufferBuilder builder, long Time) { builder.AddLong(2, Time, 0); }
  public static Offset<ChaoticInfoData> EndChaoticInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ChaoticInfoData>(o);
  }
}
}
