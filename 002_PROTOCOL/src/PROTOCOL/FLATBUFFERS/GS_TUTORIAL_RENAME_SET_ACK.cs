/*
 * Holds a reply with an int Result, a long status value and a byte vector for the name, read in
 * place from a ByteBuffer through GetRoot. The name vector must be created first with
 * CreateLordNameVector, because a vector cannot be built while the table is open. Then
 * CreateGS_TUTORIAL_RENAME_SET_ACK, or Start, the Add calls and End, builds the table, and Finish
 * writes the root.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_RENAME_SET_ACK : Table {
      public GS_TUTORIAL_RENAME_SET_ACK() { }
      public static GS_TUTORIAL_RENAME_SET_ACK GetRootAsGS_TUTORIAL_RENAME_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_RENAME_SET_ACK(_bb, new GS_TUTORIAL_RENAME_SET_ACK()); }
      public static GS_TUTORIAL_RENAME_SET_ACK GetRootAsGS_TUTORIAL_RENAME_SET_ACK(ByteBuffer _bb, GS_TUTORIAL_RENAME_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_RENAME_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      /// <summary>
      /// An absent field reads as its default, so a Result of 0 written by the sender and no Result
      /// at all cannot be told apart.
      /// </summary>
      public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    	/// <summary>
    	/// 튜토리얼 상태 값 
    	/// </summary>
      public long TutorialStatus { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    	/// <summary>
    	/// 이름 채워서 전송 
    	/// </summary>
      public byte GetLordName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
      /// <summary>
      /// The name is a byte vector, not a FlatBuffers string, so no text decoding happens here.
      /// Callers decode GetLordNameBytes themselves and keep GetLordName's index below this length.
      /// </summary>
      public int LordNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
      public ArraySegment<byte>? GetLordNameBytes() { return __vector_as_arraysegment(8); }

      public static Offset<GS_TUTORIAL_RENAME_SET_ACK> CreateGS_TUTORIAL_RENAME_SET_ACK(FlatBufferBuilder builder,
          int Result = 0,
          long TutorialStatus = 0,
          VectorOffset LordNameOffset = default(VectorOffset)) {
        builder.StartObject(3);
        // Fields go in by size: the eight-byte long first, then the four-byte offset and int.
        // Where each value reads back is fixed by the slot numbers in the Add methods, not by this
        // order.
        GS_TUTORIAL_RENAME_SET_ACK.AddTutorialStatus(builder, TutorialStatus);
        GS_TUTORIAL_RENAME_SET_ACK.AddLordName(builder, LordNameOffset);
        GS_TUTORIAL_RENAME_SET_ACK.AddResult(builder, Result);
        return GS_TUTORIAL_RENAME_SET_ACK.EndGS_TUTORIAL_RENAME_SET_ACK(builder);
      }

      public static void StartGS_TUTORIAL_RENAME_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
      public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
      public static void AddTutorialStatus(FlatBufferBuilder builder, long TutorialStatus) { builder.AddLong(1, TutorialStatus, 0); }
      public static void AddLordName(FlatBufferBuilder builder, VectorOffset LordNameOffset) { builder.AddOffset(2, LordNameOffset.Value, 0); }
      /// <summary>
      /// Bytes are pushed last to first because the builder writes backwards. So {65, 66} reads
      /// back with GetLordName(0) = 65 and GetLordName(1) = 66.
      /// </summary>
      public static VectorOffset CreateLordNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
      public static void StartLordNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
      public static Offset<GS_TUTORIAL_RENAME_SET_ACK> EndGS_TUTORIAL_RENAME_SET_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_RENAME_SET_ACK>(o);
      }
      public static void FinishGS_TUTORIAL_RENAME_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_RENAME_SET_ACK> offset) { builder.Finish(offset.Value); }
    };
}
