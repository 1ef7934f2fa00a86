/*
 * Holds the treasure-collection table, loaded lazily from a FlatBuffers asset into a static list,
 * and derives treasure level, experience progress and skill text from its rows. The static lookups
 * scan the list by set kind, skill kind, position or sequence. The experience helpers index each
 * row's SkillExp threshold table. The extension class turns a row's buff ids into display strings
 * through BuffInfo, StatDefine and NTextManager, with FullSkillComment built on
 * SkillValueWithMeasure and FindByPosition on HasTreasure.
 */
using System.Collections.Generic;
using UnityEngine;
using DEFINE;

namespace Datas
{
    public class TreasureCollectionInfo
    {
        /// <summary>
        /// Set at the end of Load; every accessor checks it so the asset is read on first use.
        /// </summary>
        static bool isLoaded = false;
        static readonly List<TreasureCollectionInfoData> datas = new List<TreasureCollectionInfoData>();
        public TreasureCollectionInfo(){}
        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/TreasureCollectionInfo.bytes");
            FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
            TreasureCollectionInfoDatas data = TreasureCollectionInfoDatas.GetRootAsTreasureCollectionInfoDatas(bb);
            for(int i = 0; i < data.TreasureCollectionInfosLength; ++i)
            {
                TreasureCollectionInfoData value = data.GetTreasureCollectionInfos(i);
                datas.Add(value);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Returns the first row in table order whose SetKind matches, or null if none does.
        /// </summary>
        public static TreasureCollectionInfoData FindBySetKind(int setKind)
        {
            if (!isLoaded) 
                Load(); 
            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info.SetKind == setKind)
                    return info;
            }
            return null;
        }
        public static TreasureCollectionInfoData FindBySkillKind(int skillKind)
        {
            if (!isLoaded) 
                Load(); 
            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info.SkillKind == skillKind)
                    return info;
            }
            return null;
        }
        /// <summary>
        /// Returns the first set whose Position list contains pos, tested through HasTreasure. A
        /// position shared by several sets yields only the earliest of them.
        /// </summary>
        public static TreasureCollectionInfoData FindByPosition(int pos)
        {
            if (!isLoaded) 
                Load(); 
            for(int i = 0; i < Length; ++i)
            {
                var info = Get(i);
                if(info.HasTreasure(pos))
                    return info;
            }
            return null;
        }
        public static TreasureCollectionInfoData Get(int index)
        {
            if (!isLoaded) 
                Load(); 
            // Only indices at or past Length give null; a negative index throws from the list
            // indexer.
            if(index >= Length )
                return null;

            return datas[index];
        }
        public static int Length{
            get{
                if (!isLoaded) 
                    Load(); 
                return datas.Count;
            }
        }
        /// <summary>
        /// Maps a level to a SkillExp slot: below 1 uses slot 0, above 8 uses the last slot, and
        /// otherwise it uses slot min(level, SkillExpLength - 1). With 6 entries, level 3 reads
        /// slot 3, level 7 reads slot 5 and level 0 reads slot 0.
        /// </summary>
        public static long GetRequiredExp(TreasureCollectionInfoData data, int level)
        {
            if(level < 1)
                return data.GetSkillExp(0);
            else if(level > 8)		//유물레벨이 8을 넘어가는 case는 없으므로			
                return data.GetSkillExp(data.SkillExpLength - 1);
            else
                return data.GetSkillExp(Mathf.Min( data.SkillExpLength - 1, level )); // 유물 exp 테이블 개수를 넘는 레벨이 오면 max값을 리턴
        }
        // 현재 레벨에서 누적된 경험치
        public static long GetAcquiredExp(TreasureCollectionInfoData data, int level, int exp)
        {
            if(level < 1)
                return exp;

            // Clamping applies only from level 8 on. There level + 1 is over 8, so
            // GetRequiredExp(level + 1) returns the final SkillExp entry. With 9 entries whose
            // last is 4000, level 8 and exp 5000 become GetRequiredExp(8) = 4000, so progress
            // reads as full and the needed exp as 0. Below level 8 the exp is returned unchanged.
            long acquiredExp = exp;

            // 넘쳐가는 경험치는 계산하지 않는다.
            if(level >= 8  && (acquiredExp > GetRequiredExp(data, level + 1)) )
            {
                acquiredExp = GetRequiredExp(data, level);
            }

            return acquiredExp;
        }
        // 다음 레벨에서 필요한 경험치
        public static long GetNeedExpForNextLevel(TreasureCollectionInfoData data, int level, int exp)
        {
            // The result goes negative when exp exceeds the threshold at a level below 8, since
            // acquired exp is clamped only from level 8.
            return GetRequiredExp(data, level) - GetAcquiredExp(data, level, exp);
        }
        // 현재 레벨에서 다음 레벨까지 진행된 %
        public static float GetProgPercent(TreasureCollectionInfoData data, int level, int exp)
        {
            // Returns a ratio, not a value multiplied by 100: required 200 and exp 50 give 0.25. A
            // required value of 0 makes the float division give infinity or NaN rather than throw.
            return GetAcquiredExp(data, level, exp) / (float)GetRequiredExp(data, level);
        }
        /// <summary>
        /// There is no explicit load check here; the Length property triggers Load before the first
        /// comparison.
        /// </summary>
        public static TreasureCollectionInfoData GetFromSequence(int seq)
        {
            for (int i = 0; i<Length; ++i )
            {
                if ( Get(i).Sequence == seq )
                    return Get(i);
            }

            return null;
        }
        /// <summary>
        /// Gives the same row as FindBySkillKind: the first whose SkillKind matches, or null.
        /// </summary>
        public static TreasureCollectionInfoData GetFromSkillKind(int kind)
        {
            for (int i = 0; i<Length; ++i )
            {
                if ( Get(i).SkillKind == kind )
                    return Get(i);
            }

            return null;
        }
    }
}

public static class  TreasureCollectionInfoExtention 
{
    /// <summary>
    /// Counts the thresholds reached by returning the first slot whose SkillExp exceeds exp, or
    /// SkillExpLength if none does. With thresholds 100, 300 and 600, exp 150 gives 1, exp 100
    /// gives 1 and exp 700 gives 3.
    /// </summary>
    public static int GetTreasureLevel(this Datas.TreasureCollectionInfoData data, int exp)
    {
        for (int i = 0; i < data.SkillExpLength; ++i)
            if (exp < data.GetSkillExp(i))
                return i;
        return data.SkillExpLength;
    }
    /// <summary>
    /// Returns the 1-based slot of pos in the Position list, or -1 when pos is absent. If pos
    /// repeats, the first occurrence wins.
    /// </summary>
    public static int GetPositionIndex(this Datas.TreasureCollectionInfoData data, int pos           )
    {
        for (int i = 0; i < data.PositionLength; ++i)
            if (data.GetPosition(i) == pos)
                return i + 1;

        return -1;
    }
    public static bool HasTreasure(this Datas.TreasureCollectionInfoData data , int pos)
    {
        // 해당 세트에 item 이 있는지 
         for (int i = 0; i < data.PositionLength; ++i)
        {
            if (data.GetPosition(i) == pos)
                return true;
        }

        return false;
    }
    // 유물 기능 설명 
    public static System.Collections.Generic.List<string> SkillComment(this Datas.TreasureCollectionInfoData data , int Level)
    {
        // Collects the detail texts stored on the row. SkillDetail1 is added when the first buff
        // id resolves in BuffInfo. SkillDetail2 is added only for SURVIVAL_STRATEGY, when the
        // second buff's quantity at Level is non-zero. Kinds outside the switch, such as
        // WHISPER_OF_CURSE, get at most SkillDetail1.
        System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();

        Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
        if (commandData != null)
            strings.Add(data.SkillDetail1);

        switch((GameDefine.eTREASURE_SKILL_TYPE)data.SkillKind)
        {
        case GameDefine.eTREASURE_SKILL_TYPE.COMMAND_OF_MASTER:
        case GameDefine.eTREASURE_SKILL_TYPE.BUMPER_YEAR:
        case GameDefine.eTREASURE_SKILL_TYPE.SAIL_BACK:
        case GameDefine.eTREASURE_SKILL_TYPE.FLEET_TACTICS:
        case GameDefine.eTREASURE_SKILL_TYPE.EMERGENCY_REPAIR:
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.SURVIVAL_STRATEGY:
            Datas.BuffInfoData survivalData = Datas.BuffInfo.Find(data.GetBuffUid(1));
            if ( survivalData != null  )
            {
                // Level is used as given here, with no mapping of 0 to 1 and no floor at 6 as in
                // SkillValue.
                double value = survivalData.MakeQuantity(Level);
                if ( value != 0 )
                    strings.Add(data.SkillDetail2);
            }
            break;
        }
        return strings;
    }
    // 유물 기능 설명 + 구체적인 스킬값까지 
    public static string FullSkillComment(this Datas.TreasureCollectionInfoData data, int level)
    {
        // Builds the localized sentence: the SkillComment key is resolved through NTextManager and
        // filled with the strings from SkillValueWithMeasure. An empty value list returns
        // string.Empty; that is what kinds outside that method's switch produce.
        string result = string.Empty;

        System.Collections.Generic.List<string> resultValues = data.SkillValueWithMeasure(level);

        if (resultValues.Count == 0)
            return result;

        switch((GameDefine.eTREASURE_SKILL_TYPE)data.SkillKind)
        {
        case GameDefine.eTREASURE_SKILL_TYPE.SURVIVAL_STRATEGY:
        case GameDefine.eTREASURE_SKILL_TYPE.EMERGENCY_REPAIR:
            // These two kinds fill a two-placeholder template, and the second argument is "0" when
            // only one value exists. EMERGENCY_REPAIR always gets a single value from
            // SkillValueWithMeasure, so it always receives "0" there.
            result = string.Format(ValtaNix.NTextManager.Instance.GetText(data.SkillComment), resultValues[0], resultValues.Count == 2 ? resultValues[1] : "0" ) ;
            break;
        default:
            result = string.Format(ValtaNix.NTextManager.Instance.GetText(data.SkillComment), resultValues[0] );
            break;
        }

        return result;
    }
    // 유물 기능에 따른 강화 단계별 Value값들
    public static System.Collections.Generic.List<string> SkillValue(this Datas.TreasureCollectionInfoData data, int Level)
    {
        // Returns bare numbers with no unit text. Each is the first buff's quantity at Level after
        // StatDefine's printed conversion, scaled per skill kind. Kinds not in the switch give an
        // empty list. If the first buff id is not found, the listed kinds still add a value
        // computed from 0.
        System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();

        Level = Level == 0 ? 1 : Level; // quantity 테이블의 값이 0은 없으므로 1로 변환

        double quantity = 0;
        Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
        if (commandData != null)
        {
            quantity = commandData.MakeQuantity(Level);

            // This runs only when commandData was found; otherwise the quantity stays 0.
            Datas.StatDefineData statDefine = Datas.StatDefine.Find(commandData.GetStatKind(0));
            quantity = statDefine.GetPrintedValue(quantity, commandData.TargetType);
        }

        switch((GameDefine.eTREASURE_SKILL_TYPE)data.SkillKind)
        {
        case GameDefine.eTREASURE_SKILL_TYPE.COMMAND_OF_MASTER:
            // Divides by 60 and truncates, so a quantity of 150 yields 2.
            strings.Add(string.Format("{0}", (int)(quantity/60d)));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.BUMPER_YEAR:
            strings.Add(string.Format("{0}", (int)(quantity/60d)));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.SAIL_BACK:
            // Scales by 0.01 and truncates, so 1250 yields 12.
            strings.Add(string.Format("{0}", (int)(quantity*0.01d)));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.FLEET_TACTICS:
            strings.Add(string.Format("{0}", (int)(quantity*0.01d)));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.EMERGENCY_REPAIR:
            strings.Add(string.Format("{0}", (int)(quantity)));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.SURVIVAL_STRATEGY:
            strings.Add(string.Format("{0}", (int)(quantity)));
            {
                // The second buff is read at level 6 or higher: Level 3 reads its level-6
                // quantity, while Level 8 reads its level-8 quantity. The first value was already
                // computed with the unraised Level. This raw quantity skips StatDefine conversion,
                // is scaled by 0.01, and is added only when non-zero.
                Datas.BuffInfoData survivalData = Datas.BuffInfo.Find(data.GetBuffUid(1));
                if (survivalData != null)
                {
                    if(Level < 6)
                        Level = 6;

                    double value = survivalData.MakeQuantity(Level);
                    if ( value != 0 )
                        strings.Add(string.Format("{0}", (int)(value*0.01d)));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.WHISPER_OF_CURSE:
            strings.Add(string.Format("{0}", (int)(quantity*0.01d)));
            break;
        }

        return strings;
    }
    // 유물 기능에 따른 강화 단계별 Value값들 + 배율
    public static System.Collections.Generic.List<string> SkillValueWithMeasure(this Datas.TreasureCollectionInfoData data, int Level)
    {
        // Works like SkillValue, but each string carries unit text from NTextManager, and Level
        // reaches MakeQuantity unchanged, with no 0-to-1 mapping. A case adds nothing when its
        // buff id is not found in BuffInfo. Unlisted kinds give an empty list, which
        // FullSkillComment turns into string.Empty.
        System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();

        switch((GameDefine.eTREASURE_SKILL_TYPE)data.SkillKind)
        {
        case GameDefine.eTREASURE_SKILL_TYPE.COMMAND_OF_MASTER:
            {
                Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
                if (commandData != null)
                {
                    double quantity = commandData.MakeQuantity(Level);
                    Datas.StatDefineData statDefine = Datas.StatDefine.Find(commandData.GetStatKind(0));
                    quantity = statDefine.GetPrintedValue(quantity, commandData.TargetType);

                    // Default formatting keeps the fraction, so a printed value of 1250 becomes
                    // 12.5 followed by the percent text.
                    strings.Add(string.Format("{0}{1}", quantity / 100d, ValtaNix.NTextManager.Instance.GetText("MEASURE_PERCENT")));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.BUMPER_YEAR:
            {
                Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
                if (commandData != null)
                {
                    double quantity = commandData.MakeQuantity(Level);
                    Datas.StatDefineData statDefine = Datas.StatDefine.Find(commandData.GetStatKind(0));
                    quantity = statDefine.GetPrintedValue(quantity, commandData.TargetType);

                    // Whole minutes, truncated: 150 becomes 2 followed by the minute text.
                    strings.Add(string.Format("{0}{1}", (int)(quantity / 60d), ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.SAIL_BACK:
            {
                Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
                if (commandData != null)
                {
                    double quantity = commandData.MakeQuantity(Level);
                    Datas.StatDefineData statDefine = Datas.StatDefine.Find(commandData.GetStatKind(0));
                    quantity = statDefine.GetPrintedValue(quantity, commandData.TargetType);

                    // The 0.# format keeps at most one rounded decimal: 1234 becomes 12.3, and
                    // 1200 becomes 12 with no trailing zero.
                    strings.Add(string.Format("{0:0.#}{1}", quantity / 100d, ValtaNix.NTextManager.Instance.GetText("MEASURE_PERCENT")));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.FLEET_TACTICS:
            {
                Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
                if (commandData != null)
                {
                    double quantity = commandData.MakeQuantity(Level);
                    Datas.StatDefineData statDefine = Datas.StatDefine.Find(commandData.GetStatKind(0));
                    quantity = statDefine.GetPrintedValue(quantity, commandData.TargetType);
                    // Truncated to an integer before the percent text, so 1299 becomes 12.
                    strings.Add(string.Format("{0}{1}", (int)(quantity / 100d), ValtaNix.NTextManager.Instance.GetText("MEASURE_PERCENT")));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.SURVIVAL_STRATEGY:
            {
                Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
                if (commandData != null)
                {
                    double quantity = commandData.MakeQuantity(Level);
                    Datas.StatDefineData statDefine = Datas.StatDefine.Find(commandData.GetStatKind(0));
                    quantity = statDefine.GetPrintedValue(quantity, commandData.TargetType);
                    // The first value has no unit text; it is the printed quantity truncated to an
                    // integer.
                    strings.Add(string.Format("{0}{1}", (int)quantity, "" ));
                }
            }
            {
                Datas.BuffInfoData survivalData = Datas.BuffInfo.Find(data.GetBuffUid(1));
                if (survivalData != null)
                {
                    // The second buff is read at Level itself, without the floor at 6 that
                    // SkillValue applies. Its quantity first goes through the printed conversion
                    // with the buff's TargetType. If the result is non-zero, it is divided by 100,
                    // converted again with target type 0, and then truncated.
                    double quantity = survivalData.MakeQuantity(Level);
                    Datas.StatDefineData statDefine = Datas.StatDefine.Find(survivalData.GetStatKind(0));
                    Datas.StatDefineData statDefine3 = Datas.StatDefine.Find(survivalData.GetStatKind(0)); //skillKind 3 의 숨겨진 버프값이 따로 있으므로
                    quantity = statDefine3.GetPrintedValue(quantity, survivalData.TargetType);

                    if ( quantity != 0 )
                        strings.Add(string.Format("{0}{1}", (int)(statDefine.GetPrintedValue(quantity/100.0d, 0)), ValtaNix.NTextManager.Instance.GetText("MEASURE_PERCENT")));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.WHISPER_OF_CURSE:
            {
                Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
                if (commandData != null)
                {
                    double quantity = commandData.MakeQuantity(Level);
                    Datas.StatDefineData statDefine = Datas.StatDefine.Find(commandData.GetStatKind(0));
                    quantity = statDefine.GetPrintedValue(quantity, commandData.TargetType);

                    strings.Add(string.Format("{0:0.#}{1}", quantity / 100d, ValtaNix.NTextManager.Instance.GetText("MEASURE_PERCENT")));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.EMERGENCY_REPAIR:
            {
                Datas.BuffInfoData commandData = Datas.BuffInfo.Find(data.GetBuffUid(0));
                if (commandData != null)
                {
                    double quantity = commandData.MakeQuantity(Level);
                    Datas.StatDefineData statDefine = Datas.StatDefine.Find(commandData.GetStatKind(0));
                    quantity = statDefine.GetPrintedValue(quantity, commandData.TargetType);

                    // Truncated to an integer before the percent text, so 950 becomes 9.
                    strings.Add(string.Format("{0}{1}",(int)(quantity/100d), ValtaNix.NTextManager.Instance.GetText("MEASURE_PERCENT")));
                }
            }
            break;
        }

        return strings;
    }
   
    /// <summary>
    /// Lists the buff ids used by a treasure's skill kind: the first buff id for each listed kind,
    /// and both ids for SURVIVAL_STRATEGY. BUMPER_YEAR is not in this switch, so it returns an
    /// empty list, as does any other unlisted kind.
    /// </summary>
    public static System.Collections.Generic.List<long> GetUIDs( this Datas.TreasureCollectionInfoData info   )
    {
        System.Collections.Generic.List<long> uids = new System.Collections.Generic.List<long>();
        switch((GameDefine.eTREASURE_SKILL_TYPE)info.SkillKind)
        {
        case GameDefine.eTREASURE_SKILL_TYPE.COMMAND_OF_MASTER:
            uids.Add(info.GetBuffUid(0));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.SAIL_BACK:
            uids.Add(info.GetBuffUid(0));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.FLEET_TACTICS:
            uids.Add(info.GetBuffUid(0));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.SURVIVAL_STRATEGY:
            uids.Add(info.GetBuffUid(0));
            uids.Add(info.GetBuffUid(1));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.WHISPER_OF_CURSE:
            uids.Add(info.GetBuffUid(0));
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.EMERGENCY_REPAIR:
            uids.Add(info.GetBuffUid(0));
            break;
        }
        return uids;
    }
}
