// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds two byte-vector names in slots 0 and 1, a vector of MASTER_BUFF tables in slot 2, and two
/// 32-bit integers, UserID and UserIDSupporter, in slots 3 and 4. A writer builds both names and
/// every MASTER_BUFF table first, gathers the buff offsets with CreateMasterBuffsVector, passes all
/// three vector offsets to CreateGS_MASTER_BUFF_GIVE_ACK, and seals with
/// FinishGS_MASTER_BUFF_GIVE_ACKBuffer. A reader takes the root with GetRootAs and walks
/// MasterBuffs by index up to MasterBuffsLength.
/// </summary>
public sealed class GS_MASTER_BUFF_GIVE_ACK : Table {
  public static GS_MASTER_BUFF_GIVE_ACK GetRootAsGS_MASTER_BUFF_GIVE_ACK(ByteBuffer _bb) { return GetRootAsGS_MASTER_BUFF_GIVE_ACK(_bb, new GS_MASTER_BUFF_GIVE_ACK()); }
  public static GS_MASTER_BUFF_GIVE_ACK GetRootAsGS_MASTER_BUFF_GIVE_ACK(ByteBuffer _bb, GS_MASTER_BUFF_GIVE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MASTER_BUFF_GIVE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int LordNameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are single bytes, so byte j of the name is at vector start + j. Callers keep j below
  /// LordNameLength, because it is not checked. An absent name returns 0.
  /// </summary>
  public byte GetLordName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(4); }
  public int LordNameSupporterLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetLordNameSupporter(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Null when this name was never written; otherwise exactly LordNameSupporterLength raw bytes.
  /// </summary>
  public ArraySegment<byte>? GetLordNameSupporterBytes() { return __vector_as_arraysegment(6); }
  public int MasterBuffsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public MASTER_BUFF GetMasterBuffs(int j) { return GetMasterBuffs(new MASTER_BUFF(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at vector start + j × 4, followed to its MASTER_BUFF table. The
  /// passed obj is re-pointed and returned, so reusing one object in a loop avoids an allocation
  /// per buff.
  /// </summary>
  public MASTER_BUFF GetMasterBuffs(MASTER_BUFF obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UserID { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// UserIDSupporter sits in slot 4, at vtable offset 12 (4 + 2 × 4); it reads 0 when absent or
  /// when written as 0.
  /// </summary>
  public int UserIDSupporter { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MASTER_BUFF_GIVE_ACK> CreateGS_MASTER_BUFF_GIVE_ACK(FlatBufferBuilder builder,
      VectorOffset LordNameOffset = default(VectorOffset),
      VectorOffset LordNameSupporterOffset = default(VectorOffset),
      VectorOffset MasterBuffsOffset = default(VectorOffset),
      int UserID = 0,
      int UserIDSupporter = 0) {
    builder.StartObject(5);
    // The two int fields are added before the three offsets, but each Add names its slot, so
    // changing this order moves bytes only, not values.
    GS_MASTER_BUFF_GIVE_ACK.AddUserIDSupporter(builder, UserIDSupporter);
    GS_MASTER_BUFF_GIVE_ACK.AddUserID(builder, UserID);
    GS_MASTER_BUFF_GIVE_ACK.AddMasterBuffs(builder, MasterBuffsOffset);
    GS_MASTER_BUFF_GIVE_ACK.AddLordNameSupporter(builder, LordNameSupporterOffset);
    GS_MASTER_BUFF_GIVE_ACK.AddLordName(builder, LordNameOffset);
    return GS_MASTER_BUFF_GIVE_ACK.EndGS_MASTER_BUFF_GIVE_ACK(builder);
  }

  public static void StartGS_MASTER_BUFF_GIVE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(0, LordNameOffset.Value, 0); }
  public static void AddLordNameSupporter(FlatBufferBuilder builder, VectorOffset LordNameSupporterOffset) { builder.AddOffset(1, LordNameSupporterOffset.Value, 0); }
  public static void AddMasterBuffs(FlatBufferBuilder builder, VectorOffset MasterBuffsOffset) { builder.AddOffset(2, MasterBuffsOffset.Value, 0); }
  public static void AddUserID(FlatBufferBuilder builder, int UserID) { builder.AddInt(3, UserID, 0); }
  public static void AddUserIDSupporter(FlatBufferBuilder builder, int UserIDSupporter) { builder.AddInt(4, UserIDSupporter, 0); }
  public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateLordNameSupporterVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartLordNameSupporterVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Offsets are added in reverse because the builder grows toward the front; with buffs [x, y] it
  /// adds y then x, and GetMasterBuffs(0) returns x.
  /// </summary>
  public static VectorOffset CreateMasterBuffsVector(FlatBufferBuilder builder, Offset<MASTER_BUFF>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For manual building, the caller adds exactly numElems table offsets after this, last first,
  /// each table already finished, and then calls EndVector.
  /// </summary>
  public static void StartMasterBuffsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_MASTER_BUFF_GIVE_ACK> EndGS_MASTER_BUFF_GIVE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MASTER_BUFF_GIVE_ACK>(o);
  }
  public static void FinishGS_MASTER_BUFF_GIVE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MASTER_BUFF_GIVE_ACK> offset) { builder.Finish(offset.Value); }
};


}
