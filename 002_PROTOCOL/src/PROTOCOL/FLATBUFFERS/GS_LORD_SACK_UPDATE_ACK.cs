/*
 * A two-int FlatBuffers table holding a Result code and a Sack value. Fields are read through
 * vtable lookups and return 0 when missing. The table is built with Create, or with the Start, Add
 * and End sequence followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// ACK
public sealed class GS_LORD_SACK_UPDATE_ACK : Table {
  public static GS_LORD_SACK_UPDATE_ACK GetRootAsGS_LORD_SACK_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_LORD_SACK_UPDATE_ACK(_bb, new GS_LORD_SACK_UPDATE_ACK()); }
  public static GS_LORD_SACK_UPDATE_ACK GetRootAsGS_LORD_SACK_UPDATE_ACK(ByteBuffer _bb, GS_LORD_SACK_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_SACK_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A field's vtable offset is 4 plus twice its index. Result is field 0, so 4 + 2*0 = 4; Sack is
  /// field 1, so 4 + 2*1 = 6.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 1~5
  public int Sack { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_LORD_SACK_UPDATE_ACK> CreateGS_LORD_SACK_UPDATE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int Sack = 0) {
    builder.StartObject(2);
    // The order of the Add calls does not decide where a value goes. The slot number passed to
    // AddInt does, so Sack still reads back from offset 6.
    GS_LORD_SACK_UPDATE_ACK.AddSack(builder, Sack);
    GS_LORD_SACK_UPDATE_ACK.AddResult(builder, Result);
    return GS_LORD_SACK_UPDATE_ACK.EndGS_LORD_SACK_UPDATE_ACK(builder);
  }

  public static void StartGS_LORD_SACK_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSack(FlatBufferBuilder builder, int Sack) { builder.AddInt(1, Sack, 0); }
  public static Offset<GS_LORD_SACK_UPDATE_ACK> EndGS_LORD_SACK_UPDATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_SACK_UPDATE_ACK>(o);
  }
  public static void FinishGS_LORD_SACK_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORD_SACK_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
};


}
