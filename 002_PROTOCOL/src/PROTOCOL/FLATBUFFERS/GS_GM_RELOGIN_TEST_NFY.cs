/*
 * Reads and writes a one-field FlatBuffers table that carries a single int Type. Readers call
 * GetRootAsGS_GM_RELOGIN_TEST_NFY and then Type. Writers call CreateGS_GM_RELOGIN_TEST_NFY, or
 * Start, AddType and End, and then FinishGS_GM_RELOGIN_TEST_NFYBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_GM_RELOGIN_TEST_NFY : Table {
  public static GS_GM_RELOGIN_TEST_NFY GetRootAsGS_GM_RELOGIN_TEST_NFY(ByteBuffer _bb) { return GetRootAsGS_GM_RELOGIN_TEST_NFY(_bb, new GS_GM_RELOGIN_TEST_NFY()); }
  public static GS_GM_RELOGIN_TEST_NFY GetRootAsGS_GM_RELOGIN_TEST_NFY(ByteBuffer _bb, GS_GM_RELOGIN_TEST_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GM_RELOGIN_TEST_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when slot 4 is absent from the vtable. A writer that passes 0 produces the same
  /// result, because AddType does not store a value equal to its default of 0.
  /// </summary>
  public int Type { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GM_RELOGIN_TEST_NFY> CreateGS_GM_RELOGIN_TEST_NFY(FlatBufferBuilder builder,
      int type = 0) {
    builder.StartObject(1);
    GS_GM_RELOGIN_TEST_NFY.AddType(builder, type);
    return GS_GM_RELOGIN_TEST_NFY.EndGS_GM_RELOGIN_TEST_NFY(builder);
  }

  public static void StartGS_GM_RELOGIN_TEST_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(0, type, 0); }
  public static Offset<GS_GM_RELOGIN_TEST_NFY> EndGS_GM_RELOGIN_TEST_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GM_RELOGIN_TEST_NFY>(o);
  }
  public static void FinishGS_GM_RELOGIN_TEST_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GM_RELOGIN_TEST_NFY> offset) { builder.Finish(offset.Value); }
};


}
