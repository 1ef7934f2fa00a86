/*
 * Holds one timed skill's level and its active and cooldown windows, and compares them with the
 * time from PublicMethod.GetUTCDueDay(0). From that it decides whether the skill can be used, how
 * much time is left, and a single state value. A skill is active from StartTime through
 * ExpireTime, and it cools down from ExpireTime through ExpireTime plus CooldownTime; a level of
 * zero or below locks it. Update() with no arguments moves CurState into PrevState and recomputes
 * CurState, so it must be called repeatedly for the pair to follow the clock. DescString turns the
 * level's buff value into display text through the treasure collection, buff and stat tables.
 */
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using Datas;
using DEFINE;

public class ActiveSkill {
    /// <summary>
    /// States reported by State(); LOCK is also the starting value of both state fields.
    /// </summary>
    public enum ACTIVE_SKILL_STATE
    {
        LOCK,
        UNLOCK,
        ONCOOLDOWN,
        READY,
        
        ONACTIVE,
    }

    public int Kind;
    public short Level;
    /// <summary>
    /// Start and end of the active window, compared directly with GetUTCDueDay(0), so they must use
    /// its time scale.
    /// </summary>
    public long StartTime;
    public long ExpireTime;
    /// <summary>
    /// Length of the cooldown that follows ExpireTime; the cooldown ends at ExpireTime +
    /// CooldownTime.
    /// </summary>
    public long CooldownTime;

    /// <summary>
    /// PrevState holds CurState from before the last Update() call, so comparing the two shows
    /// whether the state changed between calls.
    /// </summary>
    public ActiveSkill.ACTIVE_SKILL_STATE PrevState;
    public ActiveSkill.ACTIVE_SKILL_STATE CurState;


    public ActiveSkill(int kind, short level, long starttime, long expiretime, long cooldowntime, int count, long countexp)
    {
        Update(kind, level, starttime, expiretime, cooldowntime, count, countexp);

        // Both states start as LOCK whatever the data says; the first Update() call sets CurState
        // from the clock while PrevState stays LOCK.
        PrevState = CurState = ActiveSkill.ACTIVE_SKILL_STATE.LOCK;
    }
    public void Update()
    {
        PrevState = CurState;
        CurState = State();
    }
	/// <summary>
	/// Overwrites the stored data only; CurState is not recomputed until the next Update() call.
	/// </summary>
	public void Update(int kind, short level, long starttime, long expiretime, long cooldowntime, int count, long countexp)
	{
        Kind = kind;
        Level = level;
        StartTime = starttime;
        ExpireTime = expiretime;
        CooldownTime = cooldowntime;
	}
    /// <summary>
    /// Returns true only with a positive level and a time outside both windows. With StartTime 100,
    /// ExpireTime 160 and CooldownTime 300, times from 100 to 460 return false and 461 returns
    /// true; a time before StartTime, such as 50, also returns true.
    /// </summary>
    public bool CanUse()
    {
        long localcurrenttime = PublicMethod.GetUTCDueDay(0);

        if (Level <= 0) {
            return false;
        }

        if( (this.StartTime <= localcurrenttime) && (localcurrenttime <= this.ExpireTime) ) {
            return false;
        }

        if( (this.ExpireTime <= localcurrenttime) && (localcurrenttime <= this.ExpireTime + this.CooldownTime) ) {
            return false;
        }

        return true;
    }

    public bool OnCooldown()
    {
        long localcurrenttime = PublicMethod.GetUTCDueDay(0);

        // Both ends are inclusive, so at exactly ExpireTime this and OnActive are both true.
        return (this.ExpireTime <= localcurrenttime) && (localcurrenttime <= this.ExpireTime + this.CooldownTime);
    }

    public bool OnActive()
    {
        long localcurrenttime = PublicMethod.GetUTCDueDay(0);

        return (this.StartTime <= localcurrenttime) && (localcurrenttime <= this.ExpireTime);
    }

    //현재 사용 가능까지의 시간(cooldown).
    public long RemainCooldown()
    {
        long localcurrenttime = PublicMethod.GetUTCDueDay(0);

        // Can be negative once the cooldown is over: with ExpireTime 160, CooldownTime 300 and
        // current time 200 it returns 260, and at 500 it returns -40.
        return ExpireTime + CooldownTime - localcurrenttime;
    }

    public long ActiveTime()
    {
        long localcurrenttime = PublicMethod.GetUTCDueDay(0);

        // Time left in the active window; negative once ExpireTime has passed.
        return ExpireTime - localcurrenttime;
    }

    public bool IsActiveCount()
    {
        return true;
    }

    /// <summary>
    /// Checks run in priority order: LOCK for a non-positive level, then cooldown, then active,
    /// otherwise READY. Cooldown is tested before active, so at the instant equal to ExpireTime,
    /// where both windows match, the result is ONCOOLDOWN.
    /// </summary>
    public ActiveSkill.ACTIVE_SKILL_STATE State()
    {
        ActiveSkill.ACTIVE_SKILL_STATE result;

        if (Level <= 0) {
            result = ACTIVE_SKILL_STATE.LOCK;
        }
        else if( OnCooldown() ) {
            result = ACTIVE_SKILL_STATE.ONCOOLDOWN;
        }
        else if( OnActive() ) {
            result = ACTIVE_SKILL_STATE.ONACTIVE;
        }
        else if( !IsActiveCount() ) {
            result = ACTIVE_SKILL_STATE.UNLOCK;
        }
        else
            result = ACTIVE_SKILL_STATE.READY;

        return result;
    }

    /// <summary>
    /// Builds the description from the template text keyed by the treasure data's SetComment,
    /// filling one number into its {0} slot. Returns an empty string when no treasure data matches
    /// Kind; a kind outside the switch or a missing buff still formats the template, but with an
    /// empty value.
    /// </summary>
    public string DescString()
    {
        string descstr = string.Empty;
        TreasureCollectionInfoData data = TreasureCollectionInfo.FindBySkillKind(Kind);

        if(data == null)
            return descstr;

        // Each case takes the level's quantity from the first buff and converts it with the stat's
        // printed-value rule, then scales it. The two harvest kinds divide by 60, the cleaning
        // kinds and critical damage divide by 100, and attack and SP keep the value. The cast to
        // int drops any fraction, so a printed value of 150 becomes "2" for the harvest kinds.
        switch((GameDefine.eTREASURE_SKILL_TYPE)Kind) {
        case GameDefine.eTREASURE_SKILL_TYPE.PLUS_TIME_HARVEST:
            {
                BuffInfoData buffData = BuffInfo.Find(data.GetBuffUid(0));
                if (buffData != null)
                {
                    double val = buffData.MakeQuantity((int)this.Level);
                    StatDefineData statdefine = StatDefine.Find(buffData.GetStatKind(0));
                    val = statdefine.GetPrintedValue(val, buffData.TargetType);

                    descstr = string.Format("{0}", (int)(val / 60));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.COUNT_HARVEST:
            {
                BuffInfoData buffData = BuffInfo.Find(data.GetBuffUid(0));
                if (buffData != null)
                {
                    double val = buffData.MakeQuantity((int)this.Level);
                    StatDefineData statdefine = StatDefine.Find(buffData.GetStatKind(0));
                    val = statdefine.GetPrintedValue(val, buffData.TargetType);

                    descstr = string.Format("{0}", (int)(val / 60));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.CLEAN_MAGIC_SHOAL:
            {
                BuffInfoData buffData = BuffInfo.Find(data.GetBuffUid(0));
                if (buffData != null)
                {
                    double val = buffData.MakeQuantity((int)this.Level);
                    StatDefineData statdefine = StatDefine.Find(buffData.GetStatKind(0));
                    val = statdefine.GetPrintedValue(val, buffData.TargetType);

                    descstr = string.Format("{0}", (int)(val / 100));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.CLEAN_MAGIC_DEBRIS:
            {
                BuffInfoData buffData = BuffInfo.Find(data.GetBuffUid(0));
                if (buffData != null)
                {
                    double val = buffData.MakeQuantity((int)this.Level);
                    StatDefineData statdefine = StatDefine.Find(buffData.GetStatKind(0));
                    val = statdefine.GetPrintedValue(val, buffData.TargetType);

                    descstr = string.Format("{0}", (int)(val / 100));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.POINT_ATK:
            {
                BuffInfoData buffData = BuffInfo.Find(data.GetBuffUid(0));
                if (buffData != null)
                {
                    double val = buffData.MakeQuantity((int)this.Level);
                    StatDefineData statdefine = StatDefine.Find(buffData.GetStatKind(0));
                    val = statdefine.GetPrintedValue(val, buffData.TargetType);

                    descstr = string.Format("{0}", (int)(val));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.POINT_CRI_DAMAGE:
            {
                BuffInfoData buffData = BuffInfo.Find(data.GetBuffUid(0));
                if (buffData != null)
                {
                    double val = buffData.MakeQuantity((int)this.Level);
                    StatDefineData statdefine = StatDefine.Find(buffData.GetStatKind(0));
                    val = statdefine.GetPrintedValue(val, buffData.TargetType);

                    descstr = string.Format("{0}", (int)(val / 100));
                }
            }
            break;
        case GameDefine.eTREASURE_SKILL_TYPE.POINT_SP:
            {
                BuffInfoData buffData = BuffInfo.Find(data.GetBuffUid(0));
                if (buffData != null)
                {
                    double val = buffData.MakeQuantity((int)this.Level);
                    StatDefineData statdefine = StatDefine.Find(buffData.GetStatKind(0));
                    val = statdefine.GetPrintedValue(val, buffData.TargetType);

                    descstr = string.Format("{0}", (int)(val));
                }
            }
            break;
        }

        return string.Format(ValtaNix.NTextManager.Instance.GetText(data.SetComment), descstr);
    }
}
