/*
 * Plays a carrier unit in a battle replay and keeps its rampart objects and rampart dialog in step
 * with it. Init finds the animator, the three rampart children and the radar replay stage; that
 * stage's defender carrier later supplies the durability shown on the dialog slider. MakeOrder
 * screens and records pending orders like BattleAircraft does, but with the carrier's own clip
 * names and without speedup scaling. A HIT order also runs HitCarrier, which applies a stored
 * damage result only when m_hitDamage has been set. WallDead forces the dying state directly and
 * swaps the two intact ramparts for the third.
 */
using UnityEngine;

public class BattleCarrier : BattleObject
{
    public N3DFReplayRampartDlg _N3DFReplayRampartDlg;
    public GameObject m_FX_R_ReplayDie;
    public long m_Id = -1;              // 부대 UID
    /// <summary>
    /// HitCarrier acts only while this is true and resets it to false, so each time it is set, one
    /// hit is applied.
    /// </summary>
    public bool m_hitDamage = false;    // 예약시 데미지 판별

    private GameObject rampart_01;
    private GameObject rampart_02;
    private GameObject rampart_03;
    private ReplayBattleStage_Radar battleStageState;

    public override void Init(bool isReplayRadar, CEachCombatObject combatObject, long lUnitID, int iUnitKind, bool attacker)
    {
        m_animator = base.GetComponentInChildren<Animator>();

        rampart_01 = NkUtil.GetChild(gameObject, "R_Rampart_01");
        rampart_02 = NkUtil.GetChild(gameObject, "R_Rampart_02");
		rampart_03 = NkUtil.GetChild(gameObject, "R_Rampart_03");

		FX_DM = base.transform.FindChildRecursive("DM_FX");

        // The stage state is looked up once and cast directly. HitCarrier reads the defender
        // carrier's durability from it whenever a rampart dialog is attached.
        var fsm = GameMain.Instance.Stages.FindeState(typeof(ReplayBattleStage_Radar));
        battleStageState = (ReplayBattleStage_Radar)fsm;

        m_isReplayRadar = isReplayRadar;
        m_combatObject = combatObject;
        m_eObjectType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_CARRIER;
        m_lUID = lUnitID;
        m_isAttacker = attacker;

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

    /// <summary>
    /// Sets both the pending and the current order to DIE directly, bypassing MakeOrder's checks
    /// and animation lookup. It then hides the rampart dialog and replaces the first two rampart
    /// objects with the third.
    /// </summary>
    public void WallDead()
    {
		m_ResOrder.type = OrderType.DIE;
		m_CurOrder.type = OrderType.DIE;

		if (_N3DFReplayRampartDlg != null)
            _N3DFReplayRampartDlg.gameObject.SetActive(false);

        if (rampart_01)
		    rampart_01.SetActive(false);
		if (rampart_02)
		    rampart_02.SetActive(false);
		if (rampart_03)
		    rampart_03.SetActive(true);
    }
    
    public override float MakeOrder(float delay, OrderType Order, Vector3 pos, float heading, float movevtime, Quaternion rot, Vector3 pos2, float heading2, bool destory = false)
    {
        if (destory == true)
            m_deadDestory = destory;

        // These checks match BattleAircraft.MakeOrder: nothing is accepted once dead, only DEAD is
        // accepted while dying, and a repeat of the pending type is ignored.
        if (IsDead())
            return 0.0f;
        
        if (IsDie() == true && Order != OrderType.DEAD)
            return 0.0f;

        if (m_ResOrder.type == Order)
            return 0.0f;

        if (Order == OrderType.STOP)
        {
            if (m_ResOrder.type != OrderType.NONE)
                return 0.0f;

            Order = OrderType.IDLE;
        }

        string ani_name = string.Empty;
        switch (Order)
        {
        case OrderType.IDLE:    
            ani_name = "Idle";  
            break;
        // HIT resolves the stored damage right away through HitCarrier, before the pending order
        // is written below.
        case OrderType.HIT: 
            ani_name = "Hit";
            HitCarrier();
            break;
        case OrderType.DIE:     
			ani_name = "Die";   
			m_FX_R_ReplayDie.SetActive(true);
            break;
        // DEAD deactivates the whole carrier and its dialog immediately, and the order is still
        // recorded afterwards.
        case OrderType.DEAD:    
            ani_name = "Dead";
            gameObject.SetActive(false);
            if (_N3DFReplayRampartDlg != null)
                _N3DFReplayRampartDlg.gameObject.SetActive(false);
            break;
        case OrderType.VICTORY: 
            ani_name = "Victory";  
            break;
        default: 
            ani_name = string.Empty;  
            break;
        }

        float result = 0.0f;
        float ani_time = 0.0f;
        // Unlike the aircraft, delay and clip length are used unscaled. If no clip has the chosen
        // name, both the animation time and the result stay 0.
        if (m_animator != null)
        {
            for (int i = 0; i < m_animator.runtimeAnimatorController.animationClips.Length; ++i)
            {
                AnimationClip anim_clip = m_animator.runtimeAnimatorController.animationClips[i];
                if (anim_clip.name == ani_name)
                {
                    ani_time = anim_clip.length;
                    result = ani_time + delay;
                    break;
                }
            }
        }

        // Only type, position and timing are stored here; heading, move time and rotation are
        // whatever the clear leaves them.
        m_ResOrder.Clear();
        m_ResOrder.type = Order;
        m_ResOrder.pos = pos;
        m_ResOrder.animtime = ani_time;
        m_ResOrder.delay = delay;
        m_ResOrder.aniname = ani_name;

        return result;
    }

    public void HitCarrier()
    {
        // Returns early when the carrier is dead or no damage is waiting. Resetting the flag
        // before use keeps repeated HIT orders from reapplying the same damage.
        if (IsDead())
            return;

        if (m_hitDamage == false)
            return;

        m_hitDamage = false;

        // A durability ratio at or below zero turns the hit into Die, otherwise a plain Hit.
        // Either way, the stored damage is cleared afterwards.
        if (m_Damage.m_ratioDurability <= 0.0f)
        {
            Die(0.0f);
        }
        else
        {
            Hit(0.0f);
        }

        m_Damage.Clear();

        if (m_isReplayRadar)
        {
            // Radar replays also place a pooled command-unit death effect at the carrier's
            // position with no rotation.
            GameObject FX_R_Replay_CmdUnitDie = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_R_Replay_CmdUnitDie,
                ReplayMapMono.Instance.fmParent.gameObject,
                true, 5, -1);

            if (null != FX_R_Replay_CmdUnitDie)
            {
                FX_R_Replay_CmdUnitDie.transform.position = this.gameObject.transform.position;
                FX_R_Replay_CmdUnitDie.transform.localRotation = Quaternion.identity;
            }
        }

        if (_N3DFReplayRampartDlg != null)
        {
            // The slider shows the current durability of the stage's defender carrier, read
            // through battleStageState, not a value stored on this object.
            _N3DFReplayRampartDlg.setSliderValue(battleStageState.unionDefender.m_Carrier.GetCurDurability());
        }
    }
}
