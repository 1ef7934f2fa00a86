// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class RestrictionData : Table {
  public static RestrictionData GetRootAsRestrictionData(ByteBuffer _bb) { return GetRootAsRestrictionData(_bb, new RestrictionData()); }
  public static RestrictionData GetRootAsRestrictionData(ByteBuffer _bb, RestrictionData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RestrictionData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Msg { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Type { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<RestrictionData> CreateRestrictionData(FlatBufferBuilder builder,
      int msg = 0,
      int type = 0) {
    builder.StartObject(2);
    RestrictionData.AddType(builder, type);
    RestrictionData.AddMsg(builder, msg);
    return RestrictionData.EndRestrictionData(builder);
  }

  public static void StartRestrictionData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddMsg(FlatBufferBuilder builder, int msg) { builder.AddInt(0, msg, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(1, type, 0); }
  public static Offset<RestrictionData> EndRestrictionData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RestrictionData>(o);
  }
};


}
