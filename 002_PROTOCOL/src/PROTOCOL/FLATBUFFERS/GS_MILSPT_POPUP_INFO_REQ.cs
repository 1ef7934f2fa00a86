/*
 * Carries four short coordinates, StartX, StartY, EndX and EndY, in slots 0 to 3 of a FlatBuffers
 * table. Decoding wraps the buffer's root and reads each value when it is accessed, with a default
 * of 0. Encoding uses Create, or uses Start, the four Add calls in any order, End and Finish, all
 * on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_MILSPT_POPUP_INFO_REQ : Table {
  public static GS_MILSPT_POPUP_INFO_REQ GetRootAsGS_MILSPT_POPUP_INFO_REQ(ByteBuffer _bb) { return GetRootAsGS_MILSPT_POPUP_INFO_REQ(_bb, new GS_MILSPT_POPUP_INFO_REQ()); }
  public static GS_MILSPT_POPUP_INFO_REQ GetRootAsGS_MILSPT_POPUP_INFO_REQ(ByteBuffer _bb, GS_MILSPT_POPUP_INFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MILSPT_POPUP_INFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable entries begin at byte 4, so slot n is looked up at 4 + 2n: StartX at 4 is slot 0 and
  /// EndY at 10 is slot 3.
  /// </summary>
  public short StartX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_MILSPT_POPUP_INFO_REQ> CreateGS_MILSPT_POPUP_INFO_REQ(FlatBufferBuilder builder,
      short Start_X = 0,
      short Start_Y = 0,
      short End_X = 0,
      short End_Y = 0) {
    builder.StartObject(4);
    // The values can be added in reverse slot order because each Add records its own slot number.
    // AddShort with a default of 0 writes nothing for a zero coordinate unless the builder forces
    // defaults.
    GS_MILSPT_POPUP_INFO_REQ.AddEndY(builder, End_Y);
    GS_MILSPT_POPUP_INFO_REQ.AddEndX(builder, End_X);
    GS_MILSPT_POPUP_INFO_REQ.AddStartY(builder, Start_Y);
    GS_MILSPT_POPUP_INFO_REQ.AddStartX(builder, Start_X);
    return GS_MILSPT_POPUP_INFO_REQ.EndGS_MILSPT_POPUP_INFO_REQ(builder);
  }

  public static void StartGS_MILSPT_POPUP_INFO_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddStartX(FlatBufferBuilder builder, short StartX) { builder.AddShort(0, StartX, 0); }
  public static void AddStartY(FlatBufferBuilder builder, short StartY) { builder.AddShort(1, StartY, 0); }
  public static void AddEndX(FlatBufferBuilder builder, short EndX) { builder.AddShort(2, EndX, 0); }
  public static void AddEndY(FlatBufferBuilder builder, short EndY) { builder.AddShort(3, EndY, 0); }
  public static Offset<GS_MILSPT_POPUP_INFO_REQ> EndGS_MILSPT_POPUP_INFO_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MILSPT_POPUP_INFO_REQ>(o);
  }
  public static void FinishGS_MILSPT_POPUP_INFO_REQBuffer(FlatBufferBuilder builder, Offset<GS_MILSPT_POPUP_INFO_REQ> offset) { builder.Finish(offset.Value); }
};

}
