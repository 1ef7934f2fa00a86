// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Gives read access to one table of battle constants stored in a FlatBuffers ByteBuffer, and
/// static helpers to write such a table with a FlatBufferBuilder. An instance holds only a buffer
/// reference and a table position, so it can be pointed at different tables. Each getter reads its
/// field from the buffer on every call instead of caching it. Writers call StartMAIL_BATTLE_CONST,
/// then the Add methods, then EndMAIL_BATTLE_CONST, or use CreateMAIL_BATTLE_CONST to do all three.
/// Any int vectors must be built before the table is started.
/// </summary>
public sealed class MAIL_BATTLE_CONST : Table {
  /// <summary>
  /// Allocates a fresh accessor for every call; use the two-argument overload in loops to reuse one
  /// instance instead.
  /// </summary>
  public static MAIL_BATTLE_CONST GetRootAsMAIL_BATTLE_CONST(ByteBuffer _bb) { return GetRootAsMAIL_BATTLE_CONST(_bb, new MAIL_BATTLE_CONST()); }
  /// <summary>
  /// The int at the buffer's current Position is an offset counted from that Position, so adding
  /// them gives the absolute table start; for example, Position 8 holding 16 puts the table at 24.
  /// The passed obj is re-pointed, not copied, so any earlier view held through it now reads the
  /// new table.
  /// </summary>
  public static MAIL_BATTLE_CONST GetRootAsMAIL_BATTLE_CONST(ByteBuffer _bb, MAIL_BATTLE_CONST obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Every getter reads relative to bb_pos in bb, so both must be set before any field is read.
  /// Returning this lets the root helpers hand back the same object they were given.
  /// </summary>
  public MAIL_BATTLE_CONST __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Every scalar getter follows this pattern: __offset looks the slot up in the table's vtable,
  /// and slot 4 is field index 0 (slot = 4 + 2 × index). A result of 0 means the field was never
  /// written, and the getter then returns the default 0. A stored zero and a missing field
  /// therefore read the same.
  /// </summary>
  public int CONSTPUREDAMAGERATIO { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 6 is field index 1, written by AddCONSTDEFENSEVALUERATIO; the two numbers must move
  /// together if fields are reordered.
  /// </summary>
  public int CONSTDEFENSEVALUERATIO { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTTROOPTOARMOREDRATIO { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTTROOPTOTANKRATIO { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTTROOPTOARTILLERYRATIO { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Like every scalar here, this returns the raw stored int; any scaling or unit is left to the
  /// callers that use it.
  /// </summary>
  public int CONSTNEEDGUNPOWDERCOUNT { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTAIRCRAFTFOCUSTOFORWARDRATIO { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTAIRCRAFTFOCUSTOBACKWARDRATIO { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTMISSILEDAMAGECORRECTIONFACTOR { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTMISSILETOTROOPRATIO { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTMISSILETOSHIPRATIO { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTBOMBINGTERRITORYTOSHIPRATIO { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTBOMBINGTERRITORYTOARMYRATIO { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 30 matches index 13 in AddCONSTBOMBINGTERRITORYTOMISSILERATIO. If only one side were
  /// renumbered, this getter would return a neighbouring field's value, or 0.
  /// </summary>
  public int CONSTBOMBINGTERRITORYTOMISSILERATIO { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTBOMBINGCARRIERTOSHIPRATIO { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTBOMBINGCARRIERTOARMYRATIO { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTAIRCRAFTBOMBINGAMPTERRITORY { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTAIRCRAFTBOMBINGAMPTOSHIP { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTAIRCRAFTBOMBINGAMPCARRIER { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTFOCUSTODESTROYERRATIO { get { int o = __offset(42); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTFOCUSTOFRIGATERATIO { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTFOCUSTOSUBMARINERATIO { get { int o = __offset(46); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTFOCUSTOAIRCRAFTRATIO { get { int o = __offset(48); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTBOMBINGCARRIERTOCARRIERRATIO { get { int o = __offset(50); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 52 is index 24. The slot numbers rise by 2 per field because each vtable entry is a
  /// 2-byte offset.
  /// </summary>
  public int CONSTAIRCRAFTCRITICALMULTY { get { int o = __offset(52); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTTOTALDAMAGEREPAIRINGFEES { get { int o = __offset(54); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTTOTALDAMAGERATIO { get { int o = __offset(56); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE { get { int o = __offset(58); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTLANDINGWARMISSILELUNNCHCOUNTRATE { get { int o = __offset(60); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTLANDINGWARUNITDAMAGERATE { get { int o = __offset(62); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTLANDINGWARSHIPDAMAGERATE { get { int o = __offset(64); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTLANDINGWARMISSILEDESCREASEK { get { int o = __offset(66); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTLANDINGWARMISSILEDESCREASEC { get { int o = __offset(68); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 70 (index 33) is the last scalar before six int-vector fields take indices 34 to 39;
  /// scalars resume at index 40.
  /// </summary>
  public int CONSTGROUNDWARUNITDAMAGERATE { get { int o = __offset(70); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// __vector_len follows the stored reference to the vector and reads its element-count prefix. A
  /// missing field gives 0, so a loop bounded by this Length runs no times.
  /// </summary>
  public int CONSTFOCUSDESTROYERTOSHIPRATIOLength { get { int o = __offset(72); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// __vector(o) resolves to the first element just past the count prefix, and j * 4 steps over
  /// 4-byte ints; for j = 2 the read starts 8 bytes in. Callers keep j from 0 to Length - 1,
  /// because this method computes the position from j alone. When the field is absent every j
  /// yields 0.
  /// </summary>
  public int GetCONSTFOCUSDESTROYERTOSHIPRATIO(int j) { int o = __offset(72); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the vector's elements as a segment over the underlying bytes, 4 little-endian bytes
  /// per int, or null when the field is absent. Use it for bulk access instead of repeated indexed
  /// reads.
  /// </summary>
  public ArraySegment<byte>? GetCONSTFOCUSDESTROYERTOSHIPRATIOBytes() { return __vector_as_arraysegment(72); }
  /// <summary>
  /// Slot 74 is index 35. It has the same Length/Get/Bytes trio as the destroyer vector above, and
  /// the same empty-when-absent behaviour.
  /// </summary>
  public int CONSTFOCUSFRIGATETOSHIPRATIOLength { get { int o = __offset(74); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads the same way as GetCONSTFOCUSDESTROYERTOSHIPRATIO, only at slot 74; the same index
  /// bounds apply.
  /// </summary>
  public int GetCONSTFOCUSFRIGATETOSHIPRATIO(int j) { int o = __offset(74); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetCONSTFOCUSFRIGATETOSHIPRATIOBytes() { return __vector_as_arraysegment(74); }
  /// <summary>
  /// Slot 76 is index 36, the last of the three focus vectors.
  /// </summary>
  public int CONSTFOCUSSUBMARINETOSHIPRATIOLength { get { int o = __offset(76); return o != 0 ? __vector_len(o) : 0; } }
  public int GetCONSTFOCUSSUBMARINETOSHIPRATIO(int j) { int o = __offset(76); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetCONSTFOCUSSUBMARINETOSHIPRATIOBytes() { return __vector_as_arraysegment(76); }
  /// <summary>
  /// Slot 78 is index 37 and starts the three damage vectors, which mirror the focus vectors in
  /// layout and access.
  /// </summary>
  public int CONSTDAMAGEDESTROYERTOSHIPRATIOLength { get { int o = __offset(78); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Indexed int read at slot 78; j must stay below CONSTDAMAGEDESTROYERTOSHIPRATIOLength.
  /// </summary>
  public int GetCONSTDAMAGEDESTROYERTOSHIPRATIO(int j) { int o = __offset(78); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetCONSTDAMAGEDESTROYERTOSHIPRATIOBytes() { return __vector_as_arraysegment(78); }
  /// <summary>
  /// Slot 80 is index 38.
  /// </summary>
  public int CONSTDAMAGEFRIGATETOSHIPRATIOLength { get { int o = __offset(80); return o != 0 ? __vector_len(o) : 0; } }
  public int GetCONSTDAMAGEFRIGATETOSHIPRATIO(int j) { int o = __offset(80); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetCONSTDAMAGEFRIGATETOSHIPRATIOBytes() { return __vector_as_arraysegment(80); }
  /// <summary>
  /// Slot 82 is index 39, the last vector field.
  /// </summary>
  public int CONSTDAMAGESUBMARINETOSHIPRATIOLength { get { int o = __offset(82); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// As with the other vectors, an out-of-range j is not checked here, and a missing vector yields
  /// 0 for any j.
  /// </summary>
  public int GetCONSTDAMAGESUBMARINETOSHIPRATIO(int j) { int o = __offset(82); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetCONSTDAMAGESUBMARINETOSHIPRATIOBytes() { return __vector_as_arraysegment(82); }
  /// <summary>
  /// Slot 84 is index 40, where scalar fields resume after the vectors.
  /// </summary>
  public int CONSTPREEMPTIVEBATTLETURNREPEATCOUNT { get { int o = __offset(84); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The X, Y and K values at slots 86, 88 and 90 are indices 41, 42 and 43 and are read
  /// independently; nothing here ties them together.
  /// </summary>
  public int CONSTDEFEATEDCARRIERTROOPRATIOX { get { int o = __offset(86); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTDEFEATEDCARRIERTROOPRATIOY { get { int o = __offset(88); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTDEFEATEDCARRIERTROOPRATIOK { get { int o = __offset(90); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 92 is index 44.
  /// </summary>
  public int CONSTSHIPDAMAGEDSKILLGAUGEMAX { get { int o = __offset(92); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTSHIPSKILLGAUGEMAX { get { int o = __offset(94); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTAIRMISSILELUNNCHCOUNTRATE { get { int o = __offset(96); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTMISSILEDAMAGECORRECTIONFACTORAIR { get { int o = __offset(98); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTBOMBINGSHIPTOAIRCRAFTRATIO { get { int o = __offset(100); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTBOMBINGAGMTOAIRCRAFTRATIO { get { int o = __offset(102); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 104 is index 50.
  /// </summary>
  public int CONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX { get { int o = __offset(104); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO { get { int o = __offset(106); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTSHIPDAMAGEDSKILLGAUGERATIO { get { int o = __offset(108); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CONSTCROWDCONTROLMAXADDITIONALPOWERRATE { get { int o = __offset(110); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 112 is index 54 (4 + 2 × 54), the highest field. This is why the builder opens the object
  /// with 55 slots.
  /// </summary>
  public int CONSTBATTLESHIPTURNMAX { get { int o = __offset(112); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Builds the whole table in one call: it opens the object, adds every field, and closes it.
  /// Vector arguments must already be finished offsets from the Create...Vector helpers, because a
  /// vector cannot be written while this table is open. Leaving a VectorOffset at its default gives
  /// Value 0, which omits that field so its Length reads 0.
  /// </summary>
  public static Offset<MAIL_BATTLE_CONST> CreateMAIL_BATTLE_CONST(FlatBufferBuilder builder,
      int CONSTPUREDAMAGERATIO = 0,
      int CONSTDEFENSEVALUERATIO = 0,
      int CONSTTROOPTOARMOREDRATIO = 0,
      int CONSTTROOPTOTANKRATIO = 0,
      int CONSTTROOPTOARTILLERYRATIO = 0,
      int CONSTNEEDGUNPOWDERCOUNT = 0,
      int CONSTAIRCRAFTFOCUSTOFORWARDRATIO = 0,
      int CONSTAIRCRAFTFOCUSTOBACKWARDRATIO = 0,
      int CONSTMISSILEDAMAGECORRECTIONFACTOR = 0,
      int CONSTMISSILETOTROOPRATIO = 0,
      int CONSTMISSILETOSHIPRATIO = 0,
      int CONSTBOMBINGTERRITORYTOSHIPRATIO = 0,
      int CONSTBOMBINGTERRITORYTOARMYRATIO = 0,
      int CONSTBOMBINGTERRITORYTOMISSILERATIO = 0,
      int CONSTBOMBINGCARRIERTOSHIPRATIO = 0,
      int CONSTBOMBINGCARRIERTOARMYRATIO = 0,
      int CONSTAIRCRAFTBOMBINGAMPTERRITORY = 0,
      int CONSTAIRCRAFTBOMBINGAMPTOSHIP = 0,
      int CONSTAIRCRAFTBOMBINGAMPCARRIER = 0,
      int CONSTFOCUSTODESTROYERRATIO = 0,
      int CONSTFOCUSTOFRIGATERATIO = 0,
      int CONSTFOCUSTOSUBMARINERATIO = 0,
      int CONSTFOCUSTOAIRCRAFTRATIO = 0,
      int CONSTBOMBINGCARRIERTOCARRIERRATIO = 0,
      int CONSTAIRCRAFTCRITICALMULTY = 0,
      int CONSTTOTALDAMAGEREPAIRINGFEES = 0,
      int CONSTTOTALDAMAGERATIO = 0,
      int CONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE = 0,
      int CONSTLANDINGWARMISSILELUNNCHCOUNTRATE = 0,
      int CONSTLANDINGWARUNITDAMAGERATE = 0,
      int CONSTLANDINGWARSHIPDAMAGERATE = 0,
      int CONSTLANDINGWARMISSILEDESCREASEK = 0,
      int CONSTLANDINGWARMISSILEDESCREASEC = 0,
      int CONSTGROUNDWARUNITDAMAGERATE = 0,
      VectorOffset CONSTFOCUSDESTROYERTOSHIPRATIOOffset = default(VectorOffset),
      VectorOffset CONSTFOCUSFRIGATETOSHIPRATIOOffset = default(VectorOffset),
      VectorOffset CONSTFOCUSSUBMARINETOSHIPRATIOOffset = default(VectorOffset),
      VectorOffset CONSTDAMAGEDESTROYERTOSHIPRATIOOffset = default(VectorOffset),
      VectorOffset CONSTDAMAGEFRIGATETOSHIPRATIOOffset = default(VectorOffset),
      VectorOffset CONSTDAMAGESUBMARINETOSHIPRATIOOffset = default(VectorOffset),
      int CONSTPREEMPTIVEBATTLETURNREPEATCOUNT = 0,
      int CONSTDEFEATEDCARRIERTROOPRATIOX = 0,
      int CONSTDEFEATEDCARRIERTROOPRATIOY = 0,
      int CONSTDEFEATEDCARRIERTROOPRATIOK = 0,
      int CONSTSHIPDAMAGEDSKILLGAUGEMAX = 0,
      int CONSTSHIPSKILLGAUGEMAX = 0,
      int CONSTAIRMISSILELUNNCHCOUNTRATE = 0,
      int CONSTMISSILEDAMAGECORRECTIONFACTORAIR = 0,
      int CONSTBOMBINGSHIPTOAIRCRAFTRATIO = 0,
      int CONSTBOMBINGAGMTOAIRCRAFTRATIO = 0,
      int CONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX = 0,
      int CONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO = 0,
      int CONSTSHIPDAMAGEDSKILLGAUGERATIO = 0,
      int CONSTCROWDCONTROLMAXADDITIONALPOWERRATE = 0,
      int CONSTBATTLESHIPTURNMAX = 0) {
    // Opens a table with room for 55 vtable entries. This count must be at least one more than the
    // largest field index passed to AddInt or AddOffset (54 here).
    builder.StartObject(55);
    // Fields are added from index 54 down to 0. Because every getter finds its field through the
    // vtable, the order of these calls does not change what is read back.
    MAIL_BATTLE_CONST.AddCONSTBATTLESHIPTURNMAX(builder, CONSTBATTLESHIPTURNMAX);
    // Each AddInt here passes 0 as the default, so a zero argument is normally not stored at all.
    // The getter still reports 0 for it.
    MAIL_BATTLE_CONST.AddCONSTCROWDCONTROLMAXADDITIONALPOWERRATE(builder, CONSTCROWDCONTROLMAXADDITIONALPOWERRATE);
    MAIL_BATTLE_CONST.AddCONSTSHIPDAMAGEDSKILLGAUGERATIO(builder, CONSTSHIPDAMAGEDSKILLGAUGERATIO);
    MAIL_BATTLE_CONST.AddCONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO(builder, CONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO);
    MAIL_BATTLE_CONST.AddCONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX(builder, CONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX);
    MAIL_BATTLE_CONST.AddCONSTBOMBINGAGMTOAIRCRAFTRATIO(builder, CONSTBOMBINGAGMTOAIRCRAFTRATIO);
    MAIL_BATTLE_CONST.AddCONSTBOMBINGSHIPTOAIRCRAFTRATIO(builder, CONSTBOMBINGSHIPTOAIRCRAFTRATIO);
    MAIL_BATTLE_CONST.AddCONSTMISSILEDAMAGECORRECTIONFACTORAIR(builder, CONSTMISSILEDAMAGECORRECTIONFACTORAIR);
    MAIL_BATTLE_CONST.AddCONSTAIRMISSILELUNNCHCOUNTRATE(builder, CONSTAIRMISSILELUNNCHCOUNTRATE);
    MAIL_BATTLE_CONST.AddCONSTSHIPSKILLGAUGEMAX(builder, CONSTSHIPSKILLGAUGEMAX);
    MAIL_BATTLE_CONST.AddCONSTSHIPDAMAGEDSKILLGAUGEMAX(builder, CONSTSHIPDAMAGEDSKILLGAUGEMAX);
    MAIL_BATTLE_CONST.AddCONSTDEFEATEDCARRIERTROOPRATIOK(builder, CONSTDEFEATEDCARRIERTROOPRATIOK);
    MAIL_BATTLE_CONST.AddCONSTDEFEATEDCARRIERTROOPRATIOY(builder, CONSTDEFEATEDCARRIERTROOPRATIOY);
    MAIL_BATTLE_CONST.AddCONSTDEFEATEDCARRIERTROOPRATIOX(builder, CONSTDEFEATEDCARRIERTROOPRATIOX);
    MAIL_BATTLE_CONST.AddCONSTPREEMPTIVEBATTLETURNREPEATCOUNT(builder, CONSTPREEMPTIVEBATTLETURNREPEATCOUNT);
    // The vector offsets are added here by reference. AddOffset with Value 0 writes nothing, so a
    // vector argument left at its default leaves the slot empty.
    MAIL_BATTLE_CONST.AddCONSTDAMAGESUBMARINETOSHIPRATIO(builder, CONSTDAMAGESUBMARINETOSHIPRATIOOffset);
    MAIL_BATTLE_CONST.AddCONSTDAMAGEFRIGATETOSHIPRATIO(builder, CONSTDAMAGEFRIGATETOSHIPRATIOOffset);
    MAIL_BATTLE_CONST.AddCONSTDAMAGEDESTROYERTOSHIPRATIO(builder, CONSTDAMAGEDESTROYERTOSHIPRATIOOffset);
    MAIL_BATTLE_CONST.AddCONSTFOCUSSUBMARINETOSHIPRATIO(builder, CONSTFOCUSSUBMARINETOSHIPRATIOOffset);
    MAIL_BATTLE_CONST.AddCONSTFOCUSFRIGATETOSHIPRATIO(builder, CONSTFOCUSFRIGATETOSHIPRATIOOffset);
    // This is the last offset-valued field added; the remaining calls are all scalars, again in
    // descending index order.
    MAIL_BATTLE_CONST.AddCONSTFOCUSDESTROYERTOSHIPRATIO(builder, CONSTFOCUSDESTROYERTOSHIPRATIOOffset);
    MAIL_BATTLE_CONST.AddCONSTGROUNDWARUNITDAMAGERATE(builder, CONSTGROUNDWARUNITDAMAGERATE);
    MAIL_BATTLE_CONST.AddCONSTLANDINGWARMISSILEDESCREASEC(builder, CONSTLANDINGWARMISSILEDESCREASEC);
    MAIL_BATTLE_CONST.AddCONSTLANDINGWARMISSILEDESCREASEK(builder, CONSTLANDINGWARMISSILEDESCREASEK);
    MAIL_BATTLE_CONST.AddCONSTLANDINGWARSHIPDAMAGERATE(builder, CONSTLANDINGWARSHIPDAMAGERATE);
    MAIL_BATTLE_CONST.AddCONSTLANDINGWARUNITDAMAGERATE(builder, CONSTLANDINGWARUNITDAMAGERATE);
    MAIL_BATTLE_CONST.AddCONSTLANDINGWARMISSILELUNNCHCOUNTRATE(builder, CONSTLANDINGWARMISSILELUNNCHCOUNTRATE);
    MAIL_BATTLE_CONST.AddCONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE(builder, CONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE);
    MAIL_BATTLE_CONST.AddCONSTTOTALDAMAGERATIO(builder, CONSTTOTALDAMAGERATIO);
    MAIL_BATTLE_CONST.AddCONSTTOTALDAMAGEREPAIRINGFEES(builder, CONSTTOTALDAMAGEREPAIRINGFEES);
    MAIL_BATTLE_CONST.AddCONSTAIRCRAFTCRITICALMULTY(builder, CONSTAIRCRAFTCRITICALMULTY);
    MAIL_BATTLE_CONST.AddCONSTBOMBINGCARRIERTOCARRIERRATIO(builder, CONSTBOMBINGCARRIERTOCARRIERRATIO);
    MAIL_BATTLE_CONST.AddCONSTFOCUSTOAIRCRAFTRATIO(builder, CONSTFOCUSTOAIRCRAFTRATIO);
    MAIL_BATTLE_CONST.AddCONSTFOCUSTOSUBMARINERATIO(builder, CONSTFOCUSTOSUBMARINERATIO);
    MAIL_BATTLE_CONST.AddCONSTFOCUSTOFRIGATERATIO(builder, CONSTFOCUSTOFRIGATERATIO);
    MAIL_BATTLE_CONST.AddCONSTFOCUSTODESTROYERRATIO(builder, CONSTFOCUSTODESTROYERRATIO);
    MAIL_BATTLE_CONST.AddCONSTAIRCRAFTBOMBINGAMPCARRIER(builder, CONSTAIRCRAFTBOMBINGAMPCARRIER);
    MAIL_BATTLE_CONST.AddCONSTAIRCRAFTBOMBINGAMPTOSHIP(builder, CONSTAIRCRAFTBOMBINGAMPTOSHIP);
    MAIL_BATTLE_CONST.AddCONSTAIRCRAFTBOMBINGAMPTERRITORY(builder, CONSTAIRCRAFTBOMBINGAMPTERRITORY);
    MAIL_BATTLE_CONST.AddCONSTBOMBINGCARRIERTOARMYRATIO(builder, CONSTBOMBINGCARRIERTOARMYRATIO);
    MAIL_BATTLE_CONST.AddCONSTBOMBINGCARRIERTOSHIPRATIO(builder, CONSTBOMBINGCARRIERTOSHIPRATIO);
    MAIL_BATTLE_CONST.AddCONSTBOMBINGTERRITORYTOMISSILERATIO(builder, CONSTBOMBINGTERRITORYTOMISSILERATIO);
    MAIL_BATTLE_CONST.AddCONSTBOMBINGTERRITORYTOARMYRATIO(builder, CONSTBOMBINGTERRITORYTOARMYRATIO);
    MAIL_BATTLE_CONST.AddCONSTBOMBINGTERRITORYTOSHIPRATIO(builder, CONSTBOMBINGTERRITORYTOSHIPRATIO);
    MAIL_BATTLE_CONST.AddCONSTMISSILETOSHIPRATIO(builder, CONSTMISSILETOSHIPRATIO);
    MAIL_BATTLE_CONST.AddCONSTMISSILETOTROOPRATIO(builder, CONSTMISSILETOTROOPRATIO);
    MAIL_BATTLE_CONST.AddCONSTMISSILEDAMAGECORRECTIONFACTOR(builder, CONSTMISSILEDAMAGECORRECTIONFACTOR);
    MAIL_BATTLE_CONST.AddCONSTAIRCRAFTFOCUSTOBACKWARDRATIO(builder, CONSTAIRCRAFTFOCUSTOBACKWARDRATIO);
    MAIL_BATTLE_CONST.AddCONSTAIRCRAFTFOCUSTOFORWARDRATIO(builder, CONSTAIRCRAFTFOCUSTOFORWARDRATIO);
    MAIL_BATTLE_CONST.AddCONSTNEEDGUNPOWDERCOUNT(builder, CONSTNEEDGUNPOWDERCOUNT);
    MAIL_BATTLE_CONST.AddCONSTTROOPTOARTILLERYRATIO(builder, CONSTTROOPTOARTILLERYRATIO);
    MAIL_BATTLE_CONST.AddCONSTTROOPTOTANKRATIO(builder, CONSTTROOPTOTANKRATIO);
    MAIL_BATTLE_CONST.AddCONSTTROOPTOARMOREDRATIO(builder, CONSTTROOPTOARMOREDRATIO);
    MAIL_BATTLE_CONST.AddCONSTDEFENSEVALUERATIO(builder, CONSTDEFENSEVALUERATIO);
    // Index 0 is added last, after all 54 higher indices.
    MAIL_BATTLE_CONST.AddCONSTPUREDAMAGERATIO(builder, CONSTPUREDAMAGERATIO);
    // Closes the object and returns its typed offset. The caller passes this offset to a parent
    // table or to the builder's Finish before the bytes can be read with
    // GetRootAsMAIL_BATTLE_CONST.
    return MAIL_BATTLE_CONST.EndMAIL_BATTLE_CONST(builder);
  }

  /// <summary>
  /// Use this for manual building: Start, any subset of the Add methods, then EndMAIL_BATTLE_CONST.
  /// Fields that are never added read back as 0, or as empty vectors.
  /// </summary>
  public static void StartMAIL_BATTLE_CONST(FlatBufferBuilder builder) { builder.StartObject(55); }
  /// <summary>
  /// The first argument to AddInt is the field index, which the reader finds at vtable slot 4 + 2 ×
  /// index. Index 0 maps to slot 4, read by CONSTPUREDAMAGERATIO.
  /// </summary>
  public static void AddCONSTPUREDAMAGERATIO(FlatBufferBuilder builder, int CONSTPUREDAMAGERATIO) { builder.AddInt(0, CONSTPUREDAMAGERATIO, 0); }
  public static void AddCONSTDEFENSEVALUERATIO(FlatBufferBuilder builder, int CONSTDEFENSEVALUERATIO) { builder.AddInt(1, CONSTDEFENSEVALUERATIO, 0); }
  public static void AddCONSTTROOPTOARMOREDRATIO(FlatBufferBuilder builder, int CONSTTROOPTOARMOREDRATIO) { builder.AddInt(2, CONSTTROOPTOARMOREDRATIO, 0); }
  public static void AddCONSTTROOPTOTANKRATIO(FlatBufferBuilder builder, int CONSTTROOPTOTANKRATIO) { builder.AddInt(3, CONSTTROOPTOTANKRATIO, 0); }
  public static void AddCONSTTROOPTOARTILLERYRATIO(FlatBufferBuilder builder, int CONSTTROOPTOARTILLERYRATIO) { builder.AddInt(4, CONSTTROOPTOARTILLERYRATIO, 0); }
  /// <summary>
  /// Index 5 maps to slot 14, read by CONSTNEEDGUNPOWDERCOUNT.
  /// </summary>
  public static void AddCONSTNEEDGUNPOWDERCOUNT(FlatBufferBuilder builder, int CONSTNEEDGUNPOWDERCOUNT) { builder.AddInt(5, CONSTNEEDGUNPOWDERCOUNT, 0); }
  public static void AddCONSTAIRCRAFTFOCUSTOFORWARDRATIO(FlatBufferBuilder builder, int CONSTAIRCRAFTFOCUSTOFORWARDRATIO) { builder.AddInt(6, CONSTAIRCRAFTFOCUSTOFORWARDRATIO, 0); }
  public static void AddCONSTAIRCRAFTFOCUSTOBACKWARDRATIO(FlatBufferBuilder builder, int CONSTAIRCRAFTFOCUSTOBACKWARDRATIO) { builder.AddInt(7, CONSTAIRCRAFTFOCUSTOBACKWARDRATIO, 0); }
  public static void AddCONSTMISSILEDAMAGECORRECTIONFACTOR(FlatBufferBuilder builder, int CONSTMISSILEDAMAGECORRECTIONFACTOR) { builder.AddInt(8, CONSTMISSILEDAMAGECORRECTIONFACTOR, 0); }
  public static void AddCONSTMISSILETOTROOPRATIO(FlatBufferBuilder builder, int CONSTMISSILETOTROOPRATIO) { builder.AddInt(9, CONSTMISSILETOTROOPRATIO, 0); }
  public static void AddCONSTMISSILETOSHIPRATIO(FlatBufferBuilder builder, int CONSTMISSILETOSHIPRATIO) { builder.AddInt(10, CONSTMISSILETOSHIPRATIO, 0); }
  public static void AddCONSTBOMBINGTERRITORYTOSHIPRATIO(FlatBufferBuilder builder, int CONSTBOMBINGTERRITORYTOSHIPRATIO) { builder.AddInt(11, CONSTBOMBINGTERRITORYTOSHIPRATIO, 0); }
  public static void AddCONSTBOMBINGTERRITORYTOARMYRATIO(FlatBufferBuilder builder, int CONSTBOMBINGTERRITORYTOARMYRATIO) { builder.AddInt(12, CONSTBOMBINGTERRITORYTOARMYRATIO, 0); }
  public static void AddCONSTBOMBINGTERRITORYTOMISSILERATIO(FlatBufferBuilder builder, int CONSTBOMBINGTERRITORYTOMISSILERATIO) { builder.AddInt(13, CONSTBOMBINGTERRITORYTOMISSILERATIO, 0); }
  public static void AddCONSTBOMBINGCARRIERTOSHIPRATIO(FlatBufferBuilder builder, int CONSTBOMBINGCARRIERTOSHIPRATIO) { builder.AddInt(14, CONSTBOMBINGCARRIERTOSHIPRATIO, 0); }
  public static void AddCONSTBOMBINGCARRIERTOARMYRATIO(FlatBufferBuilder builder, int CONSTBOMBINGCARRIERTOARMYRATIO) { builder.AddInt(15, CONSTBOMBINGCARRIERTOARMYRATIO, 0); }
  /// <summary>
  /// Index 16 maps to slot 36, read by CONSTAIRCRAFTBOMBINGAMPTERRITORY.
  /// </summary>
  public static void AddCONSTAIRCRAFTBOMBINGAMPTERRITORY(FlatBufferBuilder builder, int CONSTAIRCRAFTBOMBINGAMPTERRITORY) { builder.AddInt(16, CONSTAIRCRAFTBOMBINGAMPTERRITORY, 0); }
  public static void AddCONSTAIRCRAFTBOMBINGAMPTOSHIP(FlatBufferBuilder builder, int CONSTAIRCRAFTBOMBINGAMPTOSHIP) { builder.AddInt(17, CONSTAIRCRAFTBOMBINGAMPTOSHIP, 0); }
  public static void AddCONSTAIRCRAFTBOMBINGAMPCARRIER(FlatBufferBuilder builder, int CONSTAIRCRAFTBOMBINGAMPCARRIER) { builder.AddInt(18, CONSTAIRCRAFTBOMBINGAMPCARRIER, 0); }
  public static void AddCONSTFOCUSTODESTROYERRATIO(FlatBufferBuilder builder, int CONSTFOCUSTODESTROYERRATIO) { builder.AddInt(19, CONSTFOCUSTODESTROYERRATIO, 0); }
  public static void AddCONSTFOCUSTOFRIGATERATIO(FlatBufferBuilder builder, int CONSTFOCUSTOFRIGATERATIO) { builder.AddInt(20, CONSTFOCUSTOFRIGATERATIO, 0); }
  public static void AddCONSTFOCUSTOSUBMARINERATIO(FlatBufferBuilder builder, int CONSTFOCUSTOSUBMARINERATIO) { builder.AddInt(21, CONSTFOCUSTOSUBMARINERATIO, 0); }
  public static void AddCONSTFOCUSTOAIRCRAFTRATIO(FlatBufferBuilder builder, int CONSTFOCUSTOAIRCRAFTRATIO) { builder.AddInt(22, CONSTFOCUSTOAIRCRAFTRATIO, 0); }
  public static void AddCONSTBOMBINGCARRIERTOCARRIERRATIO(FlatBufferBuilder builder, int CONSTBOMBINGCARRIERTOCARRIERRATIO) { builder.AddInt(23, CONSTBOMBINGCARRIERTOCARRIERRATIO, 0); }
  public static void AddCONSTAIRCRAFTCRITICALMULTY(FlatBufferBuilder builder, int CONSTAIRCRAFTCRITICALMULTY) { builder.AddInt(24, CONSTAIRCRAFTCRITICALMULTY, 0); }
  public static void AddCONSTTOTALDAMAGEREPAIRINGFEES(FlatBufferBuilder builder, int CONSTTOTALDAMAGEREPAIRINGFEES) { builder.AddInt(25, CONSTTOTALDAMAGEREPAIRINGFEES, 0); }
  public static void AddCONSTTOTALDAMAGERATIO(FlatBufferBuilder builder, int CONSTTOTALDAMAGERATIO) { builder.AddInt(26, CONSTTOTALDAMAGERATIO, 0); }
  /// <summary>
  /// Index 27 maps to slot 58, read by CONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE.
  /// </summary>
  public static void AddCONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE(FlatBufferBuilder builder, int CONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE) { builder.AddInt(27, CONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE, 0); }
  public static void AddCONSTLANDINGWARMISSILELUNNCHCOUNTRATE(FlatBufferBuilder builder, int CONSTLANDINGWARMISSILELUNNCHCOUNTRATE) { builder.AddInt(28, CONSTLANDINGWARMISSILELUNNCHCOUNTRATE, 0); }
  public static void AddCONSTLANDINGWARUNITDAMAGERATE(FlatBufferBuilder builder, int CONSTLANDINGWARUNITDAMAGERATE) { builder.AddInt(29, CONSTLANDINGWARUNITDAMAGERATE, 0); }
  public static void AddCONSTLANDINGWARSHIPDAMAGERATE(FlatBufferBuilder builder, int CONSTLANDINGWARSHIPDAMAGERATE) { builder.AddInt(30, CONSTLANDINGWARSHIPDAMAGERATE, 0); }
  public static void AddCONSTLANDINGWARMISSILEDESCREASEK(FlatBufferBuilder builder, int CONSTLANDINGWARMISSILEDESCREASEK) { builder.AddInt(31, CONSTLANDINGWARMISSILEDESCREASEK, 0); }
  public static void AddCONSTLANDINGWARMISSILEDESCREASEC(FlatBufferBuilder builder, int CONSTLANDINGWARMISSILEDESCREASEC) { builder.AddInt(32, CONSTLANDINGWARMISSILEDESCREASEC, 0); }
  /// <summary>
  /// Index 33 maps to slot 70, read by CONSTGROUNDWARUNITDAMAGERATE.
  /// </summary>
  public static void AddCONSTGROUNDWARUNITDAMAGERATE(FlatBufferBuilder builder, int CONSTGROUNDWARUNITDAMAGERATE) { builder.AddInt(33, CONSTGROUNDWARUNITDAMAGERATE, 0); }
  /// <summary>
  /// AddOffset stores a reference to a vector that was already written, rather than the ints
  /// themselves. Index 34 maps to slot 72, read by CONSTFOCUSDESTROYERTOSHIPRATIOLength and
  /// GetCONSTFOCUSDESTROYERTOSHIPRATIO.
  /// </summary>
  public static void AddCONSTFOCUSDESTROYERTOSHIPRATIO(FlatBufferBuilder builder, VectorOffset CONSTFOCUSDESTROYERTOSHIPRATIOOffset) { builder.AddOffset(34, CONSTFOCUSDESTROYERTOSHIPRATIOOffset.Value, 0); }
  public static void AddCONSTFOCUSFRIGATETOSHIPRATIO(FlatBufferBuilder builder, VectorOffset CONSTFOCUSFRIGATETOSHIPRATIOOffset) { builder.AddOffset(35, CONSTFOCUSFRIGATETOSHIPRATIOOffset.Value, 0); }
  public static void AddCONSTFOCUSSUBMARINETOSHIPRATIO(FlatBufferBuilder builder, VectorOffset CONSTFOCUSSUBMARINETOSHIPRATIOOffset) { builder.AddOffset(36, CONSTFOCUSSUBMARINETOSHIPRATIOOffset.Value, 0); }
  /// <summary>
  /// Index 37 maps to slot 78. The offset must come from a vector finished in this same builder, or
  /// the stored reference points at unrelated bytes.
  /// </summary>
  public static void AddCONSTDAMAGEDESTROYERTOSHIPRATIO(FlatBufferBuilder builder, VectorOffset CONSTDAMAGEDESTROYERTOSHIPRATIOOffset) { builder.AddOffset(37, CONSTDAMAGEDESTROYERTOSHIPRATIOOffset.Value, 0); }
  public static void AddCONSTDAMAGEFRIGATETOSHIPRATIO(FlatBufferBuilder builder, VectorOffset CONSTDAMAGEFRIGATETOSHIPRATIOOffset) { builder.AddOffset(38, CONSTDAMAGEFRIGATETOSHIPRATIOOffset.Value, 0); }
  /// <summary>
  /// Index 39 maps to slot 82, the last offset-valued field.
  /// </summary>
  public static void AddCONSTDAMAGESUBMARINETOSHIPRATIO(FlatBufferBuilder builder, VectorOffset CONSTDAMAGESUBMARINETOSHIPRATIOOffset) { builder.AddOffset(39, CONSTDAMAGESUBMARINETOSHIPRATIOOffset.Value, 0); }
  /// <summary>
  /// Index 40 maps to slot 84, read by CONSTPREEMPTIVEBATTLETURNREPEATCOUNT.
  /// </summary>
  public static void AddCONSTPREEMPTIVEBATTLETURNREPEATCOUNT(FlatBufferBuilder builder, int CONSTPREEMPTIVEBATTLETURNREPEATCOUNT) { builder.AddInt(40, CONSTPREEMPTIVEBATTLETURNREPEATCOUNT, 0); }
  public static void AddCONSTDEFEATEDCARRIERTROOPRATIOX(FlatBufferBuilder builder, int CONSTDEFEATEDCARRIERTROOPRATIOX) { builder.AddInt(41, CONSTDEFEATEDCARRIERTROOPRATIOX, 0); }
  public static void AddCONSTDEFEATEDCARRIERTROOPRATIOY(FlatBufferBuilder builder, int CONSTDEFEATEDCARRIERTROOPRATIOY) { builder.AddInt(42, CONSTDEFEATEDCARRIERTROOPRATIOY, 0); }
  public static void AddCONSTDEFEATEDCARRIERTROOPRATIOK(FlatBufferBuilder builder, int CONSTDEFEATEDCARRIERTROOPRATIOK) { builder.AddInt(43, CONSTDEFEATEDCARRIERTROOPRATIOK, 0); }
  public static void AddCONSTSHIPDAMAGEDSKILLGAUGEMAX(FlatBufferBuilder builder, int CONSTSHIPDAMAGEDSKILLGAUGEMAX) { builder.AddInt(44, CONSTSHIPDAMAGEDSKILLGAUGEMAX, 0); }
  public static void AddCONSTSHIPSKILLGAUGEMAX(FlatBufferBuilder builder, int CONSTSHIPSKILLGAUGEMAX) { builder.AddInt(45, CONSTSHIPSKILLGAUGEMAX, 0); }
  /// <summary>
  /// Index 46 maps to slot 96, read by CONSTAIRMISSILELUNNCHCOUNTRATE.
  /// </summary>
  public static void AddCONSTAIRMISSILELUNNCHCOUNTRATE(FlatBufferBuilder builder, int CONSTAIRMISSILELUNNCHCOUNTRATE) { builder.AddInt(46, CONSTAIRMISSILELUNNCHCOUNTRATE, 0); }
  public static void AddCONSTMISSILEDAMAGECORRECTIONFACTORAIR(FlatBufferBuilder builder, int CONSTMISSILEDAMAGECORRECTIONFACTORAIR) { builder.AddInt(47, CONSTMISSILEDAMAGECORRECTIONFACTORAIR, 0); }
  public static void AddCONSTBOMBINGSHIPTOAIRCRAFTRATIO(FlatBufferBuilder builder, int CONSTBOMBINGSHIPTOAIRCRAFTRATIO) { builder.AddInt(48, CONSTBOMBINGSHIPTOAIRCRAFTRATIO, 0); }
  public static void AddCONSTBOMBINGAGMTOAIRCRAFTRATIO(FlatBufferBuilder builder, int CONSTBOMBINGAGMTOAIRCRAFTRATIO) { builder.AddInt(49, CONSTBOMBINGAGMTOAIRCRAFTRATIO, 0); }
  public static void AddCONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX(FlatBufferBuilder builder, int CONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX) { builder.AddInt(50, CONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX, 0); }
  /// <summary>
  /// Index 51 maps to slot 106, read by CONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO.
  /// </summary>
  public static void AddCONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO(FlatBufferBuilder builder, int CONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO) { builder.AddInt(51, CONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO, 0); }
  public static void AddCONSTSHIPDAMAGEDSKILLGAUGERATIO(FlatBufferBuilder builder, int CONSTSHIPDAMAGEDSKILLGAUGERATIO) { builder.AddInt(52, CONSTSHIPDAMAGEDSKILLGAUGERATIO, 0); }
  public static void AddCONSTCROWDCONTROLMAXADDITIONALPOWERRATE(FlatBufferBuilder builder, int CONSTCROWDCONTROLMAXADDITIONALPOWERRATE) { builder.AddInt(53, CONSTCROWDCONTROLMAXADDITIONALPOWERRATE, 0); }
  /// <summary>
  /// Index 54 maps to slot 112. A new field would need index 55 and a StartObject count of 56 in
  /// both start methods.
  /// </summary>
  public static void AddCONSTBATTLESHIPTURNMAX(FlatBufferBuilder builder, int CONSTBATTLESHIPTURNMAX) { builder.AddInt(54, CONSTBATTLESHIPTURNMAX, 0); }
  /// <summary>
  /// StartVector takes the element size (4), the count and the alignment (4). The builder fills
  /// from the back, so adding the last element first leaves data[0] at the front. For {10, 20, 30}
  /// the calls add 30, 20, 10, and GetCONSTFOCUSDESTROYERTOSHIPRATIO(0) then returns 10. An empty
  /// array gives a zero-length vector, which reads like an absent one.
  /// </summary>
  public static VectorOffset CreateCONSTFOCUSDESTROYERTOSHIPRATIOVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// This is for writing elements one at a time: call it, AddInt exactly numElems values from last
  /// to first, then EndVector. Do all of this before StartMAIL_BATTLE_CONST opens the table.
  /// </summary>
  public static void StartCONSTFOCUSDESTROYERTOSHIPRATIOVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Follows the same reverse-fill pattern as the destroyer vector and returns the offset for
  /// AddCONSTFOCUSFRIGATETOSHIPRATIO.
  /// </summary>
  public static VectorOffset CreateCONSTFOCUSFRIGATETOSHIPRATIOVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartCONSTFOCUSFRIGATETOSHIPRATIOVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// The resulting offset goes to AddCONSTFOCUSSUBMARINETOSHIPRATIO, which stores it at index 36.
  /// </summary>
  public static VectorOffset CreateCONSTFOCUSSUBMARINETOSHIPRATIOVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartCONSTFOCUSSUBMARINETOSHIPRATIOVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// The resulting offset goes to AddCONSTDAMAGEDESTROYERTOSHIPRATIO, which stores it at index 37.
  /// </summary>
  public static VectorOffset CreateCONSTDAMAGEDESTROYERTOSHIPRATIOVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartCONSTDAMAGEDESTROYERTOSHIPRATIOVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// The resulting offset goes to AddCONSTDAMAGEFRIGATETOSHIPRATIO, which stores it at index 38.
  /// </summary>
  public static VectorOffset CreateCONSTDAMAGEFRIGATETOSHIPRATIOVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartCONSTDAMAGEFRIGATETOSHIPRATIOVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// The resulting offset goes to AddCONSTDAMAGESUBMARINETOSHIPRATIO, which stores it at index 39.
  /// Passing null data fails at data.Length before anything is written.
  /// </summary>
  public static VectorOffset CreateCONSTDAMAGESUBMARINETOSHIPRATIOVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartCONSTDAMAGESUBMARINETOSHIPRATIOVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Closes the table opened by StartMAIL_BATTLE_CONST or by CreateMAIL_BATTLE_CONST.
  /// </summary>
  public static Offset<MAIL_BATTLE_CONST> EndMAIL_BATTLE_CONST(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the fields added since StartObject and returns the table's
    // position in the builder. Calling it without a matching open object is a builder error.
    int o = builder.EndObject();
    // Wrapping the position in a typed Offset lets parent tables and Finish accept it as a
    // MAIL_BATTLE_CONST reference.
    return new Offset<MAIL_BATTLE_CONST>(o);
  }
};


}
