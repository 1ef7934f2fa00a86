/*
 * Carries a request with an int Kind and a byte Status, the same two fields that the set ack also
 * holds. A sender uses Create, or Start, AddKind, AddStatus and End, then Finish. A receiver calls
 * GetRoot and reads each field, getting 0 for any field not written.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_SET_REQ : Table {
      public GS_TUTORIAL_SET_REQ() { }
      public static GS_TUTORIAL_SET_REQ GetRootAsGS_TUTORIAL_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_SET_REQ(_bb, new GS_TUTORIAL_SET_REQ()); }
      public static GS_TUTORIAL_SET_REQ GetRootAsGS_TUTORIAL_SET_REQ(ByteBuffer _bb, GS_TUTORIAL_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public byte Status { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

      public static Offset<GS_TUTORIAL_SET_REQ> CreateGS_TUTORIAL_SET_REQ(FlatBufferBuilder builder,
          int Kind = 0,
          byte Status = 0) {
        builder.StartObject(2);
        // The int goes in before the byte so it is aligned first. The slots 0 and 1 passed to
        // AddInt and AddByte are the ones the getters' offsets 4 and 6 refer to.
        GS_TUTORIAL_SET_REQ.AddKind(builder, Kind);
        GS_TUTORIAL_SET_REQ.AddStatus(builder, Status);
        return GS_TUTORIAL_SET_REQ.EndGS_TUTORIAL_SET_REQ(builder);
      }

      public static void StartGS_TUTORIAL_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
      public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
      /// <summary>
      /// A Status of 0 equals the default and is left out, so a request with Status 0 has only Kind
      /// stored in its table.
      /// </summary>
      public static void AddStatus(FlatBufferBuilder builder, byte Status) { builder.AddByte(1, Status, 0); }
      public static Offset<GS_TUTORIAL_SET_REQ> EndGS_TUTORIAL_SET_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_SET_REQ>(o);
      }
      public static void FinishGS_TUTORIAL_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_SET_REQ> offset) { builder.Finish(offset.Value); }
    };
}
