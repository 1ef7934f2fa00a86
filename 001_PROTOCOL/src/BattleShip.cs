/*
 * A replay ship: Awake caches its animator and damage FX node, Init records its identity and mode,
 * and MakeOrder turns order requests into a pending order in m_ResOrder. MakeOrder filters out
 * repeated or late orders and scales every time by the replay speedup. It returns how long the
 * matching animation plus delay will take.
 */
using UnityEngine;
using DG.Tweening;

public class BattleShip : BattleObject 
{	
    public GameObject m_FX_R_ReplayRetreat = null;
    public GameObject m_FX_R_ReplayDie = null;

    void Awake()
    {
        // The animator sits on the Ship_Root child. Without it, MakeOrder still stores orders but
        // always returns 0.
        Transform tf = transform.FindChildRecursive("Ship_Root");
        if (tf != null)
        {
            m_animator = tf.GetComponent<Animator>();
        }
        FX_DM = transform.FindChildRecursive("DM_FX");
    }

    public override void Init(bool isReplayRadar, CEachCombatObject combatObject, long lUID, int iKind, bool attacker)
    {
        m_isReplayRadar = isReplayRadar;
        m_combatObject = combatObject;
        m_eObjectType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP;

        m_lUID = lUID;
        m_lKind = iKind;

        m_isAttacker = attacker;

        InitLineRender(m_isAttacker);

        // The turn radius changes to 0.28 only when AircraftInfo has an entry for this kind with
        // 1.
        Datas.AircraftInfoData AirInfo = Datas.AircraftInfo.Find(m_lKind, 1);

        if (AirInfo != null)
        {
            m_fTurnRadius = 0.28f;
        }

        // These names let the ship ignore trigger contacts with shot prefabs of the current mode.
        if (m_isReplayRadar == true)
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

    /// <summary>
    /// Returns 0 for rejected orders and whenever no animation clip matches, so callers cannot tell
    /// the two apart by the result.
    /// </summary>
    public override float MakeOrder(float delay, OrderType Order, Vector3 pos, float heading, float movevtime, Quaternion rot, Vector3 pos2, float heading2, bool destory = false)
    {
        // Once set, the destroy flag is never cleared here.
        if (destory == true)
        {
            m_deadDestory = destory; 
        }

        if (IsDead() == true) return 0;

        if (IsDie() == true && Order != OrderType.DEAD) return 0;

        // Repeating the pending order is ignored, so an order is not restarted.
        if (m_ResOrder.type == Order) return 0;

        // STOP is kept only when nothing is pending and is stored as IDLE.
        if (Order == OrderType.STOP)
        {
            if (m_ResOrder.type != OrderType.NONE) return 0;
            Order = OrderType.IDLE;
        }

        string ordername = string.Empty;


        switch (Order)
        {
            case OrderType.IDLE:
                ordername = "Ship_Idle"; //공격시 정지상태에서  전함<>전함 idle포격애니, 구축함 IDLE 1초후포격
                break;
            case OrderType.ATTACK:
                if( m_isAttacker == true )
				{
                    ordername = "Ship_Idle";
				}
                else 
				{
                    ordername = "Ship_Idle";
				}
                break;
            case OrderType.RUN:
                ordername = "Ship_Idle";
                break;
            case OrderType.MOVE:
                ordername = "Ship_Idle";
                break;
            case OrderType.STRAIGHT:
                ordername = "Ship_Idle";
                break;
            case OrderType.HIT:
                ordername = "Ship_Damage";
                break;
            case OrderType.DIE:
                ordername = "Ship_Die";
                // Both FX objects are used without a null check, so they must be assigned before a
                // DIE order.
                m_FX_R_ReplayRetreat.SetActive(true);
                m_FX_R_ReplayDie.SetActive(true);
                break;
            case OrderType.VICTORY:
                ordername = "Ship_Idle";
                break;
            default:
                ordername = string.Empty;
                break;
        }

        // Example: a 2 s clip, delay 1 and speedup 2 give animtime 1, delay 0.5 and endtime 1.5.
        delay /= ReplayBattleStage_Radar.speedup;

        float endtime = 0.0f;
        float animtime = 0.0f;

        // 애니메이션 검색
        if (m_animator != null && string.IsNullOrEmpty(ordername) == false)
        {
            for (int i = 0; i < m_animator.runtimeAnimatorController.animationClips.Length; i++)
            {
                AnimationClip clip = m_animator.runtimeAnimatorController.animationClips[i];
                if (clip.name == ordername)
                {
                    animtime = clip.length / ReplayBattleStage_Radar.speedup; //연출빨라진부분 조정

                    endtime = animtime + delay;
                    break;
                }
            }
        }

        movevtime /= ReplayBattleStage_Radar.speedup;


        // The pending order is cleared and fully rewritten, so no field from the previous order
        // remains.
        m_ResOrder.Clear();

        m_ResOrder.type = Order;
        m_ResOrder.pos = pos;
        m_ResOrder.heading = heading;
        m_ResOrder.movevtime = movevtime;

        m_ResOrder.pos2 = pos2;
        m_ResOrder.heading2 = heading2;

        m_ResOrder.rot = rot;

        m_ResOrder.animtime = animtime;
        m_ResOrder.delay = delay;

        m_ResOrder.aniname = ordername;

        return endtime;        
    }


    public void SetSailPainting(CombatShipSailPainting sailPainting)
    {
        // Painting is skipped in radar mode, for null input, or when the ship has no
        // ShipDyeController.
        if(sailPainting == null || m_isReplayRadar == true) return;

        var dye = GetComponent<ShipDyeController>();
        if (dye == null) return;

        dye.SetShipPattern(ref sailPainting);
    }
}
