/*
 * Holds a request with a byte-vector name in slot 0 and a long status in slot 1: the same two
 * values as the rename ack, without its Result. A sender creates the name vector first, then opens
 * the table, adds both fields, ends it and calls Finish. A receiver calls GetRoot and reads the
 * fields straight from the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_RENAME_SET_REQ : Table {
      public GS_TUTORIAL_RENAME_SET_REQ() { }
      public static GS_TUTORIAL_RENAME_SET_REQ GetRootAsGS_TUTORIAL_RENAME_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_RENAME_SET_REQ(_bb, new GS_TUTORIAL_RENAME_SET_REQ()); }
      public static GS_TUTORIAL_RENAME_SET_REQ GetRootAsGS_TUTORIAL_RENAME_SET_REQ(ByteBuffer _bb, GS_TUTORIAL_RENAME_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_RENAME_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      public byte GetLordName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
      /// <summary>
      /// With no name written, this returns 0 and GetLordName returns 0 for every j, so check this
      /// length before reading.
      /// </summary>
      public int LordNameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
      public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(4); }
    	/// <summary>
    	/// 튜토리얼 상태 값 
    	/// </summary>
      public long TutorialStatus { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

      public static Offset<GS_TUTORIAL_RENAME_SET_REQ> CreateGS_TUTORIAL_RENAME_SET_REQ(FlatBufferBuilder builder,
          VectorOffset LordNameOffset = default(VectorOffset),
          long TutorialStatus = 0) {
        builder.StartObject(2);
        // The long is added before the name offset even though it is slot 1, so the eight-byte
        // value is aligned first. Getters find fields by slot, so this order does not change what
        // they return.
        GS_TUTORIAL_RENAME_SET_REQ.AddTutorialStatus(builder, TutorialStatus);
        GS_TUTORIAL_RENAME_SET_REQ.AddLordName(builder, LordNameOffset);
        return GS_TUTORIAL_RENAME_SET_REQ.EndGS_TUTORIAL_RENAME_SET_REQ(builder);
      }

      public static void StartGS_TUTORIAL_RENAME_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
      public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(0, LordNameOffset.Value, 0); }
      /// <summary>
      /// StartVector(1, n, 1) reserves n single bytes with no extra alignment. The reverse loop
      /// puts data[0] first in the finished vector.
      /// </summary>
      public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
      public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
      /// <summary>
      /// A status of 0 matches the default and is not written, and the getter returns 0 for the
      /// missing field.
      /// </summary>
      public static void AddTutorialStatus(FlatBufferBuilder builder, long TutorialStatus) { builder.AddLong(1, TutorialStatus, 0); }
      public static Offset<GS_TUTORIAL_RENAME_SET_REQ> EndGS_TUTORIAL_RENAME_SET_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_RENAME_SET_REQ>(o);
      }
      public static void FinishGS_TUTORIAL_RENAME_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_RENAME_SET_REQ> offset) { builder.Finish(offset.Value); }
    };
}
