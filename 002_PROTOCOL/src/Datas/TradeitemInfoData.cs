// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Stores one trade item (Cost, Icon, Kind, Name and a float Volume) as a five-slot FlatBuffers
/// table. Readers obtain it from a root and get 0, 0.0f or null for absent fields. Writers create
/// the Icon and Name strings first. They then call CreateTradeitemInfoData, or Start, the Add
/// methods and End.
/// </summary>
public sealed class TradeitemInfoData : Table {
  public static TradeitemInfoData GetRootAsTradeitemInfoData(ByteBuffer _bb) { return GetRootAsTradeitemInfoData(_bb, new TradeitemInfoData()); }
  /// <summary>
  /// Adds the root offset found at Position to Position to locate the table.
  /// </summary>
  public static TradeitemInfoData GetRootAsTradeitemInfoData(ByteBuffer _bb, TradeitemInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TradeitemInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Cost, Icon, Kind, Name and Volume use vtable entries 4, 6, 8, 10 and 12.
  /// </summary>
  public int Cost { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Null when absent. GetIconBytes and GetNameBytes return the UTF-8 bytes in place.
  /// </summary>
  public string Icon { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(6); }
  public int Kind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// Read with GetFloat. A stored 0.0f and a missing field both yield 0.0f.
  /// </summary>
  public float Volume { get { int o = __offset(12); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }

  /// <summary>
  /// Both string offsets must already exist in the builder, because this call opens the table.
  /// </summary>
  public static Offset<TradeitemInfoData> CreateTradeitemInfoData(FlatBufferBuilder builder,
      int cost = 0,
      StringOffset iconOffset = default(StringOffset),
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      float volume = 0.0f) {
    builder.StartObject(5);
    // Fields go in reverse slot order, Volume first and Cost last. All are 4 bytes, so this
    // changes only layout, not the values read.
    TradeitemInfoData.AddVolume(builder, volume);
    TradeitemInfoData.AddName(builder, nameOffset);
    TradeitemInfoData.AddKind(builder, kind);
    TradeitemInfoData.AddIcon(builder, iconOffset);
    TradeitemInfoData.AddCost(builder, cost);
    return TradeitemInfoData.EndTradeitemInfoData(builder);
  }

  public static void StartTradeitemInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddCost(FlatBufferBuilder builder, int cost) { builder.AddInt(0, cost, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(1, iconOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(2, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(3, nameOffset.Value, 0); }
  /// <summary>
  /// A Volume equal to 0.0f is not stored and reads back as 0.0f.
  /// </summary>
  public static void AddVolume(FlatBufferBuilder builder, float volume) { builder.AddFloat(4, volume, 0.0f); }
  /// <summary>
  /// Closes the table opened by Start or by CreateTradeitemInfoData.
  /// </summary>
  public static Offset<TradeitemInfoData> EndTradeitemInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TradeitemInfoData>(o);
  }
};


}
