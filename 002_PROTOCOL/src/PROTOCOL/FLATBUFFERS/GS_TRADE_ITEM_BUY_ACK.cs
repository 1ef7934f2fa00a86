/*
 * Reads and writes a FlatBuffers table of seven fields: Silver, CityKind, a vector of TRADEITEM
 * tables, OccupationGuildID, SellTax, TotalTradingCount and TotalTradingPrice. Reading starts from
 * GetRootAsGS_TRADE_ITEM_BUY_ACK. Each getter then resolves its vtable slot and returns zero, or
 * null for GetTradeItem, when the field was not written. Writing needs the TRADEITEM tables and
 * their vector finished first. Then comes one CreateGS_TRADE_ITEM_BUY_ACK call, or
 * StartGS_TRADE_ITEM_BUY_ACK, the Add methods and EndGS_TRADE_ITEM_BUY_ACK, followed by
 * FinishGS_TRADE_ITEM_BUY_ACKBuffer. The getters and the Add methods share one slot numbering, so
 * the sender and the receiver must agree on it.
 */
namespace PROTOCOL.FLATBUFFERS {
    public sealed class GS_TRADE_ITEM_BUY_ACK : FlatBuffers.Table {
        public GS_TRADE_ITEM_BUY_ACK() {
        }

        public static GS_TRADE_ITEM_BUY_ACK GetRootAsGS_TRADE_ITEM_BUY_ACK(FlatBuffers.ByteBuffer _bb) {
            // Allocates a new wrapper per call; pass an existing one to the other overload to
            // avoid that.
            return GetRootAsGS_TRADE_ITEM_BUY_ACK(_bb, new GS_TRADE_ITEM_BUY_ACK());
        }

        public static GS_TRADE_ITEM_BUY_ACK GetRootAsGS_TRADE_ITEM_BUY_ACK(FlatBuffers.ByteBuffer _bb, GS_TRADE_ITEM_BUY_ACK obj) {
            // Reads no fields yet; it only locates the table from the root offset stored at
            // Position.
            return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
        }

        public GS_TRADE_ITEM_BUY_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) {
            bb_pos = _i;
            bb = _bb;
            return this;
        }

        public long Silver {
            get {
                int o = this.__offset(4);
                // Silver is slot 0, at vtable offset 4; a missing Silver and a zero one both read
                // as 0.
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public int CityKind {
            get {
                int o = this.__offset(6);
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public PROTOCOL.FLATBUFFERS.TRADEITEM GetTradeItem(int j) {
            return this.GetTradeItem(new TRADEITEM(), j);
        }

        public TRADEITEM GetTradeItem(TRADEITEM obj, int j) {
            int o = this.__offset(8);
            // Each element is a 4-byte offset to a separate TRADEITEM table. Element j's offset
            // sits at the vector start plus j * 4, and __indirect jumps from there to the table; j
            // must stay below TradeItemLength.
            return o != 0 ? obj.__init(__indirect((__vector(o) + (j * 4))), bb) : null;
        }

        public int TradeItemLength {
            get {
                int o = this.__offset(8);
                // Reports 0 both when the vector is missing and when it is empty.
                return o != 0 ? __vector_len(o) : (int)0;
            }
        }

        public long OccupationGuildID {
            get {
                int o = this.__offset(10);
                // Slot 3, at vtable offset 10. Slot numbers follow the Add methods' index
                // arguments, not the order in which Create calls them.
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public long SellTax {
            get {
                int o = this.__offset(12);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public int TotalTradingCount {
            get {
                int o = this.__offset(14);
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public long TotalTradingPrice {
            get {
                int o = this.__offset(16);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public static FlatBuffers.Offset<GS_TRADE_ITEM_BUY_ACK> CreateGS_TRADE_ITEM_BUY_ACK(FlatBuffers.FlatBufferBuilder builder, long Silver = (long)0L, int CityKind = (int)0, FlatBuffers.VectorOffset TradeItemOffset = default(FlatBuffers.VectorOffset), long OccupationGuildID = (long)0L, long SellTax = (long)0L, int TotalTradingCount = (int)0, long TotalTradingPrice = (long)0L) {
            // Seven slots. The longs are added first, then the two ints and the vector offset, all
            // 4 bytes, so alignment padding stays small. This write order has no effect on where
            // readers find each field.
            builder.StartObject(7);
            GS_TRADE_ITEM_BUY_ACK.AddTotalTradingPrice(builder, TotalTradingPrice);
            GS_TRADE_ITEM_BUY_ACK.AddSellTax(builder, SellTax);
            GS_TRADE_ITEM_BUY_ACK.AddOccupationGuildID(builder, OccupationGuildID);
            GS_TRADE_ITEM_BUY_ACK.AddSilver(builder, Silver);
            GS_TRADE_ITEM_BUY_ACK.AddTotalTradingCount(builder, TotalTradingCount);
            GS_TRADE_ITEM_BUY_ACK.AddTradeItem(builder, TradeItemOffset);
            GS_TRADE_ITEM_BUY_ACK.AddCityKind(builder, CityKind);
            return GS_TRADE_ITEM_BUY_ACK.EndGS_TRADE_ITEM_BUY_ACK(builder);
        }

        public static void StartGS_TRADE_ITEM_BUY_ACK(FlatBuffers.FlatBufferBuilder builder) {
            builder.StartObject(7);
        }
        public static void AddSilver(FlatBuffers.FlatBufferBuilder builder, long Silver) {
            builder.AddLong(0, Silver, (long)0L);
        }
        public static void AddCityKind(FlatBuffers.FlatBufferBuilder builder, int CityKind) {
            builder.AddInt(1, CityKind, (int)0);
        }
        public static void AddTradeItem(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset TradeItemOffset) {
            // A vector offset of 0 means no vector and is skipped as the default, so GetTradeItem
            // returns null for such a message.
            builder.AddOffset(2, TradeItemOffset.Value, 0);
        }
        public static FlatBuffers.VectorOffset CreateTradeItemVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<TRADEITEM>[] data) {
            builder.StartVector(4, data.Length, 4);
            // Adds in reverse because the builder grows from the end of its buffer; reading then
            // returns data[0] first.
            for (int i = (data.Length - 1); i >= 0; i--) {
                builder.AddOffset(data[i].Value);
            }

            return builder.EndVector();
        }

        public static void StartTradeItemVector(FlatBuffers.FlatBufferBuilder builder, int numElems) {
            // Call this only before this table's StartGS_TRADE_ITEM_BUY_ACK or after its End,
            // since the builder does not allow nested construction.
            builder.StartVector(4, numElems, 4);
        }
        public static void AddOccupationGuildID(FlatBuffers.FlatBufferBuilder builder, long OccupationGuildID) {
            builder.AddLong(3, OccupationGuildID, (long)0L);
        }
        public static void AddSellTax(FlatBuffers.FlatBufferBuilder builder, long SellTax) {
            builder.AddLong(4, SellTax, (long)0L);
        }
        public static void AddTotalTradingCount(FlatBuffers.FlatBufferBuilder builder, int TotalTradingCount) {
            // Slot 5, read by TotalTradingCount at vtable offset 14 (4 + 2 × 5).
            builder.AddInt(5, TotalTradingCount, (int)0);
        }
        public static void AddTotalTradingPrice(FlatBuffers.FlatBufferBuilder builder, long TotalTradingPrice) {
            builder.AddLong(6, TotalTradingPrice, (long)0L);
        }
        public static FlatBuffers.Offset<GS_TRADE_ITEM_BUY_ACK> EndGS_TRADE_ITEM_BUY_ACK(FlatBuffers.FlatBufferBuilder builder) {
            // Closes the table opened by StartObject(7); every Add call for it must come between
            // the two.
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_TRADE_ITEM_BUY_ACK>(o);
        }
        public static void FinishGS_TRADE_ITEM_BUY_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_TRADE_ITEM_BUY_ACK> offset) {
            builder.Finish(offset.Value);
        }
    }
}
