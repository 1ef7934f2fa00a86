// Auto Generated! Do not edit!

namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class GoldshopPriceInfoData : Table {
  public static GoldshopPriceInfoData GetRootAsGoldshopPriceInfoData(ByteBuffer _bb) { return GetRootAsGoldshopPriceInfoData(_bb, new GoldshopPriceInfoData()); }
  public static GoldshopPriceInfoData GetRootAsGoldshopPriceInfoData(ByteBuffer _bb, GoldshopPriceInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GoldshopPriceInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BaseKrw { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public double CommonUsd { get { int o = __offset(8); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int AosKrw { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AosJpy { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public double AosCny { get { int o = __offset(14); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public double IosKrw { get { int o = __offset(16); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public double IosJpy { get { int o = __offset(18); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public double IosCny { get { int o = __offset(20); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public long PaybackPoint { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }

  public static Offset<GoldshopPriceInfoData> CreateGoldshopPriceInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int baseKrw = 0,
      double commonUsd = 0.0,
      int aosKrw = 0,
      int aosJpy = 0,
      double aosCny = 0.0,
      double iosKrw = 0.0,
      double iosJpy = 0.0,
      double iosCny = 0.0,
      long paybackPoint = 0) {
    builder.StartObject(10);
    GoldshopPriceInfoData.AddPaybackPoint(builder, paybackPoint);
    GoldshopPriceInfoData.AddIosCny(builder, iosCny);
    GoldshopPriceInfoData.AddIosJpy(builder, iosJpy);
    GoldshopPriceInfoData.AddIosKrw(builder, iosKrw);
    GoldshopPriceInfoData.AddAosCny(builder, aosCny);
    GoldshopPriceInfoData.AddCommonUsd(builder, commonUsd);
    GoldshopPriceInfoData.AddAosJpy(builder, aosJpy);
    GoldshopPriceInfoData.AddAosKrw(builder, aosKrw);
    GoldshopPriceInfoData.AddBaseKrw(builder, baseKrw);
    GoldshopPriceInfoData.AddKind(builder, kind);
    return GoldshopPriceInfoData.EndGoldshopPriceInfoData(builder);
  }

  public static void StartGoldshopPriceInfoData(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddBaseKrw(FlatBufferBuilder builder, int baseKrw) { builder.AddInt(1, baseKrw, 0); }
  public static void AddCommonUsd(FlatBufferBuilder builder, double commonUsd) { builder.AddDouble(2, commonUsd, 0.0); }
  public static void AddAosKrw(FlatBufferBuilder builder, int aosKrw) { builder.AddInt(3, aosKrw, 0); }
  public static void AddAosJpy(FlatBufferBuilder builder, int aosJpy) { builder.AddInt(4, aosJpy, 0); }
  public static void AddAosCny(FlatBufferBuilder builder, double aosCny) { builder.AddDouble(5, aosCny, 0.0); }
  public static void AddIosKrw(FlatBufferBuilder builder, double iosKrw) { builder.AddDouble(6, iosKrw, 0.0); }
  public static void AddIosJpy(FlatBufferBuilder builder, double iosJpy) { builder.AddDouble(7, iosJpy, 0.0); }
  public static void AddIosCny(FlatBufferBuilder builder, double iosCny) { builder.AddDouble(8, iosCny, 0.0); }
  public static void AddPaybackPoint(FlatBufferBuilder builder, long paybackPoint) { builder.AddLong(9, paybackPoint, 0L); }
  public static Offset<GoldshopPriceInfoData> EndGoldshopPriceInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GoldshopPriceInfoData>(o);
  }
};


}
