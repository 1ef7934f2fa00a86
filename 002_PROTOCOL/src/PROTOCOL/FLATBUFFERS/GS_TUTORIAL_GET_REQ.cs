/*
 * Defines a request table with no fields, so the message carries no data of its own. A sender
 * calls Start, End and Finish in that order on one builder. A receiver gets a table view from
 * GetRoot that has nothing to read.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_GET_REQ : Table {
      public GS_TUTORIAL_GET_REQ() { }
      public static GS_TUTORIAL_GET_REQ GetRootAsGS_TUTORIAL_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_GET_REQ(_bb, new GS_TUTORIAL_GET_REQ()); }
      public static GS_TUTORIAL_GET_REQ GetRootAsGS_TUTORIAL_GET_REQ(ByteBuffer _bb, GS_TUTORIAL_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


      /// <summary>
      /// StartObject(0) opens a table whose vtable has zero slots.
      /// </summary>
      public static void StartGS_TUTORIAL_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
      public static Offset<GS_TUTORIAL_GET_REQ> EndGS_TUTORIAL_GET_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_GET_REQ>(o);
      }
      public static void FinishGS_TUTORIAL_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_GET_REQ> offset) { builder.Finish(offset.Value); }
    };
}
