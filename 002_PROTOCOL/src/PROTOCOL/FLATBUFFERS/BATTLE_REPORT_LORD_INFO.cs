namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

/// <summary>
/// 서로의 로드 정보
/// </summary>
public sealed class BATTLE_REPORT_LORD_INFO : Table {
    public static BATTLE_REPORT_LORD_INFO GetRootAsBATTLE_REPORT_LORD_INFO(ByteBuffer _bb) { return GetRootAsBATTLE_REPORT_LORD_INFO(_bb, new BATTLE_REPORT_LORD_INFO()); }
    public static BATTLE_REPORT_LORD_INFO GetRootAsBATTLE_REPORT_LORD_INFO(ByteBuffer _bb, BATTLE_REPORT_LORD_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public BATTLE_REPORT_LORD_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// 인게임에 사용되는 uid
    /// </summary>
    public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
    public byte GetUserNickName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int UserNickNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetUserNickNameBytes() { return __vector_as_span(6); }
#else
    public ArraySegment<byte>? GetUserNickNameBytes() { return __vector_as_arraysegment(6); }
#endif
    /// <summary>
    /// 로드 이미지/Contents/Resources/data/ImageData.json::IMAGE_ID
    /// </summary>
    public int LordImage { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public byte GetProfilePath(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int ProfilePathLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetProfilePathBytes() { return __vector_as_span(10); }
#else
    public ArraySegment<byte>? GetProfilePathBytes() { return __vector_as_arraysegment(10); }
#endif
    /// <summary>
    /// 성 레벨
    /// </summary>
    public int CastleLevel { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public byte GetGuildName(int j) { int o = __offset(14); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int GuildNameLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetGuildNameBytes() { return __vector_as_span(14); }
#else
    public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(14); }
#endif
    public byte GetGuildNickName(int j) { int o = __offset(16); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
    public int GuildNickNameLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetGuildNickNameBytes() { return __vector_as_span(16); }
#else
    public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(16); }
#endif
    /// <summary>
    /// 유저의 길드 아이디
    /// </summary>
    public long GuildID { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

    public static Offset<BATTLE_REPORT_LORD_INFO> CreateBATTLE_REPORT_LORD_INFO(FlatBufferBuilder builder,
        long UserID = 0,
        VectorOffset UserNickNameOffset = default(VectorOffset),
        int LordImage = 0,
        VectorOffset ProfilePathOffset = default(VectorOffset),
        int CastleLevel = 0,
        VectorOffset GuildNameOffset = default(VectorOffset),
        VectorOffset GuildNickNameOffset = default(VectorOffset),
        long GuildID = 0) {
        builder.StartObject(8);
        BATTLE_REPORT_LORD_INFO.AddGuildID(builder, GuildID);
        BATTLE_REPORT_LORD_INFO.AddUserID(builder, UserID);
        BATTLE_REPORT_LORD_INFO.AddGuildNickName(builder, GuildNickNameOffset);
        BATTLE_REPORT_LORD_INFO.AddGuildName(builder, GuildNameOffset);
        BATTLE_REPORT_LORD_INFO.AddCastleLevel(builder, CastleLevel);
        BATTLE_REPORT_LORD_INFO.AddProfilePath(builder, ProfilePathOffset);
        BATTLE_REPORT_LORD_INFO.AddLordImage(builder, LordImage);
        BATTLE_REPORT_LORD_INFO.AddUserNickName(builder, UserNickNameOffset);
        return BATTLE_REPORT_LORD_INFO.EndBATTLE_REPORT_LORD_INFO(builder);
    }

    public static void StartBATTLE_REPORT_LORD_INFO(FlatBufferBuilder builder) { builder.StartObject(8); }
    public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
    public static void AddUserNickName(FlatBufferBuilder builder, VectorOffset UserNickNameOffset) { builder.AddOffset(1, UserNickNameOffset.Value, 0); }
    public static VectorOffset CreateUserNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartUserNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddLordImage(FlatBufferBuilder builder, int LordImage) { builder.AddInt(2, LordImage, 0); }
    public static void AddProfilePath(FlatBufferBuilder builder, VectorOffset ProfilePathOffset) { builder.AddOffset(3, ProfilePathOffset.Value, 0); }
    public static VectorOffset CreateProfilePathVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartProfilePathVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddCastleLevel(FlatBufferBuilder builder, int CastleLevel) { builder.AddInt(4, CastleLevel, 0); }
    public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(5, GuildNameOffset.Value, 0); }
    public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(6, GuildNickNameOffset.Value, 0); }
    public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
    public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
    public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(7, GuildID, 0); }
    public static Offset<BATTLE_REPORT_LORD_INFO> EndBATTLE_REPORT_LORD_INFO(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<BATTLE_REPORT_LORD_INFO>(o);
    }
};


}
