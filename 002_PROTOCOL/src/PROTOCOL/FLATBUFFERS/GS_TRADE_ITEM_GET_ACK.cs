/*
 * Reads and writes a FlatBuffers table answering a price request: an int Result, CityKind, a long
 * ShipGroupID, two int freight values and a vector of TRADEITEM tables. A reader gets the root
 * with GetRootAsGS_TRADE_ITEM_GET_ACK and pulls scalars through getters that return zero for
 * unwritten fields. It then iterates with TradeItemLength and GetTradeItem. A writer finishes
 * every TRADEITEM and the vector before StartGS_TRADE_ITEM_GET_ACK or CreateGS_TRADE_ITEM_GET_ACK,
 * since the builder does not build nested objects. It then ends the table and calls
 * FinishGS_TRADE_ITEM_GET_ACKBuffer.
 */
namespace PROTOCOL.FLATBUFFERS {
    /// <summary> 고정거래 시세 응답 </summary>
    public sealed class GS_TRADE_ITEM_GET_ACK : FlatBuffers.Table {
        public GS_TRADE_ITEM_GET_ACK() {
        }

        public static GS_TRADE_ITEM_GET_ACK GetRootAsGS_TRADE_ITEM_GET_ACK(FlatBuffers.ByteBuffer _bb) {
            // Allocates a new wrapper per call; pass one to the other overload to reuse it.
            return GetRootAsGS_TRADE_ITEM_GET_ACK(_bb, new GS_TRADE_ITEM_GET_ACK());
        }

        public static GS_TRADE_ITEM_GET_ACK GetRootAsGS_TRADE_ITEM_GET_ACK(FlatBuffers.ByteBuffer _bb, GS_TRADE_ITEM_GET_ACK obj) {
            return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
        }

        public GS_TRADE_ITEM_GET_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) {
            bb_pos = _i;
            bb = _bb;
            return this;
        }

        public int Result {
            get {
                int o = this.__offset(4);
                // Slot 0. Under default builder settings a Result of 0 is not stored, so a reader
                // cannot tell a written 0 from an absent field.
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public int CityKind {
            get {
                int o = this.__offset(6);
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public long ShipGroupID {
            get {
                int o = this.__offset(8);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public int CurShipGroupFreight {
            get {
                int o = this.__offset(10);
                // Slot 3, at vtable offset 10; it reads 0 when unwritten.
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public int ShipGroupFreight {
            get {
                int o = this.__offset(12);
                // Slot 4, at vtable offset 12.
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public PROTOCOL.FLATBUFFERS.TRADEITEM GetTradeItem(int j) {
            return this.GetTradeItem(new TRADEITEM(), j);
        }

        public TRADEITEM GetTradeItem(TRADEITEM obj, int j) {
            int o = this.__offset(14);
            // Offset 14 is slot 5 (4 + 2 × 5). Element j's 4-byte offset sits at the vector start
            // plus j * 4 and leads through __indirect to its TRADEITEM table. The result is null
            // when the vector is absent.
            return o != 0 ? obj.__init(__indirect((__vector(o) + (j * 4))), bb) : null;
        }

        public int TradeItemLength {
            get {
                int o = this.__offset(14);
                // Returns 0 for both a missing and an empty vector.
                return o != 0 ? __vector_len(o) : (int)0;
            }
        }

        public static FlatBuffers.Offset<GS_TRADE_ITEM_GET_ACK> CreateGS_TRADE_ITEM_GET_ACK(FlatBuffers.FlatBufferBuilder builder, int Result = (int)0, int CityKind = (int)0, long ShipGroupID = (long)0L, int CurShipGroupFreight = (int)0, int ShipGroupFreight = (int)0, FlatBuffers.VectorOffset TradeItemOffset = default(FlatBuffers.VectorOffset)) {
            // Six slots. The long ShipGroupID goes first, then the vector offset and the four
            // ints, all 4 bytes, which keeps alignment padding small.
            builder.StartObject(6);
            GS_TRADE_ITEM_GET_ACK.AddShipGroupID(builder, ShipGroupID);
            GS_TRADE_ITEM_GET_ACK.AddTradeItem(builder, TradeItemOffset);
            GS_TRADE_ITEM_GET_ACK.AddShipGroupFreight(builder, ShipGroupFreight);
            GS_TRADE_ITEM_GET_ACK.AddCurShipGroupFreight(builder, CurShipGroupFreight);
            GS_TRADE_ITEM_GET_ACK.AddCityKind(builder, CityKind);
            GS_TRADE_ITEM_GET_ACK.AddResult(builder, Result);
            return GS_TRADE_ITEM_GET_ACK.EndGS_TRADE_ITEM_GET_ACK(builder);
        }

        public static void StartGS_TRADE_ITEM_GET_ACK(FlatBuffers.FlatBufferBuilder builder) {
            builder.StartObject(6);
        }
        public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) {
            builder.AddInt(0, Result, (int)0);
        }
        public static void AddCityKind(FlatBuffers.FlatBufferBuilder builder, int CityKind) {
            builder.AddInt(1, CityKind, (int)0);
        }
        public static void AddShipGroupID(FlatBuffers.FlatBufferBuilder builder, long ShipGroupID) {
            builder.AddLong(2, ShipGroupID, (long)0L);
        }
        public static void AddCurShipGroupFreight(FlatBuffers.FlatBufferBuilder builder, int CurShipGroupFreight) {
            builder.AddInt(3, CurShipGroupFreight, (int)0);
        }
        public static void AddShipGroupFreight(FlatBuffers.FlatBufferBuilder builder, int ShipGroupFreight) {
            builder.AddInt(4, ShipGroupFreight, (int)0);
        }
        public static void AddTradeItem(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset TradeItemOffset) {
            // A default VectorOffset (Value 0) is dropped as the default, leaving no vector to
            // read.
            builder.AddOffset(5, TradeItemOffset.Value, 0);
        }
        public static FlatBuffers.VectorOffset CreateTradeItemVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<TRADEITEM>[] data) {
            builder.StartVector(4, data.Length, 4);
            // Reversed because the builder writes back to front; readers see data[0] at index 0.
            for (int i = (data.Length - 1); i >= 0; i--) {
                builder.AddOffset(data[i].Value);
            }

            return builder.EndVector();
        }

        public static void StartTradeItemVector(FlatBuffers.FlatBufferBuilder builder, int numElems) {
            // Manual alternative: add numElems offsets in reverse order, then call the builder's
            // EndVector before starting the table.
            builder.StartVector(4, numElems, 4);
        }
        public static FlatBuffers.Offset<GS_TRADE_ITEM_GET_ACK> EndGS_TRADE_ITEM_GET_ACK(FlatBuffers.FlatBufferBuilder builder) {
            // Closes the table opened by StartObject(6) and returns its typed offset for Finish.
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_TRADE_ITEM_GET_ACK>(o);
        }
        public static void FinishGS_TRADE_ITEM_GET_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_TRADE_ITEM_GET_ACK> offset) {
            builder.Finish(offset.Value);
        }
    }
}
