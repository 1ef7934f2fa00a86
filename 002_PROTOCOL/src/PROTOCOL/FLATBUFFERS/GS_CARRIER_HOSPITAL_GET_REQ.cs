// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_CARRIER_HOSPITAL_GET_REQ : Table {
  public static GS_CARRIER_HOSPITAL_GET_REQ GetRootAsGS_CARRIER_HOSPITAL_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_CARRIER_HOSPITAL_GET_REQ(_bb, new GS_CARRIER_HOSPITAL_GET_REQ()); }
  public static GS_CARRIER_HOSPITAL_GET_REQ GetRootAsGS_CARRIER_HOSPITAL_GET_REQ(ByteBuffer _bb, GS_CARRIER_HOSPITAL_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_HOSPITAL_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// UID and CARRIERID are both 8-byte longs, in slots 4 and 6, and read 0 when absent.
  /// GS_CARRIER_HOSPITAL_GET_ACK carries CarrierID as a 4-byte int.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CARRIERID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_CARRIER_HOSPITAL_GET_REQ> CreateGS_CARRIER_HOSPITAL_GET_REQ(FlatBufferBuilder builder,
      long UID = 0,
      long CARRIERID = 0) {
    // CARRIERID is added before UID. Both are longs, so the order does not change slots, and
    // AddLong skips any value equal to 0.
    builder.StartObject(2);
    GS_CARRIER_HOSPITAL_GET_REQ.AddCARRIERID(builder, CARRIERID);
    GS_CARRIER_HOSPITAL_GET_REQ.AddUID(builder, UID);
    return GS_CARRIER_HOSPITAL_GET_REQ.EndGS_CARRIER_HOSPITAL_GET_REQ(builder);
  }

  public static void StartGS_CARRIER_HOSPITAL_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddCARRIERID(FlatBufferBuilder builder, long CARRIERID) { builder.AddLong(1, CARRIERID, 0); }
  public static Offset<GS_CARRIER_HOSPITAL_GET_REQ> EndGS_CARRIER_HOSPITAL_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_HOSPITAL_GET_REQ>(o);
  }
};


}
