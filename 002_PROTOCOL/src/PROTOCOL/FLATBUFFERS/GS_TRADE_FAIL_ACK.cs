/*
 * Reads and writes a FlatBuffers table with an int Reason, three longs Param1 to Param3, and a
 * vector of TRADEITEM tables. Readers get the root with GetRootAsGS_TRADE_FAIL_ACK, read scalars
 * through getters that default to zero, and walk the vector with TradeItemLength and GetTradeItem.
 * Writers must finish every TRADEITEM, and then the vector, before starting this table, because
 * the builder does not let one object be built inside another. The vector is built through
 * CreateTradeItemVector, or through StartTradeItemVector and manual adds. Its VectorOffset is then
 * passed to CreateGS_TRADE_FAIL_ACK or AddTradeItem.
 */
namespace PROTOCOL.FLATBUFFERS {
    public sealed class GS_TRADE_FAIL_ACK : FlatBuffers.Table {
        public GS_TRADE_FAIL_ACK() {
        }

        public static GS_TRADE_FAIL_ACK GetRootAsGS_TRADE_FAIL_ACK(FlatBuffers.ByteBuffer _bb) {
            return GetRootAsGS_TRADE_FAIL_ACK(_bb, new GS_TRADE_FAIL_ACK());
        }

        public static GS_TRADE_FAIL_ACK GetRootAsGS_TRADE_FAIL_ACK(FlatBuffers.ByteBuffer _bb, GS_TRADE_FAIL_ACK obj) {
            return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
        }

        public GS_TRADE_FAIL_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) {
            bb_pos = _i;
            bb = _bb;
            return this;
        }

        public int Reason {
            get {
                int o = this.__offset(4);
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public long Param1 {
            get {
                int o = this.__offset(6);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public long Param2 {
            get {
                int o = this.__offset(8);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public long Param3 {
            get {
                int o = this.__offset(10);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        /// <summary>
        /// Allocates a new TRADEITEM on each call; the overload taking obj lets a loop reuse one
        /// wrapper.
        /// </summary>
        public PROTOCOL.FLATBUFFERS.TRADEITEM GetTradeItem(int j) {
            return this.GetTradeItem(new TRADEITEM(), j);
        }

        public TRADEITEM GetTradeItem(TRADEITEM obj, int j) {
            int o = this.__offset(12);
            // The vector holds 4-byte offsets, so element j's slot is j * 4 bytes past the vector
            // start (j = 3 gives 12 bytes), and __indirect follows it to the TRADEITEM table. When
            // the field is absent the result is null; j must stay below TradeItemLength.
            return o != 0 ? obj.__init(__indirect((__vector(o) + (j * 4))), bb) : null;
        }

        public int TradeItemLength {
            get {
                int o = this.__offset(12);
                // An absent vector and an empty one both report 0, so a loop bounded by this
                // length runs zero times in either case.
                return o != 0 ? __vector_len(o) : (int)0;
            }
        }

        public static FlatBuffers.Offset<GS_TRADE_FAIL_ACK> CreateGS_TRADE_FAIL_ACK(FlatBuffers.FlatBufferBuilder builder, int Reason = (int)0, long Param1 = (long)0L, long Param2 = (long)0L, long Param3 = (long)0L, FlatBuffers.VectorOffset TradeItemOffset = default(FlatBuffers.VectorOffset)) {
            // Five slots. The longs go first, then the 4-byte vector offset and the int Reason. A
            // default VectorOffset has Value 0, which AddTradeItem treats as the default and
            // leaves out, so GetTradeItem then returns null.
            builder.StartObject(5);
            GS_TRADE_FAIL_ACK.AddParam3(builder, Param3);
            GS_TRADE_FAIL_ACK.AddParam2(builder, Param2);
            GS_TRADE_FAIL_ACK.AddParam1(builder, Param1);
            GS_TRADE_FAIL_ACK.AddTradeItem(builder, TradeItemOffset);
            GS_TRADE_FAIL_ACK.AddReason(builder, Reason);
            return GS_TRADE_FAIL_ACK.EndGS_TRADE_FAIL_ACK(builder);
        }

        public static void StartGS_TRADE_FAIL_ACK(FlatBuffers.FlatBufferBuilder builder) {
            builder.StartObject(5);
        }
        public static void AddReason(FlatBuffers.FlatBufferBuilder builder, int Reason) {
            builder.AddInt(0, Reason, (int)0);
        }
        public static void AddParam1(FlatBuffers.FlatBufferBuilder builder, long Param1) {
            builder.AddLong(1, Param1, (long)0L);
        }
        public static void AddParam2(FlatBuffers.FlatBufferBuilder builder, long Param2) {
            builder.AddLong(2, Param2, (long)0L);
        }
        public static void AddParam3(FlatBuffers.FlatBufferBuilder builder, long Param3) {
            builder.AddLong(3, Param3, (long)0L);
        }
        public static void AddTradeItem(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset TradeItemOffset) {
            // Slot 4 is vtable offset 4 + 2 × 4 = 12, the offset the TradeItem getters read.
            builder.AddOffset(4, TradeItemOffset.Value, 0);
        }
        public static FlatBuffers.VectorOffset CreateTradeItemVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<TRADEITEM>[] data) {
            // Element size 4 and alignment 4 match the offsets the reader steps through with j *
            // 4.
            builder.StartVector(4, data.Length, 4);
            // The builder writes from back to front, so adding from the last element to the first
            // leaves data[0] at index 0 when read.
            for (int i = (data.Length - 1); i >= 0; i--) {
                builder.AddOffset(data[i].Value);
            }

            return builder.EndVector();
        }

        public static void StartTradeItemVector(FlatBuffers.FlatBufferBuilder builder, int numElems) {
            // For manual building: after this call, add exactly numElems offsets in reverse order
            // and close the vector with the builder's EndVector.
            builder.StartVector(4, numElems, 4);
        }
        public static FlatBuffers.Offset<GS_TRADE_FAIL_ACK> EndGS_TRADE_FAIL_ACK(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_TRADE_FAIL_ACK>(o);
        }
        public static void FinishGS_TRADE_FAIL_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_TRADE_FAIL_ACK> offset) {
            builder.Finish(offset.Value);
        }
    }
}
