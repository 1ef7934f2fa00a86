// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUFF_SET_REQ : Table {
  public static GS_GUILD_BUFF_SET_REQ GetRootAsGS_GUILD_BUFF_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUFF_SET_REQ(_bb, new GS_GUILD_BUFF_SET_REQ()); }
  public static GS_GUILD_BUFF_SET_REQ GetRootAsGS_GUILD_BUFF_SET_REQ(ByteBuffer _bb, GS_GUILD_BUFF_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUFF_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// GUILDID is a 64-bit long in slot 0 at vtable offset 4. It reads 0 when unset.
  /// </summary>
  public long GUILDID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Buffkind is in slot 1 at offset 6 and is read as a 32-bit int.
  /// </summary>
  public int Buffkind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// CellX and CellY are shorts in slots 2 and 3 (offsets 8 and 10), so each holds a value from
  /// -32768 to 32767.
  /// </summary>
  public short CellX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GUILD_BUFF_SET_REQ> CreateGS_GUILD_BUFF_SET_REQ(FlatBufferBuilder builder,
      long GUILDID = 0,
      int Buffkind = 0,
      short CellX = 0,
      short CellY = 0) {
    // Four slots cover indices 0 to 3. The long is added first, then the int, then CellY before
    // CellX. Readers look up by slot, so only the byte layout follows this order.
    builder.StartObject(4);
    GS_GUILD_BUFF_SET_REQ.AddGUILDID(builder, GUILDID);
    GS_GUILD_BUFF_SET_REQ.AddBuffkind(builder, Buffkind);
    // A cell coordinate of 0 equals the default and is not written, but it still reads back as 0.
    GS_GUILD_BUFF_SET_REQ.AddCellY(builder, CellY);
    GS_GUILD_BUFF_SET_REQ.AddCellX(builder, CellX);
    return GS_GUILD_BUFF_SET_REQ.EndGS_GUILD_BUFF_SET_REQ(builder);
  }

  /// <summary>
  /// On the manual path, the four Add methods may be called in any order before
  /// EndGS_GUILD_BUFF_SET_REQ.
  /// </summary>
  public static void StartGS_GUILD_BUFF_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddGUILDID(FlatBufferBuilder builder, long GUILDID) { builder.AddLong(0, GUILDID, 0); }
  public static void AddBuffkind(FlatBufferBuilder builder, int Buffkind) { builder.AddInt(1, Buffkind, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(2, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(3, CellY, 0); }
  public static Offset<GS_GUILD_BUFF_SET_REQ> EndGS_GUILD_BUFF_SET_REQ(FlatBufferBuilder builder) {
    // Closes the table. The returned offset becomes a readable root only after builder.Finish.
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUFF_SET_REQ>(o);
  }
};


}
