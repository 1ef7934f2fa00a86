/*
 * Carries a vector of WAREHOUSE_ITEM tables in a one-field FlatBuffers table. The item tables are
 * finished first, then the vector, built either with CreateWareHouseItemVector or with
 * StartWareHouseItemVector, the offsets and EndVector. All of this must happen before
 * StartGS_WAREHOUSE_ITEM_GET_ACK, because a builder cannot nest an open object. The resulting
 * VectorOffset is then stored with AddWareHouseItem. Readers index the vector with
 * GetWareHouseItem, below WareHouseItemLength.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
    public sealed class GS_WAREHOUSE_ITEM_GET_ACK : Table {
      public GS_WAREHOUSE_ITEM_GET_ACK() {}
      public static GS_WAREHOUSE_ITEM_GET_ACK GetRootAsGS_WAREHOUSE_ITEM_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_WAREHOUSE_ITEM_GET_ACK(_bb, new GS_WAREHOUSE_ITEM_GET_ACK()); }
      public static GS_WAREHOUSE_ITEM_GET_ACK GetRootAsGS_WAREHOUSE_ITEM_GET_ACK(ByteBuffer _bb, GS_WAREHOUSE_ITEM_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_WAREHOUSE_ITEM_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      public WAREHOUSE_ITEM GetWareHouseItem(int j) { return GetWareHouseItem(new WAREHOUSE_ITEM(), j); }
      /// <summary>
      /// __vector gives the start of the element data, and each element is a 4-byte relative offset
      /// that __indirect follows to the item table; for example, j = 2 reads the offset at data
      /// start + 8. Callers keep j below WareHouseItemLength, and null comes back only when the
      /// vector itself is absent.
      /// </summary>
      public WAREHOUSE_ITEM GetWareHouseItem(WAREHOUSE_ITEM obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
      public int WareHouseItemLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

      public static Offset<GS_WAREHOUSE_ITEM_GET_ACK> CreateGS_WAREHOUSE_ITEM_GET_ACK(FlatBufferBuilder builder,
          VectorOffset WareHouseItemOffset = default(VectorOffset)) {
        builder.StartObject(1);
        GS_WAREHOUSE_ITEM_GET_ACK.AddWareHouseItem(builder, WareHouseItemOffset);
        return GS_WAREHOUSE_ITEM_GET_ACK.EndGS_WAREHOUSE_ITEM_GET_ACK(builder);
      }

      public static void StartGS_WAREHOUSE_ITEM_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
      public static void AddWareHouseItem(FlatBufferBuilder builder, VectorOffset WareHouseItemOffset) { builder.AddOffset(0, WareHouseItemOffset.Value, 0); }
      /// <summary>
      /// The builder writes back to front, so offsets are added from the last element to the first,
      /// which leaves data[0] first in the buffer.
      /// </summary>
      public static VectorOffset CreateWareHouseItemVector(FlatBufferBuilder builder, Offset<WAREHOUSE_ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
      public static void StartWareHouseItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
      public static Offset<GS_WAREHOUSE_ITEM_GET_ACK> EndGS_WAREHOUSE_ITEM_GET_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_WAREHOUSE_ITEM_GET_ACK>(o);
      }
      public static void FinishGS_WAREHOUSE_ITEM_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WAREHOUSE_ITEM_GET_ACK> offset) { builder.Finish(offset.Value); }
    };
}
