/*
 * Carries a reply made of two vectors: ints in slot 0 and bytes in slot 1, read in place through
 * GetRoot and the indexed getters. Both vectors must be created before the table, with
 * CreateKindsVector and CreateStatusVector or the Start...Vector calls, because a builder cannot
 * open a vector while a table is open. Their offsets then go into CreateGS_TUTORIAL_GET_ACK, or
 * into Start, the Add calls and End, and Finish writes the root.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_GET_ACK : Table {
      public GS_TUTORIAL_GET_ACK() { }
      public static GS_TUTORIAL_GET_ACK GetRootAsGS_TUTORIAL_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_GET_ACK(_bb, new GS_TUTORIAL_GET_ACK()); }
      public static GS_TUTORIAL_GET_ACK GetRootAsGS_TUTORIAL_GET_ACK(ByteBuffer _bb, GS_TUTORIAL_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    	/// <summary>
    	/// 진행중인 튜토리얼의 kind 정보 (TUTORIAL_HEAD)
    	/// </summary>
      public int GetKinds(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
      /// <summary>
      /// Returns 0 when the vector is absent, so a missing vector and an empty one look alike.
      /// GetKinds takes any j it is given, so callers keep j below this length.
      /// </summary>
      public int KindsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
      /// <summary>
      /// Gives the raw bytes behind the int vector, four bytes per element, rather than decoded
      /// ints.
      /// </summary>
      public ArraySegment<byte>? GetKindsBytes() { return __vector_as_arraysegment(4); }
    	/// <summary>
    	/// 인덱스별로 튜토리얼의 진행 정보가 담겨 있다.
    	/// false = 0, 미완료
    	/// true = 1, 완료 후 보상 대기
    	/// true = 2, 보상 받아간 상태 
    	/// </summary>
      public byte GetStatus(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
      /// <summary>
      /// Kinds and Status are separate vectors, and nothing here makes their lengths match. A
      /// reader that pairs index j across both should check both lengths.
      /// </summary>
      public int StatusLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
      public ArraySegment<byte>? GetStatusBytes() { return __vector_as_arraysegment(6); }

      public static Offset<GS_TUTORIAL_GET_ACK> CreateGS_TUTORIAL_GET_ACK(FlatBufferBuilder builder,
          VectorOffset KindsOffset = default(VectorOffset),
          VectorOffset StatusOffset = default(VectorOffset)) {
        builder.StartObject(2);
        // A default VectorOffset has Value 0, which equals the default passed to AddOffset. That
        // field is then left out and reads back with length 0.
        GS_TUTORIAL_GET_ACK.AddStatus(builder, StatusOffset);
        GS_TUTORIAL_GET_ACK.AddKinds(builder, KindsOffset);
        return GS_TUTORIAL_GET_ACK.EndGS_TUTORIAL_GET_ACK(builder);
      }

      public static void StartGS_TUTORIAL_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
      public static void AddKinds(FlatBufferBuilder builder, VectorOffset KindsOffset) { builder.AddOffset(0, KindsOffset.Value, 0); }
      /// <summary>
      /// The builder fills its buffer from the back, so elements are pushed last to first to come
      /// out in array order. For example, {3, 7} pushes 7, then 3, and GetKinds(0) reads 3.
      /// StartVector(4, n, 4) reserves n four-byte ints aligned to 4.
      /// </summary>
      public static VectorOffset CreateKindsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
      public static void StartKindsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
      public static void AddStatus(FlatBufferBuilder builder, VectorOffset StatusOffset) { builder.AddOffset(1, StatusOffset.Value, 0); }
      public static VectorOffset CreateStatusVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
      /// <summary>
      /// This is the manual alternative to CreateStatusVector. The caller then adds each byte
      /// itself, in reverse order, and calls EndVector.
      /// </summary>
      public static void StartStatusVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
      public static Offset<GS_TUTORIAL_GET_ACK> EndGS_TUTORIAL_GET_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_GET_ACK>(o);
      }
      public static void FinishGS_TUTORIAL_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_GET_ACK> offset) { builder.Finish(offset.Value); }
    };
}
