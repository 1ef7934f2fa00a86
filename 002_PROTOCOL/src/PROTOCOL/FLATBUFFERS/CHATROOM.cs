// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A FlatBuffers table with no fields. Its Create, Start and End write a table whose vtable lists
/// no slots.
/// </summary>
public sealed class CHATROOM : Table {
  public static CHATROOM GetRootAsCHATROOM(ByteBuffer _bb) { return GetRootAsCHATROOM(_bb, new CHATROOM()); }
  public static CHATROOM GetRootAsCHATROOM(ByteBuffer _bb, CHATROOM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CHATROOM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<CHATROOM> CreateCHATROOM(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return CHATROOM.EndCHATROOM(builder);
  }

  public static void StartCHATROOM(FlatBufferBuilder builder) { builder.StartObject(0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's offset, which is wrapped here so callers
  /// cannot pass it as another table's type.
  /// </summary>
  public static Offset<CHATROOM> EndCHATROOM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CHATROOM>(o);
  }
};


}
