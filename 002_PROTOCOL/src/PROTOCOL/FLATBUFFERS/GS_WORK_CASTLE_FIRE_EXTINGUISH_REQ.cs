/*
 * Encodes and decodes a five-field FlatBuffers table of long, int and sbyte scalars. Writers use
 * Create, or Start, the Add methods and End, and then call Finish. Readers get the root with
 * GetRootAs and read each property. Any field left out of the buffer reads as 0.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ : Table {
  public static GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ GetRootAsGS_WORK_CASTLE_FIRE_EXTINGUISH_REQ(ByteBuffer _bb) { return GetRootAsGS_WORK_CASTLE_FIRE_EXTINGUISH_REQ(_bb, new GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ()); }
  public static GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ GetRootAsGS_WORK_CASTLE_FIRE_EXTINGUISH_REQ(ByteBuffer _bb, GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each property looks up its vtable entry at 4 plus twice its field index; UID is index 0, so 4,
  /// and UseGold is index 4, so 12. __offset returns 0 when the field is absent, and the getter
  /// then returns 0.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WorkID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte WorkType { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int BuildKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UseGold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ> CreateGS_WORK_CASTLE_FIRE_EXTINGUISH_REQ(FlatBufferBuilder builder,
      long UID = 0,
      long WorkID = 0,
      sbyte WorkType = 0,
      int BuildKind = 0,
      long UseGold = 0) {
    // The fields are added largest first: the three longs, then the int, then the sbyte, which
    // reduces the alignment padding the builder inserts. The order of the Add calls does not
    // change which slot a value lands in, because each Add names its own slot index.
    builder.StartObject(5);
    GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ.AddUseGold(builder, UseGold);
    GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ.AddWorkID(builder, WorkID);
    GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ.AddUID(builder, UID);
    GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ.AddBuildKind(builder, BuildKind);
    GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ.AddWorkType(builder, WorkType);
    return GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ.EndGS_WORK_CASTLE_FIRE_EXTINGUISH_REQ(builder);
  }

  public static void StartGS_WORK_CASTLE_FIRE_EXTINGUISH_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// A value equal to the default 0 is not written at all, so reading it back takes the
  /// absent-field path and still yields 0.
  /// </summary>
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(1, WorkID, 0); }
  public static void AddWorkType(FlatBufferBuilder builder, sbyte WorkType) { builder.AddSbyte(2, WorkType, 0); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(3, BuildKind, 0); }
  public static void AddUseGold(FlatBufferBuilder builder, long UseGold) { builder.AddLong(4, UseGold, 0); }
  public static Offset<GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ> EndGS_WORK_CASTLE_FIRE_EXTINGUISH_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ>(o);
  }
  public static void FinishGS_WORK_CASTLE_FIRE_EXTINGUISH_REQBuffer(FlatBufferBuilder builder, Offset<GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ> offset) { builder.Finish(offset.Value); }
};


}
