// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class CHATROOM_INITIAL : Table {
  public static CHATROOM_INITIAL GetRootAsCHATROOM_INITIAL(ByteBuffer _bb) { return GetRootAsCHATROOM_INITIAL(_bb, new CHATROOM_INITIAL()); }
  public static CHATROOM_INITIAL GetRootAsCHATROOM_INITIAL(ByteBuffer _bb, CHATROOM_INITIAL obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CHATROOM_INITIAL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<CHATROOM_INITIAL> CreateCHATROOM_INITIAL(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return CHATROOM_INITIAL.EndCHATROOM_INITIAL(builder);
  }

  public static void StartCHATROOM_INITIAL(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<CHATROOM_INITIAL> EndCHATROOM_INITIAL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CHATROOM_INITIAL>(o);
  }
};


}
