// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Holds three fields: Result and BuildKind as ints in slots 0 and 1, and PosIndex as a short in
/// slot 2. They are read at vtable entries 4, 6 and 8.
/// </summary>
public sealed class GS_BUILDING_UNLOCK_ACK : Table {
  public static GS_BUILDING_UNLOCK_ACK GetRootAsGS_BUILDING_UNLOCK_ACK(ByteBuffer _bb) { return GetRootAsGS_BUILDING_UNLOCK_ACK(_bb, new GS_BUILDING_UNLOCK_ACK()); }
  public static GS_BUILDING_UNLOCK_ACK GetRootAsGS_BUILDING_UNLOCK_ACK(ByteBuffer _bb, GS_BUILDING_UNLOCK_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BUILDING_UNLOCK_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Result reads 0 both when it was sent as 0 and when it is absent, so the two cases cannot be
  /// told apart.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads two bytes, so PosIndex can only carry values from -32768 to 32767.
  /// </summary>
  public short PosIndex { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_BUILDING_UNLOCK_ACK> CreateGS_BUILDING_UNLOCK_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int BuildKind = 0,
      short PosIndex = 0) {
    // The two ints are added before the short so the 4-byte values stay aligned with little
    // padding. This order differs from the slot order, which is set only by the slot numbers in
    // the Add methods.
    builder.StartObject(3);
    GS_BUILDING_UNLOCK_ACK.AddBuildKind(builder, BuildKind);
    GS_BUILDING_UNLOCK_ACK.AddResult(builder, Result);
    GS_BUILDING_UNLOCK_ACK.AddPosIndex(builder, PosIndex);
    return GS_BUILDING_UNLOCK_ACK.EndGS_BUILDING_UNLOCK_ACK(builder);
  }

  /// <summary>
  /// To build by hand, call Start, then any Add methods in any order, then End. Add each field at
  /// most once between Start and End.
  /// </summary>
  public static void StartGS_BUILDING_UNLOCK_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(1, BuildKind, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(2, PosIndex, 0); }
  public static Offset<GS_BUILDING_UNLOCK_ACK> EndGS_BUILDING_UNLOCK_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BUILDING_UNLOCK_ACK>(o);
  }
  public static void FinishGS_BUILDING_UNLOCK_ACKBuffer(FlatBufferBuilder builder, Offset<GS_BUILDING_UNLOCK_ACK> offset) { builder.Finish(offset.Value); }
};


}
