/*
 * Keeps the aircraft of one squadron in a fight, along with the squadron's id, priority, owner and
 * crowd-control offense read from a MAIL_SQUADRON. Set reads the flat data. AddAircraftList puts
 * the same aircraft object in both the fighting list and the report list, and the durability
 * getters sum over the fighting list. Clone copies the aircraft while keeping the sharing between
 * the two lists.
 */
using System.Collections.Generic;
using Datas;
using DEFINE;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// A squadron of aircraft in a fight. m_ListAircrafts are the aircraft that fight; m_ReportAircrafts
/// keeps the same aircraft for the report. Its durability is the sum of its aircraft's.
/// </summary>
public class CombatSquadron
{
    /// <summary>
    /// Both lists hold the same aircraft objects, so damage to an aircraft in one list shows in the
    /// other.
    /// </summary>
    public List<CombatAircraft> m_ListAircrafts = new List<CombatAircraft>();
    public List<CombatAircraft> m_ReportAircrafts = new List<CombatAircraft>();

    private long m_squadronUID;
    private int m_priority;
    private CombatCrowdControlOffense m_crowdControlOffense = new CombatCrowdControlOffense();

    public long LordUid { get; private set; }

    public void Set(long lordUid, MAIL_SQUADRON flatSquadron)
    {
        LordUid = lordUid;
        m_squadronUID = flatSquadron.UID;
        m_priority = flatSquadron.Priority;

        // Each Set starts a fresh offense, so calling it again replaces the earlier crowd controls
        // rather than adding to them.
        m_crowdControlOffense = new CombatCrowdControlOffense();
        for (int i = 0; i < flatSquadron.CrowdControlLength; ++i)
        {
            MAIL_CROWD_CONTROL mailCrowdControl = flatSquadron.GetCrowdControl(i);
            // A Kind of zero or below marks an empty slot and casts nothing.
            if (mailCrowdControl.Kind <= 0)
                continue;

            CrowdControlInfo cc = new CrowdControlInfo();
            cc.Set(mailCrowdControl.Index,
                    (GameDefine.eCROWD_CONTROL_KIND)mailCrowdControl.Kind,
                    mailCrowdControl.Power,
                    (VALUE_TYPE)mailCrowdControl.ValueType,
                    mailCrowdControl.MaintainTurn,
                    mailCrowdControl.RecoveryIgnoreTurn);
            // Each valid slot is handed to the offense with its rate and casting type; how several
            // slots combine is left to CombatCrowdControlOffense.
            m_crowdControlOffense.Set(mailCrowdControl.Rate, cc, (CROWD_CONTROL_CASTING_TYPE)mailCrowdControl.CastingType);
        }
    }

    public void AddAircraftList(CombatAircraft aircraft)
    {
        // A null aircraft is ignored and added to neither list.
        if (aircraft == null)
            return;
        m_ListAircrafts.Add(aircraft);
        m_ReportAircrafts.Add(aircraft);
    }

    public long GetSquadronUID() { return m_squadronUID; }
    public int GetPriority() { return m_priority; }
    public List<CombatAircraft> GetAircraftList() { return m_ListAircrafts; }
    public CombatCrowdControlOffense GetCCOffense() { return m_crowdControlOffense; }

    public int GetAliveAircraftCount()
    {
        int count = 0;
        foreach (CombatAircraft aircraft in m_ListAircrafts)
        {
            // Only aircraft with durability above 0 count as alive, and null entries are skipped.
            if (aircraft != null && aircraft.GetCurDurability() > 0)
                ++count;
        }
        return count;
    }

    public int GetCurUnitCount()
    {
        return GetAliveAircraftCount();
    }

    public int GetCurDurability()
    {
        int sum = 0;
        foreach (CombatAircraft aircraft in m_ListAircrafts)
        {
            if (aircraft != null)
                sum += aircraft.GetCurDurability();
        }
        return sum;
    }

    public int GetOriDurability()
    {
        int sum = 0;
        foreach (CombatAircraft aircraft in m_ListAircrafts)
        {
            if (aircraft != null)
                sum += aircraft.GetOriDurability();
        }
        return sum;
    }

    public int GetMaxDurability()
    {
        int sum = 0;
        foreach (CombatAircraft aircraft in m_ListAircrafts)
        {
            if (aircraft != null)
                sum += aircraft.GetMaxDurability();
        }
        return sum;
    }

    /// <summary>Durability left over the most it can have, 0 for an empty squadron.</summary>
    public float GetCurrentHpRate()
    {
        int max = GetMaxDurability();
        // Example: three aircraft with a max of 100 each and 250 left give 250 / 300, about 0.83.
        // A squadron with no aircraft returns 0 rather than dividing by zero.
        return max <= 0 ? 0f : (float)GetCurDurability() / max;
    }

    /// <summary>The aircraft are copied; an aircraft in both lists stays shared in the copy.</summary>
    public object Clone()
    {
        CombatSquadron clone = new CombatSquadron();
        clone.LordUid = LordUid;
        clone.m_squadronUID = m_squadronUID;
        clone.m_priority = m_priority;
        // The crowd-control offense is not copied, so the clone and this squadron use the same
        // object.
        clone.m_crowdControlOffense = m_crowdControlOffense;

        // Maps each original aircraft to its copy. An aircraft listed in both lists is cloned
        // once, and the two clone lists share that copy.
        Dictionary<CombatAircraft, CombatAircraft> copies = new Dictionary<CombatAircraft, CombatAircraft>();
        System.Func<CombatAircraft, CombatAircraft> copy = a =>
        {
            if (a == null) return null;
            CombatAircraft c;
            if (!copies.TryGetValue(a, out c))
                copies[a] = c = (CombatAircraft)a.Clone();
            return c;
        };
        m_ListAircrafts.ForEach(a => clone.m_ListAircrafts.Add(copy(a)));
        m_ReportAircrafts.ForEach(a => clone.m_ReportAircrafts.Add(copy(a)));
        return clone;
    }
}
