/*
 * Reads and writes a FlatBuffers table of two longs, UserID and BattlePower, and two ints, Ranking
 * and Dummy, in slots 0 to 3. Getters read directly from the buffer and give 0 for absent fields.
 * The builder drops any value equal to 0, so a zero Ranking cannot be told apart from a missing
 * one.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class RANKEVENT_POWER_USER : Table {
  public static RANKEVENT_POWER_USER GetRootAsRANKEVENT_POWER_USER(ByteBuffer _bb) { return GetRootAsRANKEVENT_POWER_USER(_bb, new RANKEVENT_POWER_USER()); }
  /// <summary>
  /// Passing an existing obj re-points it at this buffer instead of allocating a new accessor.
  /// </summary>
  public static RANKEVENT_POWER_USER GetRootAsRANKEVENT_POWER_USER(ByteBuffer _bb, RANKEVENT_POWER_USER obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RANKEVENT_POWER_USER __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BattlePower { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Ranking { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Dummy { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<RANKEVENT_POWER_USER> CreateRANKEVENT_POWER_USER(FlatBufferBuilder builder,
      long UserID = 0,
      long BattlePower = 0,
      int Ranking = 0,
      int Dummy = 0) {
    builder.StartObject(4);
    // Both longs go in before both ints, so the 8-byte values stay aligned with little padding.
    // Within each size the higher slot is added first, which does not affect reading.
    RANKEVENT_POWER_USER.AddBattlePower(builder, BattlePower);
    RANKEVENT_POWER_USER.AddUserID(builder, UserID);
    RANKEVENT_POWER_USER.AddDummy(builder, Dummy);
    RANKEVENT_POWER_USER.AddRanking(builder, Ranking);
    return RANKEVENT_POWER_USER.EndRANKEVENT_POWER_USER(builder);
  }

  public static void StartRANKEVENT_POWER_USER(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddBattlePower(FlatBufferBuilder builder, long BattlePower) { builder.AddLong(1, BattlePower, 0); }
  public static void AddRanking(FlatBufferBuilder builder, int Ranking) { builder.AddInt(2, Ranking, 0); }
  public static void AddDummy(FlatBufferBuilder builder, int Dummy) { builder.AddInt(3, Dummy, 0); }
  public static Offset<RANKEVENT_POWER_USER> EndRANKEVENT_POWER_USER(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RANKEVENT_POWER_USER>(o);
  }
};


}
