/*
 * Describes a reply holding an int Result, an int Kind and a byte Status, all stored inline. A
 * sender uses Create, or Start, the Add calls and End, then Finish. A receiver reads the fields in
 * place after GetRoot.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_SET_ACK : Table {
      public GS_TUTORIAL_SET_ACK() { }
      public static GS_TUTORIAL_SET_ACK GetRootAsGS_TUTORIAL_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_SET_ACK(_bb, new GS_TUTORIAL_SET_ACK()); }
      public static GS_TUTORIAL_SET_ACK GetRootAsGS_TUTORIAL_SET_ACK(ByteBuffer _bb, GS_TUTORIAL_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      /// <summary>
      /// A Status of 0 is never written, and it reads back as 0 from the absent field.
      /// </summary>
      public byte Status { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

      public static Offset<GS_TUTORIAL_SET_ACK> CreateGS_TUTORIAL_SET_ACK(FlatBufferBuilder builder,
          int Result = 0,
          int Kind = 0,
          byte Status = 0) {
        builder.StartObject(3);
        // Kind is added before Result even though its slot is higher. Each getter finds its field
        // through its vtable slot, so this order changes only the layout in the buffer, not the
        // values read back.
        GS_TUTORIAL_SET_ACK.AddKind(builder, Kind);
        GS_TUTORIAL_SET_ACK.AddResult(builder, Result);
        GS_TUTORIAL_SET_ACK.AddStatus(builder, Status);
        return GS_TUTORIAL_SET_ACK.EndGS_TUTORIAL_SET_ACK(builder);
      }

      public static void StartGS_TUTORIAL_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
      public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
      public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
      public static void AddStatus(FlatBufferBuilder builder, byte Status) { builder.AddByte(2, Status, 0); }
      public static Offset<GS_TUTORIAL_SET_ACK> EndGS_TUTORIAL_SET_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_SET_ACK>(o);
      }
      public static void FinishGS_TUTORIAL_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_SET_ACK> offset) { builder.Finish(offset.Value); }
    };
}
