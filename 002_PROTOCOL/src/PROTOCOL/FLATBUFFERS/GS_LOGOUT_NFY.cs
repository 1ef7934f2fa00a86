/*
 * Reads and builds a FlatBuffers table with two integer fields, Result and Reson. Readers wrap a
 * finished buffer through GetRootAsGS_LOGOUT_NFY; writers call CreateGS_LOGOUT_NFY, or Start, the
 * Add methods and End in that order, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_LOGOUT_NFY : Table {
  public static GS_LOGOUT_NFY GetRootAsGS_LOGOUT_NFY(ByteBuffer _bb) { return GetRootAsGS_LOGOUT_NFY(_bb, new GS_LOGOUT_NFY()); }
  /// <summary>
  /// The root table sits at the buffer's Position plus the 32-bit offset stored there.
  /// </summary>
  public static GS_LOGOUT_NFY GetRootAsGS_LOGOUT_NFY(ByteBuffer _bb, GS_LOGOUT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LOGOUT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// When the field is absent from the vtable, __offset gives 0, so the getter returns 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Reson { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_LOGOUT_NFY> CreateGS_LOGOUT_NFY(FlatBufferBuilder builder,
      int Result = 0,
      int Reson = 0) {
    builder.StartObject(2);
    GS_LOGOUT_NFY.AddReson(builder, Reson);
    GS_LOGOUT_NFY.AddResult(builder, Result);
    return GS_LOGOUT_NFY.EndGS_LOGOUT_NFY(builder);
  }

  public static void StartGS_LOGOUT_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// Slot index n maps to vtable offset 4 + 2n, so slot 0 is what Result reads at offset 4. A value
  /// equal to the default 0 may be left out of the buffer, and it still reads back as 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddReson(FlatBufferBuilder builder, int Reson) { builder.AddInt(1, Reson, 0); }
  public static Offset<GS_LOGOUT_NFY> EndGS_LOGOUT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LOGOUT_NFY>(o);
  }
  public static void FinishGS_LOGOUT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_LOGOUT_NFY> offset) { builder.Finish(offset.Value); }
};


}
