/*
 * Wraps a request table with one signed-byte field, Type. A sender builds it with the
 * FlatBufferBuilder helpers below, and a receiver reads it in place from a ByteBuffer through
 * GetRoot, which points the table at the buffer without copying any field. On one builder, Start,
 * AddType and End must run in that order, or Create can do all three. Finish then writes the root
 * offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ : Table {
      public GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ() { }
      public static GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ GetRootAsGS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(_bb, new GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ()); }
      /// <summary>
      /// The int at the buffer's current position is the root offset, and adding Position gives the
      /// table start. For example, an offset of 12 read at position 4 puts the table at 16. Passing
      /// obj reuses that instance instead of allocating a new one.
      /// </summary>
      public static GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ GetRootAsGS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(ByteBuffer _bb, GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    	/// <summary>
    	/// 몬스터 생성 요청 타입, 몬스터 생성은 한 번에 하나만 가능하다.
    	/// TUTORIAL_FIELD_MONSTER_TYPE_NON 요청이 오면 이벤트 종료 및 모든 정리
    	/// </summary>
      public sbyte Type { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

      public static Offset<GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ> CreateGS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(FlatBufferBuilder builder,
          sbyte Type = 0) {
        builder.StartObject(1);
        GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ.AddType(builder, Type);
        return GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ.EndGS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(builder);
      }

      public static void StartGS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
      /// <summary>
      /// The default is 0, so a Type of 0 is not written at all. The getter's __offset check then
      /// returns 0 again, so a Type of 0 and an absent Type read the same.
      /// </summary>
      public static void AddType(FlatBufferBuilder builder, sbyte Type) { builder.AddSbyte(0, Type, 0); }
      public static Offset<GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ> EndGS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ>(o);
      }
      public static void FinishGS_TUTORIAL_FIELD_MONSTER_CREATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ> offset) { builder.Finish(offset.Value); }
    };
}
