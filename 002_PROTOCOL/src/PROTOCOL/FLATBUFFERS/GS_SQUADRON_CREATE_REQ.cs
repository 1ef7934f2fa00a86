namespace PROTOCOL.FLATBUFFERS {
using global::System;
using global::FlatBuffers;

public sealed class GS_SQUADRON_CREATE_REQ : Table {
  public static GS_SQUADRON_CREATE_REQ GetRootAsGS_SQUADRON_CREATE_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_CREATE_REQ(_bb, new GS_SQUADRON_CREATE_REQ()); }
  public static GS_SQUADRON_CREATE_REQ GetRootAsGS_SQUADRON_CREATE_REQ(ByteBuffer _bb, GS_SQUADRON_CREATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_CREATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The value is read with bb.Get as an unsigned byte, so its range is 0 to 255. A count of 0
  /// reads the same as a missing field.
  /// </summary>
  public byte MakeSquadronCount { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_SQUADRON_CREATE_REQ> CreateGS_SQUADRON_CREATE_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      byte MakeSquadronCount = 0) {
    builder.StartObject(2);
    // The long is added before the byte so the 8-byte value is aligned first with minimal padding.
    GS_SQUADRON_CREATE_REQ.AddUserID(builder, UserID);
    GS_SQUADRON_CREATE_REQ.AddMakeSquadronCount(builder, MakeSquadronCount);
    return GS_SQUADRON_CREATE_REQ.EndGS_SQUADRON_CREATE_REQ(builder);
  }

  public static void StartGS_SQUADRON_CREATE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  /// <summary>
  /// The field id 1 matches slot 6, which the MakeSquadronCount getter reads.
  /// </summary>
  public static void AddMakeSquadronCount(FlatBufferBuilder builder, byte MakeSquadronCount) { builder.AddByte(1, MakeSquadronCount, 0); }
  public static Offset<GS_SQUADRON_CREATE_REQ> EndGS_SQUADRON_CREATE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_CREATE_REQ>(o);
  }
  public static void FinishGS_SQUADRON_CREATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_CREATE_REQ> offset) { builder.Finish(offset.Value); }
};


}
