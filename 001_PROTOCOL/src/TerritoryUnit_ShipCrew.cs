/*
 * Drives a clickable ship crew member on the territory stage that switches between a working and a
 * resting state, each shown by its own pooled effect. Begin takes an instance from the recycle
 * pool and resets it to working. OnEnable picks up the three effects and applies the current
 * state, and Update copies restMode into the animator every frame. While resting, the collider is
 * on, so a click sends the crew reward request. DoWakeUp plays the wake-up animation and effect
 * through a coroutine, and DestroyUnit hands the effects back to the FX pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TerritoryUnit_ShipCrew : TerritoryUnit
{
    #region Public & Protected var(s)
    public long shipID;
    public int shipCrewID;
    /// <summary>
    /// Begin sets this to false. If it is still false after a wake-up, the coroutine drops the crew
    /// IDs and puts the unit back to rest.
    /// </summary>
    public bool hasRewarded;
    #endregion  // Public & Protected var(s)

    #region Private var(s)
    /// <summary>
    /// Starts false, so a fresh unit shows the working state. Only DoRest, DoWork and the wake-up
    /// coroutine change it.
    /// </summary>
    private bool restMode = false;
    private Animator animator;
    private BoxCollider boxCollider;
    private GameObject restEffect;
    private GameObject workEffect;
    private GameObject wakeupEffect;
    #endregion  // Private var(s)

    #region Properties
    public bool RestMode { get { return restMode; } }
    #endregion  // Properties


    #region Public & Protected Method(s)
    public TerritoryUnit_ShipCrew()
        : base()
    {
    }
    #endregion  // Public & Protected Method(s)

    #region Private Method(s)
    private void Awake()
    {
        animator = GetComponentInChildren<Animator>();
        boxCollider = GetComponent<BoxCollider>();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Effects are acquired only when the field is empty, so re-enabling a unit reuses the ones
        // it already holds. DestroyUnit nulls them, so the next enable gets new ones.
        if (restEffect == null)
        {
            restEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.SHIPCREW_TERRITORY_SLEEP, this.transform.gameObject);
        }

        if (workEffect == null)
        {
            workEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.SHIPCREW_TERRITORY_WORK, this.transform.gameObject);
        }

        if (wakeupEffect == null)
        {
            wakeupEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.SHIPCREW_TERRITORY_WAKEUP, this.transform.gameObject);
        }

        // All three effects start hidden, and the state call below then turns on the one that
        // matches restMode.
        if (restEffect != null)
        {
            restEffect.SetActive(false);
        }

        if (workEffect != null)
        {
            workEffect.SetActive(false);
        }

        if (wakeupEffect != null)
        {
            wakeupEffect.SetActive(false);
        }

        if (restMode)
        {
            DoRest();
        }
        else
        {
            DoWork();
        }
    }


    protected override void OnDisable()
    {
        base.OnDisable();
    }

    private void Start()
    {
    }

    private void Update()
    {
        // The animator's rest bool follows restMode every frame, so code that only flips restMode
        // still changes the animation.
        if (animator != null)
        {
            animator.SetBool("rest", restMode);
        }
    }

    public void OnClick()
    {
        if (!restMode)
        {
            //@설명: 일하고 있을 때는 아무것도 할 수 없습니다.
            return;
        }

        // The collider is switched off for 5 seconds so repeated clicks cannot send the reward
        // request again in that window. The DOTween delayed call turns it back on if the collider
        // still exists.
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }

        DOVirtual.DelayedCall(5f, () =>
        {
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }
        });

        //#0000503 선원 보상 획득 요청
        if(shipID > 0)
        {
            // The request is sent only when a ship ID is set. The wake-up coroutine sets it to 0
            // when it clears the crew.
            NrTSingleton<User>.Instance.SendGS_SHIP_CREW_REWARD_GET_REQ(shipID, shipCrewID);
        }
            

        // The tutorial step is cleared on every click made while resting, whether or not a request
        // was sent.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.SHIPCREW_MANAGE, string.Empty, string.Empty);
    }

    IEnumerator PlayWakeUpAsync()
    {
        // Runs only when the unit is resting. restMode goes false at once, so the next Update sets
        // the animator's rest bool to false.
        if (restMode)
        {
            restMode = false;

            // The effect swap, the wakeup trigger, the sound and the 1.5 second wait all happen
            // only when Awake found an animator.
            if (animator != null)
            {
                restEffect.SetActive(false);
                wakeupEffect.SetActive(true);

                animator.SetTrigger("wakeup");

                AudioManager.Instance.PlaySFX(GameCameraController.Instance.CamPosition, "Select_T_Trainsurprised", AudioManager.ePlayType.OVERLAP);                

                yield return YieldInstructionCache.WaitForSeconds(1.5f);

                wakeupEffect.SetActive(false);
                workEffect.SetActive(true);
            }

            // Without a reward flag the crew IDs are cleared, so a later click sends nothing, and
            // DoRest turns the rest effect and the collider back on.
            if (!hasRewarded)
            {
                //#0000503 선원 보상 획득 요청 // 일할 때로 돌아오면 선원 정보 삭제
                shipID = 0;
                shipCrewID = 0;

                DoRest();
            }
        }
    }

    /// <summary>
    /// Work state: rest effect off, work effect on, wake-up effect off and collider off, so a
    /// working crew member cannot be clicked.
    /// </summary>
    public void DoWork()
    {
        restMode = false;

        if (restEffect != null)
        {
            restEffect.SetActive(restMode);
        }

        if (workEffect != null)
        {
            workEffect.SetActive(!restMode);
        }

        if (wakeupEffect != null)
        {
            wakeupEffect.SetActive(false);
        }

        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }
    }

    /// <summary>
    /// Rest state is the only one that enables the collider, and that is what lets OnClick be
    /// reached.
    /// </summary>
    public void DoRest()
    {
        restMode = true;

        if (restEffect != null)
        {
            restEffect.SetActive(restMode);
        }

        if (workEffect != null)
        {
            workEffect.SetActive(!restMode);
        }

        if (wakeupEffect != null)
        {
            wakeupEffect.SetActive(false);
        }

        if (boxCollider != null)
        {
            boxCollider.enabled = true;
        }
    }

    /// <summary>
    /// Shows the effects for the current restMode and turns the collider off, leaving the state
    /// change to PlayWakeUpAsync. That coroutine does nothing if the unit is not resting.
    /// </summary>
    public void DoWakeUp()
    {
        if (restEffect != null)
        {
            restEffect.SetActive(restMode);
        }

        if (workEffect != null)
        {
            workEffect.SetActive(!restMode);
        }

        if (wakeupEffect != null)
        {
            wakeupEffect.SetActive(false);
        }

        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }

        StartCoroutine(PlayWakeUpAsync());
    }

    /// <summary>
    /// Reads the collider that Awake found on this object.
    /// </summary>
    public GameObject GetBox()
    {
        return boxCollider.gameObject;
    }
    #endregion  // Private Method(s)

    #region Events
    public override void Hide()
    {
    }

    public override void Show()
    {
    }

    protected override void BindComponents()
    {
    }

    /// <summary>
    /// Each effect goes back to the FX pool under the same kind it was acquired with. The field is
    /// then nulled so OnEnable acquires a new one next time.
    /// </summary>
    public override void DestroyUnit()
    {
        if (restEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.SHIPCREW_TERRITORY_SLEEP, restEffect);
            restEffect = null;
        }

        if (workEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.SHIPCREW_TERRITORY_WORK, workEffect);
            workEffect = null;
        }

        if (wakeupEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.SHIPCREW_TERRITORY_WAKEUP, wakeupEffect);
            wakeupEffect = null;
        }

        base.DestroyUnit();
    }

    /// <summary>
    /// Draws a 100 unit line from the C1 camera along its forward direction, as a gizmo shown in
    /// the editor.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (null == GameCameraController.Instance)
        {
            return;
        }

        Camera cam = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
        if (cam != null)
        {
            Vector3 dir = cam.transform.forward;
            dir.Normalize();

            float distance = 100f;
            Vector3 camForwardPos = cam.transform.position + dir * distance;

            Gizmos.DrawLine(cam.transform.position, camForwardPos);
        }


    }
    #endregion  // Events

    #region Static Method(s)
    /// <summary>
    /// Returns null outside the territory stage or when the pool gives no instance. Otherwise the
    /// pooled object is parented, reset to local origin with unit scale, and set to working with no
    /// reward.
    /// </summary>
    public static TerritoryUnit_ShipCrew Begin(Recycler.KIND_OBJ kindObj, Transform parent, float delay = 0f)
    {
        if (GameMain.Instance.mainStage != "TerritoryStage")
        {
            return null;
        }

        int objKind = (int)kindObj;
        int recycleKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.PROJECTILE, objKind);

        GameObject crewObject = RecycleManager.Instance.AcquireInstance(recycleKind);
        if (null != crewObject)
        {
            crewObject.SetActive(true);
            crewObject.transform.SetParent(parent);
            crewObject.transform.localPosition = Vector3.zero;
            crewObject.transform.localRotation = Quaternion.identity;
            crewObject.transform.localScale = Vector3.one;

            TerritoryUnit_ShipCrew cmp = crewObject.SetComponent<TerritoryUnit_ShipCrew>();

            cmp.BindComponents();

            // recycleKind keeps the key the instance was acquired with, for returning it to the
            // pool later.
            cmp.recycleKind = recycleKind;
            cmp.hasRewarded = false;
            cmp.restMode = false;
            return cmp;
        }
        return null;
    }
    #endregion  // Static Method(s)
}
