// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds the list of AiTicketInfoData records in a vector at slot 0; one buffer holds the whole
/// list and every record read from it.
/// </summary>
public sealed class AiTicketInfoDatas : Table {
  public static AiTicketInfoDatas GetRootAsAiTicketInfoDatas(ByteBuffer _bb) { return GetRootAsAiTicketInfoDatas(_bb, new AiTicketInfoDatas()); }
  public static AiTicketInfoDatas GetRootAsAiTicketInfoDatas(ByteBuffer _bb, AiTicketInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Binds this instance to position _i in _bb and returns it, so one object can be re-bound to
  /// walk several tables.
  /// </summary>
  public AiTicketInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int AiTicketInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public AiTicketInfoData GetAiTicketInfos(int j) { return GetAiTicketInfos(new AiTicketInfoData(), j); }
  /// <summary>
  /// The element at index j is a 4-byte offset at the vector start plus j * 4; for example, j = 5
  /// reads 20 bytes in. j must lie between 0 and AiTicketInfosLength - 1.
  /// </summary>
  public AiTicketInfoData GetAiTicketInfos(AiTicketInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<AiTicketInfoDatas> CreateAiTicketInfoDatas(FlatBufferBuilder builder,
      VectorOffset aiTicketInfosOffset = default(VectorOffset)) {
    // Reserves one slot. The vector must be finished before StartObject, because the builder
    // allows only one object or vector to be open at a time.
    builder.StartObject(1);
    AiTicketInfoDatas.AddAiTicketInfos(builder, aiTicketInfosOffset);
    return AiTicketInfoDatas.EndAiTicketInfoDatas(builder);
  }

  public static void StartAiTicketInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddAiTicketInfos(FlatBufferBuilder builder, VectorOffset aiTicketInfosOffset) { builder.AddOffset(0, aiTicketInfosOffset.Value, 0); }
  /// <summary>
  /// The records must all be ended first; adding their offsets from last to first leaves data[0] at
  /// index 0 when read back.
  /// </summary>
  public static VectorOffset CreateAiTicketInfosVector(FlatBufferBuilder builder, Offset<AiTicketInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartAiTicketInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<AiTicketInfoDatas> EndAiTicketInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AiTicketInfoDatas>(o);
  }
  public static void FinishAiTicketInfoDatasBuffer(FlatBufferBuilder builder, Offset<AiTicketInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
