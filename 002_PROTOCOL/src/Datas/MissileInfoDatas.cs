// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a FlatBuffers table holding one vector of MissileInfoData tables. A reader
/// obtains it with GetRootAsMissileInfoDatas and indexes the vector; a writer builds each
/// MissileInfoData first, packs the offsets with CreateMissileInfosVector, then adds them through
/// CreateMissileInfoDatas or Start, Add and End.
/// </summary>
public sealed class MissileInfoDatas : Table {
  public static MissileInfoDatas GetRootAsMissileInfoDatas(ByteBuffer _bb) { return GetRootAsMissileInfoDatas(_bb, new MissileInfoDatas()); }
  public static MissileInfoDatas GetRootAsMissileInfoDatas(ByteBuffer _bb, MissileInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MissileInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MissileInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public MissileInfoData GetMissileInfos(int j) { return GetMissileInfos(new MissileInfoData(), j); }
  /// <summary>
  /// The one-argument overload allocates a new MissileInfoData view over the same bytes on each
  /// call, so loops over many entries can pass one reused object to this overload.
  /// </summary>
  public MissileInfoData GetMissileInfos(MissileInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<MissileInfoDatas> CreateMissileInfoDatas(FlatBufferBuilder builder,
      VectorOffset missileInfosOffset = default(VectorOffset)) {
    // With the default VectorOffset of 0 the field equals its default and is not stored, so
    // readers see MissileInfosLength 0.
    builder.StartObject(1);
    MissileInfoDatas.AddMissileInfos(builder, missileInfosOffset);
    return MissileInfoDatas.EndMissileInfoDatas(builder);
  }

  public static void StartMissileInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddMissileInfos(FlatBufferBuilder builder, VectorOffset missileInfosOffset) { builder.AddOffset(0, missileInfosOffset.Value, 0); }
  public static VectorOffset CreateMissileInfosVector(FlatBufferBuilder builder, Offset<MissileInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMissileInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<MissileInfoDatas> EndMissileInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MissileInfoDatas>(o);
  }
};


}
