// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Stores two int fields in a FlatBuffers table read in place from a ByteBuffer, and returns 0 for
/// either field when it is absent. It is built by CreateTREASURE_USEITEM, or by
/// StartTREASURE_USEITEM, the Add calls and EndTREASURE_USEITEM.
/// </summary>
public sealed class TREASURE_USEITEM : Table {
  public static TREASURE_USEITEM GetRootAsTREASURE_USEITEM(ByteBuffer _bb) { return GetRootAsTREASURE_USEITEM(_bb, new TREASURE_USEITEM()); }
  public static TREASURE_USEITEM GetRootAsTREASURE_USEITEM(ByteBuffer _bb, TREASURE_USEITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TREASURE_USEITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field index 0, written by AddFromItemKind; ToItemKind uses slot 6 for index 1.
  /// </summary>
  public int FromItemKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ToItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<TREASURE_USEITEM> CreateTREASURE_USEITEM(FlatBufferBuilder builder,
      int FromItemKind = 0,
      int ToItemKind = 0) {
    builder.StartObject(2);
    // Fields may be added in any order, because reading goes through the vtable by index, not by
    // position.
    TREASURE_USEITEM.AddToItemKind(builder, ToItemKind);
    TREASURE_USEITEM.AddFromItemKind(builder, FromItemKind);
    return TREASURE_USEITEM.EndTREASURE_USEITEM(builder);
  }

  public static void StartTREASURE_USEITEM(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// A value of 0 matches the default and is not written, so reading it back yields 0 from the
  /// absent slot.
  /// </summary>
  public static void AddFromItemKind(FlatBufferBuilder builder, int FromItemKind) { builder.AddInt(0, FromItemKind, 0); }
  public static void AddToItemKind(FlatBufferBuilder builder, int ToItemKind) { builder.AddInt(1, ToItemKind, 0); }
  public static Offset<TREASURE_USEITEM> EndTREASURE_USEITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TREASURE_USEITEM>(o);
  }
};


}
