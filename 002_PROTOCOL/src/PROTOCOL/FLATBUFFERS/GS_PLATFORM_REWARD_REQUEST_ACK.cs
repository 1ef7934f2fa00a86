/*
 * Reads and writes the reply to a reward request: an integer Result, a 64-bit RewardID, a nested
 * ASSET table, a vector of ITEM tables and three stamina fields. Readers bind the table with
 * GetRootAs and read each field straight from the buffer. Writers must first finish the ASSET
 * table and build the ITEM vector, with CreateItemVector or StartItemVector, before StartObject,
 * because the builder allows no nested object while a table is open. They then pass those offsets
 * to Create or to the Add methods.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLATFORM_REWARD_REQUEST_ACK : Table
{
  public static GS_PLATFORM_REWARD_REQUEST_ACK GetRootAsGS_PLATFORM_REWARD_REQUEST_ACK(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_REWARD_REQUEST_ACK(_bb, new GS_PLATFORM_REWARD_REQUEST_ACK()); }
  public static GS_PLATFORM_REWARD_REQUEST_ACK GetRootAsGS_PLATFORM_REWARD_REQUEST_ACK(ByteBuffer _bb, GS_PLATFORM_REWARD_REQUEST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_REWARD_REQUEST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long RewardID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ASSET AssetTotal { get { return GetAssetTotal(new ASSET()); } }
  /// <summary>
  /// __indirect follows the stored relative offset to the ASSET table. When the field is absent
  /// this returns null rather than an empty object, so callers must check for null.
  /// </summary>
  public ASSET GetAssetTotal(ASSET obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public ITEM GetItem(int j) { return GetItem(new ITEM(), j); }
  /// <summary>
  /// Each vector element is a 4-byte offset, so element j sits at __vector(o) + j * 4. Callers keep
  /// j between 0 and ItemLength − 1, since no range check happens here. Passing obj lets a caller
  /// reuse one ITEM across a loop.
  /// </summary>
  public ITEM GetItem(ITEM obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ItemLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public int Stamina { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long StaminaStartTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int RewardStamina { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PLATFORM_REWARD_REQUEST_ACK> CreateGS_PLATFORM_REWARD_REQUEST_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long RewardID = 0,
      Offset<ASSET> AssetTotalOffset = default(Offset<ASSET>),
      VectorOffset ItemOffset = default(VectorOffset),
      int Stamina = 0,
      long StaminaStartTime = 0,
      int RewardStamina = 0) {
    builder.StartObject(7);
    // Fields are added largest first, the two 8-byte longs before the 4-byte ints and offsets,
    // which keeps alignment padding low. Each Add names its field index, so this order does not
    // change which slot a value goes into.
    GS_PLATFORM_REWARD_REQUEST_ACK.AddStaminaStartTime(builder, StaminaStartTime);
    GS_PLATFORM_REWARD_REQUEST_ACK.AddRewardID(builder, RewardID);
    GS_PLATFORM_REWARD_REQUEST_ACK.AddRewardStamina(builder, RewardStamina);
    GS_PLATFORM_REWARD_REQUEST_ACK.AddStamina(builder, Stamina);
    GS_PLATFORM_REWARD_REQUEST_ACK.AddItem(builder, ItemOffset);
    GS_PLATFORM_REWARD_REQUEST_ACK.AddAssetTotal(builder, AssetTotalOffset);
    GS_PLATFORM_REWARD_REQUEST_ACK.AddResult(builder, Result);
    return GS_PLATFORM_REWARD_REQUEST_ACK.EndGS_PLATFORM_REWARD_REQUEST_ACK(builder);
  }

  public static void StartGS_PLATFORM_REWARD_REQUEST_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddRewardID(FlatBufferBuilder builder, long RewardID) { builder.AddLong(1, RewardID, 0); }
  public static void AddAssetTotal(FlatBufferBuilder builder, Offset<ASSET> AssetTotalOffset) { builder.AddOffset(2, AssetTotalOffset.Value, 0); }
  public static void AddItem(FlatBufferBuilder builder, VectorOffset ItemOffset) { builder.AddOffset(3, ItemOffset.Value, 0); }
  /// <summary>
  /// The builder writes from back to front, so elements are added from last to first, which leaves
  /// data[0] at index 0. StartVector takes element size 4, the count and alignment 4.
  /// </summary>
  public static VectorOffset CreateItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds each ITEM offset in reverse order and calls builder.EndVector
  /// to get the VectorOffset.
  /// </summary>
  public static void StartItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddStamina(FlatBufferBuilder builder, int Stamina) { builder.AddInt(4, Stamina, 0); }
  public static void AddStaminaStartTime(FlatBufferBuilder builder, long StaminaStartTime) { builder.AddLong(5, StaminaStartTime, 0); }
  public static void AddRewardStamina(FlatBufferBuilder builder, int RewardStamina) { builder.AddInt(6, RewardStamina, 0); }
  public static Offset<GS_PLATFORM_REWARD_REQUEST_ACK> EndGS_PLATFORM_REWARD_REQUEST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_REWARD_REQUEST_ACK>(o);
  }
  public static void FinishGS_PLATFORM_REWARD_REQUEST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_REWARD_REQUEST_ACK> offset) { builder.Finish(offset.Value); }
};


}
