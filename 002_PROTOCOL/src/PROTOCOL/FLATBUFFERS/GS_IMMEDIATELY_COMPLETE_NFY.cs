/*
 * Reads and writes one FlatBuffers table of seven scalar fields. Readers wrap a received buffer
 * with GetRootAs and read each field on demand straight from the bytes. Writers either call
 * Create, or call Start, the Add methods and End in that order, and then call Finish to record the
 * root offset that GetRootAs later reads.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_IMMEDIATELY_COMPLETE_NFY : Table {
  public static GS_IMMEDIATELY_COMPLETE_NFY GetRootAsGS_IMMEDIATELY_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_IMMEDIATELY_COMPLETE_NFY(_bb, new GS_IMMEDIATELY_COMPLETE_NFY()); }
  /// <summary>
  /// The first int at the buffer's current position is the root offset, counted from that position.
  /// Adding the position gives the table's absolute start, so the method also works when Position
  /// is not at index 0.
  /// </summary>
  public static GS_IMMEDIATELY_COMPLETE_NFY GetRootAsGS_IMMEDIATELY_COMPLETE_NFY(ByteBuffer _bb, GS_IMMEDIATELY_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_IMMEDIATELY_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each accessor asks the vtable for its slot, and __offset returns 0 when the field was never
  /// written. The property then yields 0, the same default the Add methods leave out, so an absent
  /// field and a zero value read the same.
  /// </summary>
  public long IDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte CommandType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Food { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_IMMEDIATELY_COMPLETE_NFY> CreateGS_IMMEDIATELY_COMPLETE_NFY(FlatBufferBuilder builder,
      long IDX = 0,
      sbyte CommandType = 0,
      int Kind = 0,
      int Level = 0,
      short PosIndex = 0,
      long Food = 0,
      long Iron = 0) {
    // The slot count of 7 must equal the highest slot index plus one. Fields are added widest
    // first (longs, then ints, then the short and the sbyte) to limit alignment padding. The slot
    // number passed in each Add call, not the call order, decides where a value is read back from.
    builder.StartObject(7);
    GS_IMMEDIATELY_COMPLETE_NFY.AddIron(builder, Iron);
    GS_IMMEDIATELY_COMPLETE_NFY.AddFood(builder, Food);
    GS_IMMEDIATELY_COMPLETE_NFY.AddIDX(builder, IDX);
    GS_IMMEDIATELY_COMPLETE_NFY.AddLevel(builder, Level);
    GS_IMMEDIATELY_COMPLETE_NFY.AddKind(builder, Kind);
    GS_IMMEDIATELY_COMPLETE_NFY.AddPosIndex(builder, PosIndex);
    GS_IMMEDIATELY_COMPLETE_NFY.AddCommandType(builder, CommandType);
    return GS_IMMEDIATELY_COMPLETE_NFY.EndGS_IMMEDIATELY_COMPLETE_NFY(builder);
  }

  public static void StartGS_IMMEDIATELY_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddIDX(FlatBufferBuilder builder, long IDX) { builder.AddLong(0, IDX, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(1, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(2, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(3, Level, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(4, PosIndex, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(5, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(6, Iron, 0); }
  public static Offset<GS_IMMEDIATELY_COMPLETE_NFY> EndGS_IMMEDIATELY_COMPLETE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_IMMEDIATELY_COMPLETE_NFY>(o);
  }
  public static void FinishGS_IMMEDIATELY_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_IMMEDIATELY_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
}


}
