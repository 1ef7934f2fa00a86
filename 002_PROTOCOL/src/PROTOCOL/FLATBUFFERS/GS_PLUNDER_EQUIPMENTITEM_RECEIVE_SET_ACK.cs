/*
 * Encodes a result code, a 64-bit equipment id, an int count and two int vectors, one of material
 * kinds and one of current material counts. Readers get the table with GetRootAs, then use the
 * indexed getters together with their Length properties, or take a whole vector's raw bytes.
 * Writers must build both vectors before StartObject, because vectors cannot be created while a
 * table is open. They then pass the returned VectorOffsets to Create or to the Add methods.
 */
namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// [게임서버 응답] 몰수당한 아이템을 돌려받기위해 재료획득 정보
public sealed class GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK : Table {
  public static GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(_bb, new GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK()); }
  public static GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK GetRootAsGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(ByteBuffer _bb, GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long EquipID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// __vector(o) gives the first element's position, just past the 4-byte length prefix, and
  /// element j sits 4*j bytes further on; j = 2 reads the int 8 bytes in. Callers keep j below
  /// MaterialKindsLength.
  /// </summary>
  public int GetMaterialKinds(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns 0 both for an empty vector and for one that was never written.
  /// </summary>
  public int MaterialKindsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Exposes the vector's backing bytes, four per element in little-endian order, or null when the
  /// field is absent.
  /// </summary>
  public ArraySegment<byte>? GetMaterialKindsBytes() { return __vector_as_arraysegment(8); }
  public int MaterialCnt { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Indexed the same way as GetMaterialKinds, but reads from slot 4 at vtable offset 12.
  /// </summary>
  public int GetCurMaterialCnts(int j) { int o = __offset(12); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int CurMaterialCntsLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetCurMaterialCntsBytes() { return __vector_as_arraysegment(12); }

  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK> CreateGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long EquipID = 0,
      VectorOffset Material_KindsOffset = default(VectorOffset),
      int Material_Cnt = 0,
      VectorOffset CurMaterial_CntsOffset = default(VectorOffset)) {
    builder.StartObject(5);
    GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK.AddEquipID(builder, EquipID);
    GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK.AddCurMaterialCnts(builder, CurMaterial_CntsOffset);
    GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK.AddMaterialCnt(builder, Material_Cnt);
    GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK.AddMaterialKinds(builder, Material_KindsOffset);
    GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK.AddResult(builder, Result);
    return GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK.EndGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(builder);
  }

  public static void StartGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddEquipID(FlatBufferBuilder builder, long EquipID) { builder.AddLong(1, EquipID, 0); }
  public static void AddMaterialKinds(FlatBufferBuilder builder, VectorOffset MaterialKindsOffset) { builder.AddOffset(2, MaterialKindsOffset.Value, 0); }
  /// <summary>
  /// StartVector(4, n, 4) reserves n 4-byte elements aligned to 4. Elements are pushed last to
  /// first because the builder fills the buffer from the back, so data[0] ends up first. For {7,
  /// 9}, it adds 9 and then 7, and readers see 7 at index 0.
  /// </summary>
  public static VectorOffset CreateMaterialKindsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this, push exactly numElems ints with builder.AddInt in reverse order, then call
  /// builder.EndVector to get the offset.
  /// </summary>
  public static void StartMaterialKindsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddMaterialCnt(FlatBufferBuilder builder, int MaterialCnt) { builder.AddInt(3, MaterialCnt, 0); }
  public static void AddCurMaterialCnts(FlatBufferBuilder builder, VectorOffset CurMaterialCntsOffset) { builder.AddOffset(4, CurMaterialCntsOffset.Value, 0); }
  public static VectorOffset CreateCurMaterialCntsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartCurMaterialCntsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK> EndGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK>(o);
  }
  public static void FinishGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
