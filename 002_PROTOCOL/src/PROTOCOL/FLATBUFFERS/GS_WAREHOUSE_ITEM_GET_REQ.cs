/*
 * Encodes and decodes a FlatBuffers table whose only field is a user ID. Build it with the Create
 * helper, or with Start, AddUserID and End, then Finish; read it by wrapping a ByteBuffer with
 * GetRoot.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_WAREHOUSE_ITEM_GET_REQ : Table {
      public GS_WAREHOUSE_ITEM_GET_REQ() {}
      public static GS_WAREHOUSE_ITEM_GET_REQ GetRootAsGS_WAREHOUSE_ITEM_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_WAREHOUSE_ITEM_GET_REQ(_bb, new GS_WAREHOUSE_ITEM_GET_REQ()); }
      public static GS_WAREHOUSE_ITEM_GET_REQ GetRootAsGS_WAREHOUSE_ITEM_GET_REQ(ByteBuffer _bb, GS_WAREHOUSE_ITEM_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_WAREHOUSE_ITEM_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      /// <summary>
      /// Slot 4 is the first field. A zero UserID is normally not written at all, so a missing
      /// field and an ID of 0 both read back as 0.
      /// </summary>
      public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

      public static Offset<GS_WAREHOUSE_ITEM_GET_REQ> CreateGS_WAREHOUSE_ITEM_GET_REQ(FlatBufferBuilder builder,
          long UserID = 0) {
        builder.StartObject(1);
        GS_WAREHOUSE_ITEM_GET_REQ.AddUserID(builder, UserID);
        return GS_WAREHOUSE_ITEM_GET_REQ.EndGS_WAREHOUSE_ITEM_GET_REQ(builder);
      }

      public static void StartGS_WAREHOUSE_ITEM_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
      public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
      public static Offset<GS_WAREHOUSE_ITEM_GET_REQ> EndGS_WAREHOUSE_ITEM_GET_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_WAREHOUSE_ITEM_GET_REQ>(o);
      }
      /// <summary>
      /// Writes the root offset that GetRoot later reads at the buffer's start position, so call it
      /// once, after End.
      /// </summary>
      public static void FinishGS_WAREHOUSE_ITEM_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_WAREHOUSE_ITEM_GET_REQ> offset) { builder.Finish(offset.Value); }
    };
}
