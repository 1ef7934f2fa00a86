// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Builds and reads a result table with eight slots: five vectors and three ints. The vectors are
/// ArmyFreight of ARMY tables, RemoveShipID of plain ints, RewardItem of ITEM tables, Ship of SHIP
/// tables and Squadron of SQUADRON tables. The ints are AttackerWin, DefenderType and IsAttacker. A
/// writer builds every element table, then each vector with its Create*Vector helper, and only then
/// calls Create and Finish, since nothing may be built while this table is open. A reader calls
/// GetRootAs and pairs each *Length property with its indexed getter.
/// </summary>
public sealed class GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK : Table {
  public static GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK GetRootAsGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(_bb, new GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK()); }
  public static GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK GetRootAsGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(ByteBuffer _bb, GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each vector's count is independent of the others. A missing vector reports 0, so a loop over
  /// it runs zero times instead of reaching the getter.
  /// </summary>
  public int ArmyFreightLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
  /// <summary>
  /// Passing in an existing ARMY avoids one allocation per element. The same instance is returned
  /// repointed at element j, so any earlier result read through it changes as well.
  /// </summary>
  public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int AttackerWin { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DefenderType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RemoveShipIDLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// RemoveShipID stores its ints inline, unlike the other four vectors, which store offsets to
  /// tables. Element j is therefore read directly at j*4 bytes past the vector start.
  /// </summary>
  public int GetRemoveShipID(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the RemoveShipID vector as raw little-endian bytes, four per id, for copying the whole
  /// list at once.
  /// </summary>
  public ArraySegment<byte>? GetRemoveShipIDBytes() { return __vector_as_arraysegment(10); }
  public int RewardItemLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public ITEM GetRewardItem(int j) { return GetRewardItem(new ITEM(), j); }
  public ITEM GetRewardItem(ITEM obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP GetShip(int j) { return GetShip(new SHIP(), j); }
  public SHIP GetShip(SHIP obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON GetSquadron(int j) { return GetSquadron(new SQUADRON(), j); }
  public SQUADRON GetSquadron(SQUADRON obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// IsAttacker is the last slot, slot 7 at vtable offset 18, and Create adds it first.
  /// </summary>
  public int IsAttacker { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK> CreateGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(FlatBufferBuilder builder,
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      int AttackerWin = 0,
      int DefenderType = 0,
      VectorOffset RemoveShipIDOffset = default(VectorOffset),
      VectorOffset RewardItemOffset = default(VectorOffset),
      VectorOffset ShipOffset = default(VectorOffset),
      VectorOffset SquadronOffset = default(VectorOffset),
      int IsAttacker = 0) {
    // StartObject(8) reserves vtable room for slots 0 to 7, matching the slot numbers used by the
    // Add methods below.
    builder.StartObject(8);
    // Fields are added from slot 7 down to slot 0. Every value here is four bytes wide, so this
    // order changes no padding, and readers find fields by slot alone.
    GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.AddIsAttacker(builder, IsAttacker);
    GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.AddSquadron(builder, SquadronOffset);
    GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.AddShip(builder, ShipOffset);
    GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.AddRewardItem(builder, RewardItemOffset);
    GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.AddRemoveShipID(builder, RemoveShipIDOffset);
    GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.AddDefenderType(builder, DefenderType);
    GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.AddAttackerWin(builder, AttackerWin);
    GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.AddArmyFreight(builder, ArmyFreightOffset);
    return GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK.EndGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(builder);
  }

  public static void StartGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(0, ArmyFreightOffset.Value, 0); }
  public static void AddAttackerWin(FlatBufferBuilder builder, int AttackerWin) { builder.AddInt(1, AttackerWin, 0); }
  public static void AddDefenderType(FlatBufferBuilder builder, int DefenderType) { builder.AddInt(2, DefenderType, 0); }
  public static void AddRemoveShipID(FlatBufferBuilder builder, VectorOffset RemoveShipIDOffset) { builder.AddOffset(3, RemoveShipIDOffset.Value, 0); }
  public static void AddRewardItem(FlatBufferBuilder builder, VectorOffset RewardItemOffset) { builder.AddOffset(4, RewardItemOffset.Value, 0); }
  public static void AddShip(FlatBufferBuilder builder, VectorOffset ShipOffset) { builder.AddOffset(5, ShipOffset.Value, 0); }
  public static void AddSquadron(FlatBufferBuilder builder, VectorOffset SquadronOffset) { builder.AddOffset(6, SquadronOffset.Value, 0); }
  public static void AddIsAttacker(FlatBufferBuilder builder, int IsAttacker) { builder.AddInt(7, IsAttacker, 0); }
  /// <summary>
  /// Offsets are pushed in reverse because the builder grows downward. Given element offsets a, b,
  /// c, it adds c, b, a, so GetArmyFreight(0) resolves to a. Each ARMY must be ended before
  /// StartVector, because no table may be built while a vector is open.
  /// </summary>
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Use this when the element offsets are not held in an array: push exactly numElems of them,
  /// last element first, then call builder.EndVector.
  /// </summary>
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Unlike the table vectors, this one stores the ids inline with AddInt. An empty array still
  /// produces a present vector of length 0.
  /// </summary>
  public static VectorOffset CreateRemoveShipIDVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartRemoveShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateRewardItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateSquadronVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK> EndGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAs reads at the buffer's Position; without it a
  /// receiver has no entry point into the table.
  /// </summary>
  public static void FinishGS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_BATTLE_ATTACKER_RESULT_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
