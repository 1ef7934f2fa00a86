/*
 * Plays an aircraft in a battle replay. Awake finds the animator and damage effect under the
 * prefab. Init records the aircraft's identity, side and the effect names that collisions are
 * checked against. MakeOrder screens each incoming order and stores it as the pending order, with
 * an animation name and timings. Delay, clip length and move time are all divided by the replay
 * speedup, so the returned duration shrinks as playback speeds up. MakeOrder depends on Awake
 * having set the animator, since that is where it searches for clips.
 */
using UnityEngine;

public class BattleAircraft : BattleObject
{
    public GameObject m_FX_R_ReplayDie;

    private void Awake()
    {
        // The animator sits on the AirCraft_Root child rather than on this object. If that child
        // is missing, m_animator is not assigned here, and MakeOrder then returns 0 for every
        // order.
        Transform jokbun_Root = base.transform.FindChildRecursive("AirCraft_Root");
        if (null != jokbun_Root)
        {
            m_animator = jokbun_Root.GetComponent<Animator>();
        }

        FX_DM = base.transform.FindChildRecursive("DM_FX");
    }

    public override void Init(bool isReplayRadar, CEachCombatObject combatObject, long lAircraftID, int iAircraftKind, bool attacker)
    {
        m_isReplayRadar = isReplayRadar;
        m_combatObject = combatObject;
        m_eObjectType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT;
        m_lUID = lAircraftID;
        m_lKind = iAircraftKind;
        m_isAttacker = attacker;

        InitLineRender(m_isAttacker);

        // The kind is looked up with a second argument of 1. When a record exists, the turn radius
        // is set to a fixed 0.28 rather than read from the record; when none exists, the radius is
        // left unchanged.
        Datas.AircraftInfoData aircraft_info = Datas.AircraftInfo.Find(m_lKind, 1);
        if (aircraft_info != null)
        {
            m_fTurnRadius = 0.28f;
        }

        // Radar replays use the replay missile effect for both the single and multi names, while
        // field battles use separate cannonball names.
        if (m_isReplayRadar)
        {
            m_CollCheckPassName = "FX_R_Replay_Missile";
            m_CollCheckPassNameMulti = "FX_R_Replay_Missile";
        }
        else
        {
            m_CollCheckPassName = "FX_Field_ShipCannonball";
            m_CollCheckPassNameMulti = "FX_Field_ShipCannonball_Multi";
        }
    }

    public override float MakeOrder(float delay, OrderType Order, Vector3 pos, float heading, float movevtime, Quaternion rot, Vector3 pos2, float heading2, bool destory = false)
    {
        // The destroy flag is only ever switched on here; a later call with false does not clear
        // it.
        if (destory == true)
            m_deadDestory = destory;

        // Orders are dropped, returning 0, once the object is dead, while it is dying unless the
        // order is DEAD, or when the same order type is already pending.
        if (IsDead())
            return 0.0f;
        
        if (IsDie() == true && Order != OrderType.DEAD)
            return 0.0f;

        if (m_ResOrder.type == Order)
            return 0.0f;

        // STOP becomes IDLE only when nothing is pending; otherwise it is ignored so it cannot
        // overwrite a queued order.
        if (Order == OrderType.STOP)
        {
            if (m_ResOrder.type != OrderType.NONE)
                return 0.0f;

            Order = OrderType.IDLE;
        }

        string ani_name = string.Empty;
        switch (Order)
        {
        case OrderType.IDLE:    ani_name = "AirCraft_Idle";  break;
        case OrderType.ATTACK:
            if (m_isAttacker)
                ani_name = "AirCraft_Idle";
            else
                ani_name = "AirCraft_Idle";             
            break;
        case OrderType.RUN:     ani_name = "AirCraft_Idle";  break;
        case OrderType.MOVE:    ani_name = "AirCraft_Idle";  break;
        case OrderType.STRAIGHT: ani_name = "AirCraft_Idle";  break;
        case OrderType.HIT: ani_name = "AirCraft_Damage"; break;
        // DIE also switches on the replay death effect, so m_FX_R_ReplayDie is expected to be
        // assigned on the prefab.
        case OrderType.DIE:     ani_name = "AirCraft_Die";   m_FX_R_ReplayDie.SetActive(true);        break;
        case OrderType.VICTORY: ani_name = "AirCraft_Idle";  break;
        default:                ani_name = string.Empty;                    break;
        }

        // Example: with speedup 2, a delay of 1.0 and a 3.0 s clip give ani_time 1.5 and a
        // returned 2.0. If no clip matches, the result stays 0, although the scaled delay is still
        // stored.
        delay /= ReplayBattleStage_Radar.speedup;
        float result = 0.0f;
        float ani_time = 0.0f;
        if (m_animator != null && false == string.IsNullOrEmpty(ani_name))
        {
            for (int i = 0; i < m_animator.runtimeAnimatorController.animationClips.Length; ++i)
            {
                AnimationClip ani_clip = m_animator.runtimeAnimatorController.animationClips[i];
                if (ani_clip.name == ani_name)
                {
                    ani_time = ani_clip.length / ReplayBattleStage_Radar.speedup;
                    result = ani_time + delay;
                    break;
                }
            }
        }

        movevtime /= ReplayBattleStage_Radar.speedup;

        m_ResOrder.Clear();
        m_ResOrder.type = Order;
        m_ResOrder.pos = pos;
        m_ResOrder.heading = heading;
        m_ResOrder.movevtime = movevtime;
        m_ResOrder.pos2 = pos2;
        m_ResOrder.heading2 = heading2;
        m_ResOrder.rot = rot;
        m_ResOrder.animtime = ani_time;
        m_ResOrder.delay = delay;
        m_ResOrder.aniname = ani_name;

        return result;
    }
}
