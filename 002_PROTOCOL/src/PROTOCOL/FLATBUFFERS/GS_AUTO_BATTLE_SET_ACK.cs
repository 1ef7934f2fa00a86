// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using System;
using FlatBuffers;

/// <summary>
/// Represents a response with scalar Result, UserID, Reason and AutoBattleCount plus two vectors of
/// 64-bit IDs, ShipID and SquadronID. The vectors must be built on the builder first, with
/// CreateVector or with StartVector, the element adds and EndVector, because a vector cannot be
/// built while a table is open. Their VectorOffsets are then passed to AddShipID and AddSquadronID
/// between StartObject(6) and EndObject. Readers get vector elements by index from the shared
/// buffer or take the raw bytes.
/// </summary>
public sealed class GS_AUTO_BATTLE_SET_ACK : Table {
  public static GS_AUTO_BATTLE_SET_ACK GetRootAsGS_AUTO_BATTLE_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_AUTO_BATTLE_SET_ACK(_bb, new GS_AUTO_BATTLE_SET_ACK()); }
  public static GS_AUTO_BATTLE_SET_ACK GetRootAsGS_AUTO_BATTLE_SET_ACK(ByteBuffer _bb, GS_AUTO_BATTLE_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_AUTO_BATTLE_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// j must be in 0 to ShipIDLength - 1, because the index goes straight into the byte offset. For
  /// example, j = 2 reads bytes 16 to 23 of the vector's data.
  /// </summary>
  public long GetShipID(int j) { int o = __offset(8); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Returns 0 when the vector is absent, so a loop bounded by this length does nothing for a
  /// missing list.
  /// </summary>
  public int ShipIDLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Exposes the vector's raw bytes, 8 per ID, as a nullable segment that is null when the field is
  /// absent.
  /// </summary>
  public ArraySegment<byte>? GetShipIDBytes() { return __vector_as_arraysegment(8); }
  public long GetSquadronID(int j) { int o = __offset(10); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int SquadronIDLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetSquadronIDBytes() { return __vector_as_arraysegment(10); }
  public int Reason { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AutoBattleCount { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_AUTO_BATTLE_SET_ACK> CreateGS_AUTO_BATTLE_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      VectorOffset ShipIDOffset = default(VectorOffset),
      VectorOffset SquadronIDOffset = default(VectorOffset),
      int Reason = 0,
      int AutoBattleCount = 0) {
    // The vector offsets and the long go in before the ints. Each vector must already be finished
    // on this same builder, because AddOffset stores only a reference to it.
    builder.StartObject(6);
    GS_AUTO_BATTLE_SET_ACK.AddUserID(builder, UserID);
    GS_AUTO_BATTLE_SET_ACK.AddAutoBattleCount(builder, AutoBattleCount);
    GS_AUTO_BATTLE_SET_ACK.AddReason(builder, Reason);
    GS_AUTO_BATTLE_SET_ACK.AddSquadronID(builder, SquadronIDOffset);
    GS_AUTO_BATTLE_SET_ACK.AddShipID(builder, ShipIDOffset);
    GS_AUTO_BATTLE_SET_ACK.AddResult(builder, Result);
    return GS_AUTO_BATTLE_SET_ACK.EndGS_AUTO_BATTLE_SET_ACK(builder);
  }

  public static void StartGS_AUTO_BATTLE_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default, so the field is left out and
  /// ShipIDLength reads 0.
  /// </summary>
  public static void AddShipID(FlatBufferBuilder builder, VectorOffset ShipIDOffset) { builder.AddOffset(2, ShipIDOffset.Value, 0); }
  /// <summary>
  /// Elements are added last to first because the builder fills its buffer back to front. For {10,
  /// 20, 30} it adds 30, 20, 10, and the finished vector reads 10, 20, 30 at indices 0 to 2. The
  /// first and last StartVector arguments are the element size and the alignment, both 8 bytes.
  /// </summary>
  public static VectorOffset CreateShipIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, add exactly numElems longs in reverse order, then call EndVector to get the
  /// offset for AddShipID.
  /// </summary>
  public static void StartShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddSquadronID(FlatBufferBuilder builder, VectorOffset SquadronIDOffset) { builder.AddOffset(3, SquadronIDOffset.Value, 0); }
  public static VectorOffset CreateSquadronIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Follows the same contract as StartShipIDVector, and the result goes to AddSquadronID.
  /// </summary>
  public static void StartSquadronIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddReason(FlatBufferBuilder builder, int Reason) { builder.AddInt(4, Reason, 0); }
  public static void AddAutoBattleCount(FlatBufferBuilder builder, int AutoBattleCount) { builder.AddInt(5, AutoBattleCount, 0); }
  public static Offset<GS_AUTO_BATTLE_SET_ACK> EndGS_AUTO_BATTLE_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_AUTO_BATTLE_SET_ACK>(o);
  }
  public static void FinishGS_AUTO_BATTLE_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_AUTO_BATTLE_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
