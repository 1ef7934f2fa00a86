// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a 64-bit TargetUserID in slot 0 and a vector of 32-bit MasterKinds in slot 1. The kinds
/// vector is built with CreateMasterKindsVector before CreateGS_MASTER_BUFF_GIVE_REQ opens the
/// table. A reader reads TargetUserID and loops GetMasterKinds up to MasterKindsLength.
/// </summary>
public sealed class GS_MASTER_BUFF_GIVE_REQ : Table {
  public static GS_MASTER_BUFF_GIVE_REQ GetRootAsGS_MASTER_BUFF_GIVE_REQ(ByteBuffer _bb) { return GetRootAsGS_MASTER_BUFF_GIVE_REQ(_bb, new GS_MASTER_BUFF_GIVE_REQ()); }
  public static GS_MASTER_BUFF_GIVE_REQ GetRootAsGS_MASTER_BUFF_GIVE_REQ(ByteBuffer _bb, GS_MASTER_BUFF_GIVE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MASTER_BUFF_GIVE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long TargetUserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int MasterKindsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each kind takes 4 bytes, so for kinds [5, 9] GetMasterKinds(1) reads the int at vector start +
  /// 4 and returns 9. Callers keep j below MasterKindsLength, and an absent vector gives 0.
  /// </summary>
  public int GetMasterKinds(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns null when no kinds vector was written.
  /// </summary>
  public ArraySegment<byte>? GetMasterKindsBytes() { return __vector_as_arraysegment(6); }

  public static Offset<GS_MASTER_BUFF_GIVE_REQ> CreateGS_MASTER_BUFF_GIVE_REQ(FlatBufferBuilder builder,
      long TargetUserID = 0,
      VectorOffset MasterKindsOffset = default(VectorOffset)) {
    builder.StartObject(2);
    // TargetUserID is an 8-byte scalar and is added before the vector offset; each Add passes its
    // own slot, so this order changes layout only.
    GS_MASTER_BUFF_GIVE_REQ.AddTargetUserID(builder, TargetUserID);
    GS_MASTER_BUFF_GIVE_REQ.AddMasterKinds(builder, MasterKindsOffset);
    return GS_MASTER_BUFF_GIVE_REQ.EndGS_MASTER_BUFF_GIVE_REQ(builder);
  }

  public static void StartGS_MASTER_BUFF_GIVE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddTargetUserID(FlatBufferBuilder builder, long TargetUserID) { builder.AddLong(0, TargetUserID, 0); }
  public static void AddMasterKinds(FlatBufferBuilder builder, VectorOffset MasterKindsOffset) { builder.AddOffset(1, MasterKindsOffset.Value, 0); }
  /// <summary>
  /// Ints are added from last to first because the builder writes backwards, which keeps the
  /// array's order when read; an empty array gives MasterKindsLength 0.
  /// </summary>
  public static VectorOffset CreateMasterKindsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartMasterKindsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_MASTER_BUFF_GIVE_REQ> EndGS_MASTER_BUFF_GIVE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MASTER_BUFF_GIVE_REQ>(o);
  }
};


}
