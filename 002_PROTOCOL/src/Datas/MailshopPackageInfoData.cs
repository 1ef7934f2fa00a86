namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class MailshopPackageInfoData : Table {
  public MailshopPackageInfoData() { }
  public static MailshopPackageInfoData GetRootAsMailshopPackageInfoData(ByteBuffer _bb) { return GetRootAsMailshopPackageInfoData(_bb, new MailshopPackageInfoData()); }
  public static MailshopPackageInfoData GetRootAsMailshopPackageInfoData(ByteBuffer _bb, MailshopPackageInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MailshopPackageInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cooltime { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public LongPair GetPayingReward(int j) { return GetPayingReward(new LongPair(), j); }
  public LongPair GetPayingReward(LongPair obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__vector(o) + j * 16, bb) : null; }
  public int PayingRewardLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetRewardItem1(int j) { return GetRewardItem1(new IntPair(), j); }
  public IntPair GetRewardItem1(IntPair obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int RewardItem1Length { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public string Subject { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetSubjectBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetSubjectBytes() { return __vector_as_arraysegment(12); }
#endif
  public string GetContents(int j) { int o = __offset(14); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int ContentsLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }

  public static FlatBuffers.Offset<MailshopPackageInfoData> CreateMailshopPackageInfoData(FlatBuffers.FlatBufferBuilder builder,
      int kind = 0,
      int cooltime = 0,
      VectorOffset payingRewardOffset = default(VectorOffset),
      VectorOffset rewardItem1Offset = default(VectorOffset),
      StringOffset subjectOffset = default(StringOffset),
      VectorOffset contentsOffset = default(VectorOffset)) {
    builder.StartObject(6);
    MailshopPackageInfoData.AddContents(builder, contentsOffset);
    MailshopPackageInfoData.AddSubject(builder, subjectOffset);
    MailshopPackageInfoData.AddRewardItem1(builder, rewardItem1Offset);
    MailshopPackageInfoData.AddPayingReward(builder, payingRewardOffset);
    MailshopPackageInfoData.AddCooltime(builder, cooltime);
    MailshopPackageInfoData.AddKind(builder, kind);
    return MailshopPackageInfoData.EndMailshopPackageInfoData(builder);
  }

  public static void StartMailshopPackageInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddKind(FlatBuffers.FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddCooltime(FlatBuffers.FlatBufferBuilder builder, int cooltime) { builder.AddInt(1, cooltime, 0); }
  public static void AddPayingReward(FlatBuffers.FlatBufferBuilder builder, VectorOffset payingRewardOffset) { builder.AddOffset(2, payingRewardOffset.Value, 0); }
  public static void StartPayingRewardVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(16, numElems, 8); }
  public static void AddRewardItem1(FlatBuffers.FlatBufferBuilder builder, VectorOffset rewardItem1Offset) { builder.AddOffset(3, rewardItem1Offset.Value, 0); }
  public static void StartRewardItem1Vector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void AddSubject(FlatBuffers.FlatBufferBuilder builder, StringOffset subjectOffset) { builder.AddOffset(4, subjectOffset.Value, 0); }
  public static void AddContents(FlatBuffers.FlatBufferBuilder builder, VectorOffset contentsOffset) { builder.AddOffset(5, contentsOffset.Value, 0); }
  public static VectorOffset CreateContentsVector(FlatBuffers.FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartContentsVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static FlatBuffers.Offset<MailshopPackageInfoData> EndMailshopPackageInfoData(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<MailshopPackageInfoData>(o);
  }
};


}
