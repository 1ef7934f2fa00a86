/*
 * Holds a reply with an int Result, an int Kind, a byte Status and an optional nested ITEM table
 * in slot 3. The ITEM must be built on the same builder and ended before this table is started.
 * Its offset is then passed to Create or AddAddItem, and Finish writes the root. A reader calls
 * GetRoot and reaches the item through an indirect offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_UPDATE_ACK : Table {
      public GS_TUTORIAL_UPDATE_ACK() { }
      public static GS_TUTORIAL_UPDATE_ACK GetRootAsGS_TUTORIAL_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_UPDATE_ACK(_bb, new GS_TUTORIAL_UPDATE_ACK()); }
      public static GS_TUTORIAL_UPDATE_ACK GetRootAsGS_TUTORIAL_UPDATE_ACK(ByteBuffer _bb, GS_TUTORIAL_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    	/// <summary>
    	/// 튜토리얼 이벤트 kind 정보 
    	/// </summary>
      public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public byte Status { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
    	/// <summary>
    	/// 튜토리얼의 보상아이템(없으면 공백 반환), 프리미엄 패키지 라인업 보상이 있으면 스킵
    	/// </summary>
      public ITEM AddItem { get { return GetAddItem(new ITEM()); } }
      /// <summary>
      /// Follows the slot's relative offset with __indirect to find the ITEM table and points obj
      /// at it, reusing obj instead of allocating. The AddItem property makes a new ITEM on each
      /// access. Returns null when no item was written.
      /// </summary>
      public ITEM GetAddItem(ITEM obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : (ITEM)null; }

      public static Offset<GS_TUTORIAL_UPDATE_ACK> CreateGS_TUTORIAL_UPDATE_ACK(FlatBufferBuilder builder,
          int Result = 0,
          int Kind = 0,
          byte Status = 0,
          Offset<ITEM> AddItemOffset = default(Offset<ITEM>)) {
        builder.StartObject(4);
        // The item offset is added first, then the ints, then the byte. The default Offset<ITEM>
        // has Value 0, equal to AddOffset's default, so the item is left out and GetAddItem
        // returns null.
        GS_TUTORIAL_UPDATE_ACK.AddAddItem(builder, AddItemOffset);
        GS_TUTORIAL_UPDATE_ACK.AddKind(builder, Kind);
        GS_TUTORIAL_UPDATE_ACK.AddResult(builder, Result);
        GS_TUTORIAL_UPDATE_ACK.AddStatus(builder, Status);
        return GS_TUTORIAL_UPDATE_ACK.EndGS_TUTORIAL_UPDATE_ACK(builder);
      }

      public static void StartGS_TUTORIAL_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
      public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
      public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
      public static void AddStatus(FlatBufferBuilder builder, byte Status) { builder.AddByte(2, Status, 0); }
      public static void AddAddItem(FlatBufferBuilder builder, Offset<ITEM> AddItemOffset) { builder.AddOffset(3, AddItemOffset.Value, 0); }
      public static Offset<GS_TUTORIAL_UPDATE_ACK> EndGS_TUTORIAL_UPDATE_ACK(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_UPDATE_ACK>(o);
      }
      public static void FinishGS_TUTORIAL_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
    };
}
