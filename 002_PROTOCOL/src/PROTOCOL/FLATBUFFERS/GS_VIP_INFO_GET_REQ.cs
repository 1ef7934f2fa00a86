/*
 * Encodes and decodes a FlatBuffers table of three numeric fields: a user ID, a VIP level and a
 * VIP point value. Writers either call the Create helper or run Start, the Add methods and End in
 * that order, then Finish to mark the root. Readers wrap the received ByteBuffer with GetRoot, and
 * each property finds its field through the table's vtable.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_VIP_INFO_GET_REQ : Table {
      public GS_VIP_INFO_GET_REQ() {}
      public static GS_VIP_INFO_GET_REQ GetRootAsGS_VIP_INFO_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_VIP_INFO_GET_REQ(_bb, new GS_VIP_INFO_GET_REQ()); }
      /// <summary>
      /// The int at Position is the root offset relative to that spot, so Position is added to
      /// reach the table; passing obj reuses an instance instead of allocating one.
      /// </summary>
      public static GS_VIP_INFO_GET_REQ GetRootAsGS_VIP_INFO_GET_REQ(ByteBuffer _bb, GS_VIP_INFO_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_VIP_INFO_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      /// <summary>
      /// Slot 6 is 4 + 2 × field index 1, the index AddVipLevel writes; if the field is absent, 0
      /// comes back.
      /// </summary>
      public int VipLevel { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public long VipPoint { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

      public static Offset<GS_VIP_INFO_GET_REQ> CreateGS_VIP_INFO_GET_REQ(FlatBufferBuilder builder,
          long UserID = 0,
          int VipLevel = 0,
          long VipPoint = 0) {
        builder.StartObject(3);
        // Both 8-byte fields are added before the 4-byte one to keep alignment padding small.
        GS_VIP_INFO_GET_REQ.AddVipPoint(builder, VipPoint);
        GS_VIP_INFO_GET_REQ.AddUserID(builder, UserID);
        GS_VIP_INFO_GET_REQ.AddVipLevel(builder, VipLevel);
        return GS_VIP_INFO_GET_REQ.EndGS_VIP_INFO_GET_REQ(builder);
      }

      public static void StartGS_VIP_INFO_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
      public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
      public static void AddVipLevel(FlatBufferBuilder builder, int VipLevel) { builder.AddInt(1, VipLevel, 0); }
      public static void AddVipPoint(FlatBufferBuilder builder, long VipPoint) { builder.AddLong(2, VipPoint, 0); }
      public static Offset<GS_VIP_INFO_GET_REQ> EndGS_VIP_INFO_GET_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_VIP_INFO_GET_REQ>(o);
      }
      public static void FinishGS_VIP_INFO_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_VIP_INFO_GET_REQ> offset) { builder.Finish(offset.Value); }
    };
}
