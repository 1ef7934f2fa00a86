// namespace : PROTOCOL.FLATBUFFERS
// table     : SEASON_EVENT_INFO



namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class SEASON_EVENT_INFO : Table 
{
    public SEASON_EVENT_INFO() {} // Mono generic metadata generator.
    public static SEASON_EVENT_INFO GetRootAsSEASON_EVENT_INFO(ByteBuffer _bb) { return GetRootAsSEASON_EVENT_INFO(_bb, new SEASON_EVENT_INFO()); }
    public static SEASON_EVENT_INFO GetRootAsSEASON_EVENT_INFO(ByteBuffer _bb, SEASON_EVENT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public SEASON_EVENT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public byte GetTitle(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int TitleLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetTitleBytes() { return __vector_as_span(6); }
#else
    public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(6); }
#endif
    public byte GetSubTitle(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int SubTitleLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetSubTitleBytes() { return __vector_as_span(8); }
#else
    public ArraySegment<byte>? GetSubTitleBytes() { return __vector_as_arraysegment(8); }
#endif
    public byte GetIconName(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int IconNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetIconNameBytes() { return __vector_as_span(10); }
#else
    public ArraySegment<byte>? GetIconNameBytes() { return __vector_as_arraysegment(10); }
#endif
    public byte GetSummary(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int SummaryLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetSummaryBytes() { return __vector_as_span(12); }
#else
    public ArraySegment<byte>? GetSummaryBytes() { return __vector_as_arraysegment(12); }
#endif
    public byte GetImage(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int ImageLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetImageBytes() { return __vector_as_span(14); }
#else
    public ArraySegment<byte>? GetImageBytes() { return __vector_as_arraysegment(14); }
#endif
    public long StartTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public long CompleteTime { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public byte GetAtlasName(int j) { int o = __offset(20); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int AtlasNameLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetAtlasNameBytes() { return __vector_as_span(20); }
#else
    public ArraySegment<byte>? GetAtlasNameBytes() { return __vector_as_arraysegment(20); }
#endif
    public int IsCompleted { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

    public static Offset<SEASON_EVENT_INFO> CreateSEASON_EVENT_INFO(FlatBufferBuilder builder,
        int Kind = 0,
        VectorOffset TitleOffset = default(VectorOffset),
        VectorOffset SubTitleOffset = default(VectorOffset),
        VectorOffset IconNameOffset = default(VectorOffset),
        VectorOffset SummaryOffset = default(VectorOffset),
        VectorOffset ImageOffset = default(VectorOffset),
        long StartTime = 0,
        long CompleteTime = 0,
        VectorOffset AtlasNameOffset = default(VectorOffset),
        int isCompleted = 0) {
        builder.StartObject(10);
        SEASON_EVENT_INFO.AddCompleteTime(builder, CompleteTime);
        SEASON_EVENT_INFO.AddStartTime(builder, StartTime);
        SEASON_EVENT_INFO.AddIsCompleted(builder, isCompleted);
        SEASON_EVENT_INFO.AddAtlasName(builder, AtlasNameOffset);
        SEASON_EVENT_INFO.AddImage(builder, ImageOffset);
        SEASON_EVENT_INFO.AddSummary(builder, SummaryOffset);
        SEASON_EVENT_INFO.AddIconName(builder, IconNameOffset);
        SEASON_EVENT_INFO.AddSubTitle(builder, SubTitleOffset);
        SEASON_EVENT_INFO.AddTitle(builder, TitleOffset);
        SEASON_EVENT_INFO.AddKind(builder, Kind);
        return SEASON_EVENT_INFO.EndSEASON_EVENT_INFO(builder);
    }

    public static void StartSEASON_EVENT_INFO(FlatBufferBuilder builder) { builder.StartObject(10); }
    public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
    public static void AddTitle(FlatBufferBuilder builder, VectorOffset TitleOffset) { builder.AddOffset(1, TitleOffset.Value, 0); }
    public static VectorOffset CreateTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddSubTitle(FlatBufferBuilder builder, VectorOffset SubTitleOffset) { builder.AddOffset(2, SubTitleOffset.Value, 0); }
    public static VectorOffset CreateSubTitleVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartSubTitleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddIconName(FlatBufferBuilder builder, VectorOffset IconNameOffset) { builder.AddOffset(3, IconNameOffset.Value, 0); }
    public static VectorOffset CreateIconNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartIconNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddSummary(FlatBufferBuilder builder, VectorOffset SummaryOffset) { builder.AddOffset(4, SummaryOffset.Value, 0); }
    public static VectorOffset CreateSummaryVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartSummaryVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddImage(FlatBufferBuilder builder, VectorOffset ImageOffset) { builder.AddOffset(5, ImageOffset.Value, 0); }
    public static VectorOffset CreateImageVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartImageVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(6, StartTime, 0); }
    public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(7, CompleteTime, 0); }
    public static void AddAtlasName(FlatBufferBuilder builder, VectorOffset AtlasNameOffset) { builder.AddOffset(8, AtlasNameOffset.Value, 0); }
    public static VectorOffset CreateAtlasNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartAtlasNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddIsCompleted(FlatBufferBuilder builder, int isCompleted) { builder.AddInt(9, isCompleted, 0); }
    public static Offset<SEASON_EVENT_INFO> EndSEASON_EVENT_INFO(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<SEASON_EVENT_INFO>(o);
    }
}


}
