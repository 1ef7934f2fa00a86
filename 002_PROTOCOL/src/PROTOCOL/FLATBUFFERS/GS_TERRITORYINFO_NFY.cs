/*
 * Reads and writes one FlatBuffers table with eight scalar fields: an int Score, five longs (Food,
 * Iron, Oil, Silver, GuardTime) and two shorts (CellX, CellY). A reader calls
 * GetRootAsGS_TERRITORYINFO_NFY on a received ByteBuffer and then uses the property getters. Each
 * getter looks up its slot in the table's vtable and returns zero when the slot is absent. A
 * writer either calls CreateGS_TERRITORYINFO_NFY in one step, or calls StartGS_TERRITORYINFO_NFY,
 * the Add methods and EndGS_TERRITORYINFO_NFY in that order on the same builder. It then calls
 * FinishGS_TERRITORYINFO_NFYBuffer to mark the root.
 */
namespace PROTOCOL.FLATBUFFERS {
    public sealed class GS_TERRITORYINFO_NFY : FlatBuffers.Table {
        public GS_TERRITORYINFO_NFY() {
        }

        /// <summary>
        /// Allocates a fresh wrapper on every call; the two-argument overload lets a caller reuse
        /// one wrapper when reading many messages.
        /// </summary>
        public static GS_TERRITORYINFO_NFY GetRootAsGS_TERRITORYINFO_NFY(FlatBuffers.ByteBuffer _bb) {
            return GetRootAsGS_TERRITORYINFO_NFY(_bb, new GS_TERRITORYINFO_NFY());
        }

        public static GS_TERRITORYINFO_NFY GetRootAsGS_TERRITORYINFO_NFY(FlatBuffers.ByteBuffer _bb, GS_TERRITORYINFO_NFY obj) {
            // The int at the buffer's current Position is the root table's offset relative to that
            // Position, so with Position 0 and a stored 24 the table starts at byte 24.
            return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
        }

        public GS_TERRITORYINFO_NFY __init(int _i, FlatBuffers.ByteBuffer _bb) {
            // Only records where the table starts; no field bytes are read until a getter runs, so
            // the buffer must stay unchanged while this wrapper is in use.
            bb_pos = _i;
            bb = _bb;
            return this;
        }

        public int Score {
            get {
                // Vtable offset 4 is field slot 0, and slot n sits at 4 + 2n, which is why the
                // later getters step by two up to CellY at 18. A result of 0 means the field was
                // not written, and the getter returns the zero default.
                int o = this.__offset(4);
                return o != 0 ? bb.GetInt((o + bb_pos)) : (int)0;
            }
        }

        public long Food {
            get {
                int o = this.__offset(6);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public long Iron {
            get {
                int o = this.__offset(8);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public long Oil {
            get {
                int o = this.__offset(10);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public long Silver {
            get {
                int o = this.__offset(12);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public long GuardTime {
            get {
                int o = this.__offset(14);
                return o != 0 ? bb.GetLong((o + bb_pos)) : (long)0L;
            }
        }

        public short CellX {
            get {
                int o = this.__offset(16);
                return o != 0 ? bb.GetShort((o + bb_pos)) : (short)0;
            }
        }

        public short CellY {
            get {
                int o = this.__offset(18);
                return o != 0 ? bb.GetShort((o + bb_pos)) : (short)0;
            }
        }

        public static FlatBuffers.Offset<GS_TERRITORYINFO_NFY> CreateGS_TERRITORYINFO_NFY(FlatBuffers.FlatBufferBuilder builder, int Score = (int)0, long Food = (long)0L, long Iron = (long)0L, long Oil = (long)0L, long Silver = (long)0L, long GuardTime = (long)0L, short Cell_X = (short)0, short Cell_Y = (short)0) {
            // Reserves the eight slots up front. The longs are added first, then the int, then the
            // shorts, largest first, which keeps alignment padding small. The slot numbers, not
            // this call order, decide where each getter finds its value.
            builder.StartObject(8);
            GS_TERRITORYINFO_NFY.AddGuardTime(builder, GuardTime);
            GS_TERRITORYINFO_NFY.AddSilver(builder, Silver);
            GS_TERRITORYINFO_NFY.AddOil(builder, Oil);
            GS_TERRITORYINFO_NFY.AddIron(builder, Iron);
            GS_TERRITORYINFO_NFY.AddFood(builder, Food);
            GS_TERRITORYINFO_NFY.AddScore(builder, Score);
            GS_TERRITORYINFO_NFY.AddCellY(builder, Cell_Y);
            GS_TERRITORYINFO_NFY.AddCellX(builder, Cell_X);
            return GS_TERRITORYINFO_NFY.EndGS_TERRITORYINFO_NFY(builder);
        }

        public static void StartGS_TERRITORYINFO_NFY(FlatBuffers.FlatBufferBuilder builder) {
            builder.StartObject(8);
        }
        public static void AddScore(FlatBuffers.FlatBufferBuilder builder, int Score) {
            // With the builder's default settings, a value equal to the default 0 is not written
            // at all, so a zero Score and a missing one read back the same.
            builder.AddInt(0, Score, (int)0);
        }
        public static void AddFood(FlatBuffers.FlatBufferBuilder builder, long Food) {
            builder.AddLong(1, Food, (long)0L);
        }
        public static void AddIron(FlatBuffers.FlatBufferBuilder builder, long Iron) {
            builder.AddLong(2, Iron, (long)0L);
        }
        public static void AddOil(FlatBuffers.FlatBufferBuilder builder, long Oil) {
            builder.AddLong(3, Oil, (long)0L);
        }
        public static void AddSilver(FlatBuffers.FlatBufferBuilder builder, long Silver) {
            builder.AddLong(4, Silver, (long)0L);
        }
        public static void AddGuardTime(FlatBuffers.FlatBufferBuilder builder, long GuardTime) {
            builder.AddLong(5, GuardTime, (long)0L);
        }
        public static void AddCellX(FlatBuffers.FlatBufferBuilder builder, short CellX) {
            // Slot 6 maps to vtable offset 4 + 2 × 6 = 16, the offset CellX reads.
            builder.AddShort(6, CellX, (short)0);
        }
        public static void AddCellY(FlatBuffers.FlatBufferBuilder builder, short CellY) {
            builder.AddShort(7, CellY, (short)0);
        }
        public static FlatBuffers.Offset<GS_TERRITORYINFO_NFY> EndGS_TERRITORYINFO_NFY(FlatBuffers.FlatBufferBuilder builder) {
            // EndObject writes the vtable for the slots added since StartObject and returns the
            // table's position, which is wrapped here as a typed offset.
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GS_TERRITORYINFO_NFY>(o);
        }
        public static void FinishGS_TERRITORYINFO_NFYBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_TERRITORYINFO_NFY> offset) {
            // Writes the root offset that GetRootAsGS_TERRITORYINFO_NFY later reads at the
            // buffer's start; call it once, after the table has been ended.
            builder.Finish(offset.Value);
        }
    }
}
