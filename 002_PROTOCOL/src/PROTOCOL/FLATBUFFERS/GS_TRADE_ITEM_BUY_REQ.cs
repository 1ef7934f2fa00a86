/*
 * Reads and writes a FlatBuffers table for a purchase, carrying a ship group ID, a city kind and
 * three scalar vectors: item kinds and counts as ints, and unit prices as longs. Unlike the
 * TRADEITEM-based messages, these vectors hold their values inline. The getters therefore read
 * element j directly, and the Bytes methods can expose each vector's raw little-endian bytes.
 * Writers first build the three vectors with the Create…Vector helpers. They then pass the offsets
 * to CreateGS_TRADE_ITEM_BUY_REQ, or to the Add methods between StartGS_TRADE_ITEM_BUY_REQ and
 * EndGS_TRADE_ITEM_BUY_REQ, and finally call FinishGS_TRADE_ITEM_BUY_REQBuffer.
 */
namespace PROTOCOL.FLATBUFFERS {
    /// <summary> 고정거래 시세 물품 구매 </summary>
    public sealed class GS_TRADE_ITEM_BUY_REQ : FlatBuffers.Table {
        public GS_TRADE_ITEM_BUY_REQ() {
        }

        public static GS_TRADE_ITEM_BUY_REQ GetRootAsGS_TRADE_ITEM_BUY_REQ(FlatBuffers.ByteBuffer _bb) {
            // Allocates a new wrapper per call; the second overload reuses a caller's instance.
            return GetRootAsGS_TRADE_ITEM_BUY_REQ(_bb, new GS_TRADE_ITEM_BUY_REQ());
        }

        public static GS_TRADE_ITEM_BUY_REQ GetRootAsGS_TRADE_ITEM_BUY_REQ(FlatBuffers.ByteBuffer _bb, GS_TRADE_ITEM_BUY_REQ obj) {
            // Adds the int stored at Position to Position to find where the root table begins.
            return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
        }

        public GS_TRADE_ITEM_BUY_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) {
            bb_pos = _i;
            bb = _bb;
            return this;
        }

        /// <summary> 구매 함대 ID </summary>
        public long ShipGroupID {
            get {
                // Slot 0, at vtable offset 4; a zero ID is not written and reads back the same as
                // a missing one.
                int o = this.__offset(4);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        /// <summary> 거래도시 </summary>
        public int CityKind {
            get {
                int o = this.__offset(6);
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        /// <summary> 구매할 목록 </summary>
        public int GetTradeItemKind(int j) {
            int o = this.__offset(8);
            // Ints are stored inline, so element j sits j * 4 bytes into the vector (j = 2 gives 8
            // bytes). An absent vector returns 0 for any j, which looks the same as a stored 0, so
            // check TradeItemKindLength first.
            return o != 0 ? bb.GetInt((__vector(o) + (j * 4))) : (int)0;
        }

        public int TradeItemKindLength {
            get {
                int o = this.__offset(8);
                // The kind, count and price vectors each carry their own length, and nothing here
                // requires them to match. Callers reading them by a shared index should compare
                // all three lengths.
                return o != 0 ? __vector_len(o) : (int)0;
            }
        }

        public System.Nullable<System.ArraySegment<byte>> GetTradeItemKindBytes() {
            // Returns null when the vector is absent; otherwise it returns a segment over the
            // stored bytes, four per kind.
            return this.__vector_as_arraysegment(8);
        }

        /// <summary> 구매할 목록 </summary>
        public int GetTradeItemCount(int j) {
            int o = this.__offset(10);
            // Same inline int layout as the kinds, at slot 3 (vtable offset 10).
            return o != 0 ? bb.GetInt((__vector(o) + (j * 4))) : (int)0;
        }

        public int TradeItemCountLength {
            get {
                int o = this.__offset(10);
                return o != 0 ? __vector_len(o) : (int)0;
            }
        }

        public System.Nullable<System.ArraySegment<byte>> GetTradeItemCountBytes() {
            return this.__vector_as_arraysegment(10);
        }

        /// <summary> 구매할 목록의 단가 </summary>
        public long GetTradeItemPrice(int j) {
            int o = this.__offset(12);
            // Prices are 8-byte longs, so the stride is j * 8: element 3 starts 24 bytes into the
            // vector.
            return o != 0 ? bb.GetLong((__vector(o) + (j * 8))) : (long)0L;
        }

        public int TradeItemPriceLength {
            get {
                int o = this.__offset(12);
                return o != 0 ? __vector_len(o) : (int)0;
            }
        }

        public System.Nullable<System.ArraySegment<byte>> GetTradeItemPriceBytes() {
            // The returned segment covers eight bytes per price.
            return this.__vector_as_arraysegment(12);
        }

        public static FlatBuffers.Offset<GS_TRADE_ITEM_BUY_REQ> CreateGS_TRADE_ITEM_BUY_REQ(FlatBuffers.FlatBufferBuilder builder, long ShipGroupID = (long)0L, int CityKind = (int)0, FlatBuffers.VectorOffset TradeItemKindOffset = default(FlatBuffers.VectorOffset), FlatBuffers.VectorOffset TradeItemCountOffset = default(FlatBuffers.VectorOffset), FlatBuffers.VectorOffset TradeItemPriceOffset = default(FlatBuffers.VectorOffset)) {
            // The long ShipGroupID is added first, then the three 4-byte vector offsets and the
            // int CityKind, largest values first to keep padding small.
            builder.StartObject(5);
            GS_TRADE_ITEM_BUY_REQ.AddShipGroupID(builder, ShipGroupID);
            GS_TRADE_ITEM_BUY_REQ.AddTradeItemPrice(builder, TradeItemPriceOffset);
            GS_TRADE_ITEM_BUY_REQ.AddTradeItemCount(builder, TradeItemCountOffset);
            GS_TRADE_ITEM_BUY_REQ.AddTradeItemKind(builder, TradeItemKindOffset);
            GS_TRADE_ITEM_BUY_REQ.AddCityKind(builder, CityKind);
            return GS_TRADE_ITEM_BUY_REQ.EndGS_TRADE_ITEM_BUY_REQ(builder);
        }

        public static void StartGS_TRADE_ITEM_BUY_REQ(FlatBuffers.FlatBufferBuilder builder) {
            builder.StartObject(5);
        }
        public static void AddShipGroupID(FlatBuffers.FlatBufferBuilder builder, long ShipGroupID) {
            builder.AddLong(0, ShipGroupID, (long)0L);
        }
        public static void AddCityKind(FlatBuffers.FlatBufferBuilder builder, int CityKind) {
            builder.AddInt(1, CityKind, (int)0);
        }
        public static void AddTradeItemKind(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset TradeItemKindOffset) {
            builder.AddOffset(2, TradeItemKindOffset.Value, 0);
        }
        public static FlatBuffers.VectorOffset CreateTradeItemKindVector(FlatBuffers.FlatBufferBuilder builder, int[] data) {
            // Element size and alignment are both 4, matching the j * 4 stride the getters use.
            builder.StartVector(4, data.Length, 4);
            // Filling from the last element keeps the caller's order, because the builder writes
            // toward the front of its buffer.
            for (int i = (data.Length - 1); i >= 0; i--) {
                builder.AddInt(data[i]);
            }

            return builder.EndVector();
        }

        public static void StartTradeItemKindVector(FlatBuffers.FlatBufferBuilder builder, int numElems) {
            // After this call, add exactly numElems ints in reverse order, then end the vector
            // with the builder's EndVector before starting the table.
            builder.StartVector(4, numElems, 4);
        }
        public static void AddTradeItemCount(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset TradeItemCountOffset) {
            builder.AddOffset(3, TradeItemCountOffset.Value, 0);
        }
        public static FlatBuffers.VectorOffset CreateTradeItemCountVector(FlatBuffers.FlatBufferBuilder builder, int[] data) {
            builder.StartVector(4, data.Length, 4);
            for (int i = (data.Length - 1); i >= 0; i--) {
                builder.AddInt(data[i]);
            }

            return builder.EndVector();
        }

        public static void StartTradeItemCountVector(FlatBuffers.FlatBufferBuilder builder, int numElems) {
            builder.StartVector(4, numElems, 4);
        }
        public static void AddTradeItemPrice(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset TradeItemPriceOffset) {
            builder.AddOffset(4, TradeItemPriceOffset.Value, 0);
        }
        public static FlatBuffers.VectorOffset CreateTradeItemPriceVector(FlatBuffers.FlatBufferBuilder builder, long[] data) {
            // Size and alignment are 8, so each long price lands on an 8-byte boundary, as the j *
            // 8 stride in GetTradeItemPrice expects.
            builder.StartVector(8, data.Length, 8);
            for (int i = (data.Length - 1); i >= 0; i--) {
                builder.AddLong(data[i]);
            }

            return builder.EndVector();
        }

        public static void StartTradeItemPriceVector(FlatBuffers.FlatBufferBuilder builder, int numElems) {
            builder.StartVector(8, numElems, 8);
        }
        public static FlatBuffers.Offset<GS_TRADE_ITEM_BUY_REQ> EndGS_TRADE_ITEM_BUY_REQ(FlatBuffers.FlatBufferBuilder builder) {
            // Closes the table opened by StartObject(5); all five Add calls belong between the
            // two.
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_TRADE_ITEM_BUY_REQ>(o);
        }
        public static void FinishGS_TRADE_ITEM_BUY_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_TRADE_ITEM_BUY_REQ> offset) {
            builder.Finish(offset.Value);
        }
    }
}
