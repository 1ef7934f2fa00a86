/*
 * Holds a 64-bit UserID and a 16-bit SquadronPosition. Readers bind with
 * GetRootAsGS_SQUADRON_GET_REQ and get 0 for any field that was not written. Writers use
 * CreateGS_SQUADRON_GET_REQ, or Start, Add and End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_SQUADRON_GET_REQ : Table {
  public static GS_SQUADRON_GET_REQ GetRootAsGS_SQUADRON_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_GET_REQ(_bb, new GS_SQUADRON_GET_REQ()); }
  public static GS_SQUADRON_GET_REQ GetRootAsGS_SQUADRON_GET_REQ(ByteBuffer _bb, GS_SQUADRON_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Vtable offset 6 is slot 1. The value is read as a 2-byte signed integer.
  /// </summary>
  public short SquadronPosition { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static FlatBuffers.Offset<GS_SQUADRON_GET_REQ> CreateGS_SQUADRON_GET_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      short SquadronPosition = 0) {
    builder.StartObject(2);
    // The 8-byte UserID is added before the 2-byte position so the long stays aligned with the
    // least padding.
    GS_SQUADRON_GET_REQ.AddUserID(builder, UserID);
    GS_SQUADRON_GET_REQ.AddSquadronPosition(builder, SquadronPosition);
    return GS_SQUADRON_GET_REQ.EndGS_SQUADRON_GET_REQ(builder);
  }

  public static void StartGS_SQUADRON_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// A UserID of 0 equals the default, so it is left out of the buffer and reads back as 0.
  /// </summary>
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddSquadronPosition(FlatBufferBuilder builder, short SquadronPosition) { builder.AddShort(1, SquadronPosition, 0); }
  public static Offset<GS_SQUADRON_GET_REQ> EndGS_SQUADRON_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_GET_REQ>(o);
  }
  public static void FinishGS_SQUADRON_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
