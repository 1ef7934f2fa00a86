/*
 * Handles cannonball impacts on walls and wall doors during battle playback. BattleWall and
 * BattleDoorCollision filter trigger hits by collider name and by whether the shot's target id
 * matches their m_Id. They play hit sounds and pass damaging shots either to the radar replay
 * stage or to the parent BattleWallDoor. After Init has run, BattleWallDoor turns a pending hit
 * (m_hitDamage) into a Hit or Die reaction, switches among three rampart models by its dialog's
 * durability slider, and refreshes that slider from the stage's defender wall. MakeOrder stores
 * animation orders and returns the matching clip length plus delay.
 */
using UnityEngine;
using DEFINE;
using Datas;
using Framework;
using Vector3 = UnityEngine.Vector3;

public class BattleWall : BattleObject
{
    public long m_Id = -1;
    /// <summary>
    /// Looked up once in Awake; OnTriggerEnter checks it for null before forwarding damage.
    /// </summary>
    private ReplayBattleStage_Radar battleStageRadarState;
    void Awake()
    {
        // The cast leaves the field null when FindeState returns null.
        Framework.CFSM.CoState battleStageState = GameMain.Instance.Stages.FindeState(System.Type.GetType("ReplayBattleStage_Radar"));
        battleStageRadarState = (ReplayBattleStage_Radar)battleStageState;
    }

    /// <summary>
    /// The base hit sound always plays; the extra sound and the FX need the wall to be on screen.
    /// </summary>
    public void Hit(Vector3 pos)
    {
        // play the wall hit sound
        AudioManager.Instance.PlaySFX(this.gameObject, "battle15", AudioManager.ePlayType.OVERLAP, 0f, 1f, true);
        
        if (ReplayMapMono.Instance.isInScreenPos(this.gameObject.transform.position) == true)
        {
            // Integer Random.Range excludes its upper bound, so this picks 13, 14 or 15, and D2
            // pads it to give "battle13" to "battle15".
            AudioManager.Instance.PlaySFX(this.gameObject, "battle" + Random.Range(13, 16).ToString("D2"), AudioManager.ePlayType.OVERLAP, 0f, 1f, true);

            if (m_isReplayRadar)
            {
                // The pooled FX is parented under the replay map and placed at the wall only if an
                // instance came back.
                GameObject destroyedFx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GFX_Buff_Skill_Destroyed_Slot_In , ReplayMapMono.Instance.fmParent.gameObject, true);
                
                if (destroyedFx != null)
                {
                    destroyedFx.transform.position = this.gameObject.transform.position;
                    destroyedFx.transform.localRotation = Quaternion.identity;
                }
            }
        }
    }
    void OnTriggerEnter(Collider coll)
    {
        // Only colliders whose name contains "FX_Field_ShipCannonball" get past here; every
        // "_Multi" name also contains it.
        if ((coll.name.Contains("FX_Field_ShipCannonball") != true) &&
            (coll.name.Contains("FX_Field_ShipCannonball_Multi") != true))
        {
            return;
        }

        BattleShot shot = coll.gameObject.GetComponent<BattleShot>();
        if (shot == null)
            return;

        // Shots aimed elsewhere pass through; only a shot whose tarShipId equals this wall's m_Id
        // counts.
        if (shot.tarShipId != m_Id)
            return;
        Hit(coll.transform.position);

        
        // Sound and FX play for every matching shot, but only shots flagged collinderBall forward
        // damage to the stage's HitWallDoor.
        if (shot.collinderBall == true && this.battleStageRadarState != null)
        {
            this.battleStageRadarState.HitWallDoor();
        }
    }
}

/// <summary>
/// Sits on a child collider of a BattleWallDoor and relays matching cannonball hits to that parent.
/// </summary>
public class BattleDoorCollision : MonoBehaviour
{
    public long m_Id = -1;
    void OnTriggerEnter(Collider coll)
    {
        if ((coll.name.Contains("FX_Field_ShipCannonball") != true) &&
            (coll.name.Contains("FX_Field_ShipCannonball_Multi") != true))
        {
            return;
        }

        BattleShot shot = coll.gameObject.GetComponent<BattleShot>();
        if (shot == null)
            return;

        if (shot.tarShipId != m_Id)
            return;

        // Needs a parent transform; if the parent has no BattleWallDoor, the hit is ignored and no
        // sound plays.
        BattleWallDoor BattleWallDoor = gameObject.transform.parent.gameObject.GetComponent<BattleWallDoor>();
        if (BattleWallDoor != null)
        {
            // play the wall hit sound
            AudioManager.Instance.PlaySFX(this.gameObject, "battle15", AudioManager.ePlayType.OVERLAP, 0f, 1f, true);

            if (shot.collinderBall == true)
                BattleWallDoor.HitWallDoor();
        }
    }
}


public class BattleWallDoor : BattleObject
{
    /// <summary>
    /// Durability dialog; its slider value picks the rampart model and is refreshed after each
    /// applied hit.
    /// </summary>
    public N3DFReplayRampartDlg _N3DFReplayRampartDlg;
    /// <summary>
    /// HitWallDoor consumes this flag, so one flagged damage event gives one reaction however many
    /// shots arrive.
    /// </summary>
    public bool m_hitDamage;
    private GameObject rampart_01;
    private GameObject rampart_02;
    private GameObject rampart_03;
    public long m_Id = -1;
    private ReplayBattleStage_Radar battleStageState;

    /// <summary>
    /// Must run before hits arrive: it caches the animator, the three rampart models and the radar
    /// stage, and sets which projectile names count as collisions in this mode.
    /// </summary>
    public override void Init(bool isReplayRadar, CEachCombatObject combatObject, long lUnitID, int iUnitKind, bool attacker)
    {
        m_animator = GetComponentInChildren<Animator>();
        rampart_01 = NkUtil.GetChild(gameObject, "R_Rampart_01");
        rampart_02 = NkUtil.GetChild(gameObject, "R_Rampart_02");
        rampart_03 = NkUtil.GetChild(gameObject, "R_Rampart_03");

        FX_DM = transform.FindChildRecursive("DM_FX");

        Framework.CFSM.CoState battleStageState = GameMain.Instance.Stages.FindeState(System.Type.GetType("ReplayBattleStage_Radar"));
        this.battleStageState = (ReplayBattleStage_Radar)battleStageState;

        m_isReplayRadar = isReplayRadar;
        m_combatObject = combatObject;
        m_eObjectType = CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_WALL;
        m_lUID = lUnitID;
        m_isAttacker = attacker;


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
    /// Sets both pending and current orders to DIE, hides the dialog, and leaves only the third
    /// rampart model showing, the same one picked at zero durability.
    /// </summary>
    public void WallDead()
    {
        m_ResOrder.type = OrderType.DIE;
        m_CurOrder.type = OrderType.DIE;

        if(_N3DFReplayRampartDlg != null)
            _N3DFReplayRampartDlg.gameObject.SetActive(false);
        if (rampart_01)
            rampart_01.SetActive(false);

        if (rampart_02)
            rampart_02.SetActive(false);

        if (rampart_03)
            rampart_03.SetActive(true);

    }

    /// <summary>
    /// Returns 0 for ignored orders: when dead, when dying unless the order is DEAD, or when the
    /// same order is already pending. Otherwise it stores the order and returns clip length plus
    /// delay; for example, a 1.2 s "Hit" clip with delay 0.5 gives 1.7. If no clip matches, it
    /// returns 0.
    /// </summary>
    public override float MakeOrder(float delay, OrderType Order, Vector3 pos, float heading, float movevtime, Quaternion rot, Vector3 pos2, float heading2, bool destory = false)
    {
        // The destroy flag is only ever switched on here; a later false leaves it set.
        if (destory)
            m_deadDestory = destory;

        if (IsDead()) return 0f;
        if (IsDie() && Order != OrderType.DEAD) return 0f;
        if (m_ResOrder.type == Order) return 0f;

        // STOP becomes IDLE only while no order is pending (type still at its default); otherwise
        // it is dropped.
        if (Order == OrderType.STOP)
        {
            if (m_ResOrder.type != default(OrderType)) return 0f;
            Order = OrderType.IDLE;
        }

        string aniString = string.Empty;
        switch (Order)
        {
            case OrderType.IDLE: aniString = "Idle"; break;
            // HIT applies pending damage at once, before the animation order is stored.
            case OrderType.HIT: aniString = "Hit"; HitWallDoor(); break;
            case OrderType.DIE: aniString = "Die"; break;
            case OrderType.DEAD: aniString = "Dead"; this.gameObject.SetActive(false); _N3DFReplayRampartDlg.gameObject.SetActive(false); break;
            case OrderType.VICTORY: aniString = "Victory"; break;
            default: aniString = string.Empty; break;
        }
        float time = 0f;
        float anitime = 0f;
        if (m_animator != null)
        {
            // Clips are matched by exact name, and the first match wins.
            for (int i = 0; i < m_animator.runtimeAnimatorController.animationClips.Length; ++i)
            {
                AnimationClip clip = m_animator.runtimeAnimatorController.animationClips[i];
                if (clip.name == aniString)
                {
                    anitime = clip.length;
                    time = clip.length + delay;
                    break;
                }
            }
        }

        m_ResOrder.Clear();
        m_ResOrder.type = Order;
        m_ResOrder.pos = pos;
        m_ResOrder.animtime = anitime;
        m_ResOrder.delay = delay;
        m_ResOrder.aniname = aniString;

        return time;
    }

    /// <summary>
    /// Maps the slider value to a model index: 0.5 or more gives 0, above 0 gives 1, and 0 or less
    /// gives 2. For example, 0.3 selects rampart_02.
    /// </summary>
    public void SetMeshModelByDurability()
    {
        if (_N3DFReplayRampartDlg == null) return;

        int value = -1;
        if (_N3DFReplayRampartDlg.GetSliderValue() >= 0.5f)
            value = 0;
        else if (_N3DFReplayRampartDlg.GetSliderValue() > 0f)
            value = 1;
        else
            value = 2;

        setMeshModel(value);


    }

    /// <summary>
    /// Hides all three models first, so afterwards exactly one is visible, or none for an index
    /// outside 0 to 2.
    /// </summary>
    public void setMeshModel(int idx)
    {
        if (rampart_01)
            rampart_01.SetActive(false);

        if (rampart_02)
            rampart_02.SetActive(false);

        if (rampart_03)
            rampart_03.SetActive(false);

        switch (idx)
        {
            case 0:
                if (rampart_01)
                    rampart_01.SetActive(true);
                break;

            case 1:
                if (rampart_02)
                    rampart_02.SetActive(true);
                break;

            case 2:
                if (rampart_03)
                    rampart_03.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Handles one pending damage event and does nothing if the door is dead or m_hitDamage is not
    /// set. The model is picked from the slider as it stands before the refresh at the end; then
    /// Die or Hit is chosen by the damage ratio, and the damage record is cleared.
    /// </summary>
    public void HitWallDoor()
    {
        if (IsDead())
            return;
        if (m_hitDamage == false)
            return;

        // Cleared first, so later calls do nothing until new damage is flagged.
        m_hitDamage = false;

        SetMeshModelByDurability();

        // A durability ratio of zero or below kills the door; any positive ratio plays the hit
        // reaction.
        if (m_Damage.m_ratioDurability <= 0)
            Die();
        else
            Hit();

        m_Damage.Clear();

        if (m_isReplayRadar == true)
        {
            GameObject destroyedFx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GFX_Buff_Skill_Destroyed_Slot_In, ReplayMapMono.Instance.fmParent.gameObject, true);

            if (destroyedFx != null)
            {
                destroyedFx.transform.position = this.gameObject.transform.position;
                destroyedFx.transform.localRotation = Quaternion.identity;
            }
        }
        if (_N3DFReplayRampartDlg != null){
            // Reads the defender wall's durability through the stage found in Init.
            _N3DFReplayRampartDlg.setSliderValue(battleStageState.unionDefender.m_Wall.GetCurDurability());
        }
    }
}
