/*
 * Reads and writes a two-field FlatBuffers table requesting prices: an int CityKind in slot 0 and
 * a long ShipGroupID in slot 1. Readers start at GetRootAsGS_TRADE_ITEM_GET_REQ and get 0 for any
 * field left out. Writers call CreateGS_TRADE_ITEM_GET_REQ, or Start, both Add methods and End,
 * and then FinishGS_TRADE_ITEM_GET_REQBuffer.
 */
namespace PROTOCOL.FLATBUFFERS {
    /// <summary> 고정거래 시세 요청 </summary>
    public sealed class GS_TRADE_ITEM_GET_REQ : FlatBuffers.Table {
        public GS_TRADE_ITEM_GET_REQ() {
        }

        public static GS_TRADE_ITEM_GET_REQ GetRootAsGS_TRADE_ITEM_GET_REQ(FlatBuffers.ByteBuffer _bb) {
            return GetRootAsGS_TRADE_ITEM_GET_REQ(_bb, new GS_TRADE_ITEM_GET_REQ());
        }

        public static GS_TRADE_ITEM_GET_REQ GetRootAsGS_TRADE_ITEM_GET_REQ(FlatBuffers.ByteBuffer _bb, GS_TRADE_ITEM_GET_REQ obj) {
            // The int at Position plus Position gives the table start; no field is read here.
            return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
        }

        public GS_TRADE_ITEM_GET_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) {
            bb_pos = _i;
            bb = _bb;
            return this;
        }

        /// <summary> 거래도시 </summary>
        public int CityKind {
            get {
                int o = this.__offset(4);
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public long ShipGroupID {
            get {
                int o = this.__offset(6);
                // Vtable offset 6 is slot 1, the slot written by AddShipGroupID.
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public static FlatBuffers.Offset<GS_TRADE_ITEM_GET_REQ> CreateGS_TRADE_ITEM_GET_REQ(FlatBuffers.FlatBufferBuilder builder, int CityKind = (int)0, long ShipGroupID = (long)0L) {
            // ShipGroupID is added before CityKind so the 8-byte value goes first and padding
            // stays small. The slot numbers, not this order, fix where each getter reads.
            builder.StartObject(2);
            GS_TRADE_ITEM_GET_REQ.AddShipGroupID(builder, ShipGroupID);
            GS_TRADE_ITEM_GET_REQ.AddCityKind(builder, CityKind);
            return GS_TRADE_ITEM_GET_REQ.EndGS_TRADE_ITEM_GET_REQ(builder);
        }

        public static void StartGS_TRADE_ITEM_GET_REQ(FlatBuffers.FlatBufferBuilder builder) {
            builder.StartObject(2);
        }
        public static void AddCityKind(FlatBuffers.FlatBufferBuilder builder, int CityKind) {
            builder.AddInt(0, CityKind, (int)0);
        }
        public static void AddShipGroupID(FlatBuffers.FlatBufferBuilder builder, long ShipGroupID) {
            builder.AddLong(1, ShipGroupID, (long)0L);
        }
        public static FlatBuffers.Offset<GS_TRADE_ITEM_GET_REQ> EndGS_TRADE_ITEM_GET_REQ(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_TRADE_ITEM_GET_REQ>(o);
        }
        public static void FinishGS_TRADE_ITEM_GET_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_TRADE_ITEM_GET_REQ> offset) {
            // Writes the root offset that GetRootAsGS_TRADE_ITEM_GET_REQ reads back from the
            // buffer's start.
            builder.Finish(offset.Value);
        }
    }
}
