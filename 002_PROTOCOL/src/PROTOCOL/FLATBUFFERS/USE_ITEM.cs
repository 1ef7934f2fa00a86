/*
 * Holds how an item is used, as its kind plus a fixed and a random quantity, in a three-field
 * FlatBuffers table of ints. Getters return 0 for any field left unwritten. Writers call
 * CreateUSE_ITEM, or call Start, the three Add calls and End on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// 아이템의 사용 정보  csv to schema to fbs to binary
/// </summary>
public sealed class USE_ITEM : Table {
    public static USE_ITEM GetRootAsUSE_ITEM(ByteBuffer _bb) { return GetRootAsUSE_ITEM(_bb, new USE_ITEM()); }
    public static USE_ITEM GetRootAsUSE_ITEM(ByteBuffer _bb, USE_ITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public USE_ITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// 사용아이템
    /// </summary>
    public int ItemKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// 고정수량
    /// </summary>
    public int ItemNum { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// 랜덤수량
    /// </summary>
    public int ItemCurNum { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

    public static Offset<USE_ITEM> CreateUSE_ITEM(FlatBufferBuilder builder,
        int ItemKind = 0,
        int ItemNum = 0,
        int ItemCurNum = 0) {
        builder.StartObject(3);
        // All three fields are 4 bytes, so no size order applies here. Slot numbers alone tie each
        // Add to its getter; for example, ItemCurNum in slot 2 is read at __offset(8).
        USE_ITEM.AddItemCurNum(builder, ItemCurNum);
        USE_ITEM.AddItemNum(builder, ItemNum);
        USE_ITEM.AddItemKind(builder, ItemKind);
        return USE_ITEM.EndUSE_ITEM(builder);
    }

    public static void StartUSE_ITEM(FlatBufferBuilder builder) { builder.StartObject(3); }
    public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(0, ItemKind, 0); }
    public static void AddItemNum(FlatBufferBuilder builder, int ItemNum) { builder.AddInt(1, ItemNum, 0); }
    public static void AddItemCurNum(FlatBufferBuilder builder, int ItemCurNum) { builder.AddInt(2, ItemCurNum, 0); }
    /// <summary>
    /// EndObject writes the vtable and returns the table's position. Wrapping it in a typed Offset
    /// lets it be placed in a parent or passed to Finish.
    /// </summary>
    public static Offset<USE_ITEM> EndUSE_ITEM(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<USE_ITEM>(o);
    }
};


}
