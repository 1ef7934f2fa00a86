/*
 * Manages up to five event reward boxes on the territory map, one per reward slot, kept in a
 * static array that every static method reads and writes. Begin takes a pooled object, gives it a
 * destination and speed from ConstInfo, and registers it in its slot. Update then steps the box
 * through Ready, Start/Move, Down and None, playing the Appear and Drop clips and raising a
 * head-up icon when it lands. A click in None switches to Get, plays the Tab clip and sends the
 * reward request; Die later shows the reward, waits three seconds and calls DestroyDropBox, which
 * resets the unit and frees the slot. DropBoxAirPlaneCreate starts the whole flow, by coroutine in
 * the field stage or through one of two pooled airplanes elsewhere, and the static flags
 * IsDropBoxCreating and IsSecondAirPlaneEnable keep those paths from overlapping.
 */
using System;
using System;
using System.Collections;
using Framework;
using System.Diagnostics;
using DG.Tweening;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Stopwatch = System.Diagnostics.Stopwatch;

#region Ani State
/// <summary>
/// Animator state behaviour that sets the Exited parameter when the state it is attached to is
/// left; UpdateDropBoxAniEnd_co polls that parameter to learn that the tap clip has finished.
/// </summary>
public class TerritoryUnit_DropBoxAniState : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Exited", true);
    }
}
#endregion

public class TerritoryUnit_DropBox : TerritoryUnit
{
    #region enum
    /// <summary>
    /// Lifecycle stepped by Update: Ready plays the appear clip, Start and Move travel to
    /// dropBoxDesPos, Down adds the head-up icon, None waits for a click, and Get hides the head-up
    /// dialog until the box is destroyed.
    /// </summary>
    public enum DropBoxState
    {
        None,
        Ready,
        Start,
        Move,
        Down,
        Get,
    }
    #endregion
    #region var
    public GameObject meshRendererRoot;
    MeshRenderer[] meshRendererList;
    Animator animator;
    [HideInInspector]
    public RuntimeAnimatorController originAnimatorController;
    #endregion
    #region property
    /// <summary>
    /// Index into unitList, or -1 while the box is pooled and not placed; DieAsync and
    /// GetAnyDropBox both test for a non-negative value.
    /// </summary>
    public int rewardSlotIndex = -1;
    /// <summary>
    /// One entry per reward slot, 0 to 4. A non-null entry makes Begin refuse that slot, and the
    /// entry is cleared only through DestroyDropBox.
    /// </summary>
    static TerritoryUnit_DropBox[] unitList = new TerritoryUnit_DropBox[5];
    /// <summary>
    /// Two reusable airplanes, filled by AirPlaneCreate and released by DestroyAllDropBox.
    /// </summary>
    static TerritoryUnit_DropBoxAirPlane[] airPlane = new TerritoryUnit_DropBoxAirPlane[2];
    /// <summary>
    /// Set to false when the first airplane starts, so the second is not launched until DieAsync or
    /// DestroyAllDropBox sets it back to true.
    /// </summary>
    public static bool IsSecondAirPlaneEnable = true;
    /// <summary>
    /// True while UpdateDropBox_co runs, so DropBoxAirPlaneCreate does not start a second copy of
    /// it.
    /// </summary>
    public static bool IsDropBoxCreating = false;
    public DropBoxState state = DropBoxState.Ready;
    /// <summary>
    /// Units per second used by MoveTowards; with 0 the box never moves and stays in Start.
    /// </summary>
    public float dropBoxSpeed;
    /// <summary>
    /// Local-space target, built in Begin from the ConstInfo coordinates for the box's slot.
    /// </summary>
    public Vector3 dropBoxDesPos;
    DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions> blinkTweener = null;
    public float blinkValue = 1f;

    public bool enableFire;
    float fireNextTime;        // 생성후 첫 발견시 3~5초
    #endregion
    #region default
    /// <summary>
    /// Keeps the prefab's controller so OnDisable can restore it, and disables the component so
    /// Update does not run until Begin turns it back on through Reset.
    /// </summary>
    void Awake()
    {
        animator = GetComponentInChildren<Animator>();

        if (animator != null)
        {
            animator.StopPlayback();
            originAnimatorController = animator.runtimeAnimatorController;
        }

        BindComponents();
        fireNextTime = Time.time + UnityEngine.Random.Range(3.0f, 5.0f);

        enabled = false;

        // The model child is looked up by the object's own name. If none is found,
        // meshRendererRoot keeps its inspector value; if that is also empty, the renderer list
        // stays null.
        var moddel = transform.FindChildRecursive(gameObject.name);
        if (moddel)
        {
            meshRendererRoot = moddel.gameObject;
        }

        if (meshRendererRoot != null)
        {
            meshRendererList = meshRendererRoot.GetComponentsInChildren<MeshRenderer>();
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void GameMain_onChangeScene( Framework.CFSM.CoState state )
    {
        base.GameMain_onChangeScene( state );

        if ( state.GetType() == typeof( TerritoryStage ) )
        {
        }
    }

    /// <summary>
    /// Puts back the controller captured in Awake, or the one refreshed in DieAsync, so a reused
    /// box starts from that controller.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();

        if (animator != null)
        {
            animator.runtimeAnimatorController = originAnimatorController;
        }
    }
    #endregion
    #region sub func
    void MoveDropBox()
    {
        switch (state)
        {
            case DropBoxState.Start:
            case DropBoxState.Move:
                // The step is scaled by frame time: speed 2 over a 0.016 s frame moves 0.032
                // units. MoveTowards returns the target exactly once it is within one step, so the
                // equality test below becomes true on the final step.
                float speed = dropBoxSpeed * Time.deltaTime;
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, dropBoxDesPos, speed);
                if (transform.localPosition == dropBoxDesPos)
                {
                    if (animator != null)
                    {
                        animator.enabled = true;
                        animator.Play("FX_TerritoryDropBox_Drop", -1, 0f);
                    }
                    // Leaving Start/Move stops further movement; Update handles Down on the next
                    // frame.
                    state = DropBoxState.Down;
                }
                break;
        }
    }

    void Update()
    {
        // Outside TerritoryStage the model is hidden on every frame, but the state machine below
        // keeps running.
        if (GameMain.Instance.GetCurCoState() != null &&
            GameMain.Instance.GetCurCoState().GetType() != typeof(TerritoryStage))
        {
            VisibleModel(false);
        }

        switch (state)
        {
            // Ready lasts one frame: the appear clip starts from time 0 and movement begins on the
            // next frame.
            case DropBoxState.Ready:
                if (animator != null)
                {
                    animator.enabled = true;
                    animator.Play("FX_TerritoryDropBox_Appear", -1, 0f);
                }
                state = DropBoxState.Start;
                break;
            case DropBoxState.Start:
            case DropBoxState.Move:
                MoveDropBox();
                break;
            // Down also lasts one frame, so the head-up icon is created once and the slot is
            // recorded once before switching to None, the only clickable state.
            case DropBoxState.Down:
                CreateHeaupIcon(10103);
				Workinfo.SetDropBox_SlotIndex(rewardSlotIndex);
                state = DropBoxState.None;
                break;
            // Get lasts until the box is destroyed, so the head-up dialog is hidden again on every
            // frame after the click.
            case DropBoxState.Get:
                HideHeadupDlg();
                break;
        }
    }
    public void ResetAnimation()
    {
        if (animator != null)
            animator.Rebind();
    }

    public void EnableCollider( bool value )
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if ( box != null )
            box.enabled = value;
    }

    /// <summary>
    /// A click is accepted only after the box has landed and reached None, and only while both the
    /// component and its object are active.
    /// </summary>
    public bool IsCanClick()
    {
        if ( isActiveAndEnabled == false )
            return false;

        if ( enabled == false )
            return false;

        if (state != DropBoxState.None)
            return false;

        return true;
    }
    /// <summary>
    /// Setting Get first makes IsCanClick false, so further clicks before the reply send no second
    /// reward request.
    /// </summary>
    public void OnClick()
    {
        if ( IsCanClick() == false )
            return;

        state = DropBoxState.Get;
        StartCoroutine(UpdateDropBoxAniEnd_co());

        NrTSingleton<User>.Instance.SendGS_EMPIRE_EVENT_REWARD_REQ(rewardSlotIndex);
    }

    /// <summary>
    /// Plays the tap clip and waits until the animator's Exited parameter, set by
    /// TerritoryUnit_DropBoxAniState, becomes true. The box is then moved to -1000 on every axis
    /// instead of being deactivated, and it stays in its slot until DestroyDropBox runs.
    /// </summary>
    public IEnumerator UpdateDropBoxAniEnd_co()
    {
        if (animator != null)
        {
            animator.enabled = true;
            animator.Play("FX_TerritoryDropBox_Tab", -1, 0f);
        }

        while (!animator.GetBool("Exited"))
        {
            yield return null;
        }

        gameObject.transform.position = new Vector3(-1000.0f,-1000.0f,-1000.0f);
}

    /// <summary>
    /// Moves the territory camera to this box over the given duration; callBack is passed on to the
    /// camera controller.
    /// </summary>
    public void Focus(float duration, Action callBack = null)
    {
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, transform.position,
            duration, transform, callBack);
    }

    protected override void BindComponents()
    {
    }

    public override void Show()
    {
    }

    public override void Hide()
    {
    }
    /// <summary>
    /// Called through DieDropBox with the reward result for this box's slot. The work runs as a
    /// coroutine on this box, so it stops if the object is deactivated before it finishes.
    /// </summary>
    public void Die(int rewardItemKind, int rewardItemCount)
    {
        StartCoroutine(DieAsync(rewardItemKind, rewardItemCount));
    }

    IEnumerator DieAsync(int rewardItemKind,int rewardItemCount)
    {
        if (blinkTweener != null)
        {
            blinkTweener.Kill();
            blinkTweener = null;
        }

        // The brightness is set on sharedMaterial, so the reset reaches every renderer that uses
        // the same material, not only this box.
        foreach (MeshRenderer meshRenderer in meshRendererList)
        {
            meshRenderer.sharedMaterial.SetFloat("_MatCapBright", 1.0f);
        }

        // The reward dialog appears only in TerritoryStage and is attached to whichever box is
        // currently registered in this box's slot.
        if (GameMain.Instance.GetCurCoState() != null &&
            GameMain.Instance.GetCurCoState().GetType() == typeof(TerritoryStage))
        {
            TerritoryUnit_DropBox dropBox = GetDropBox(rewardSlotIndex);
            if (dropBox != null)
            {
                N3DRewardItemDlg.Begin(dropBox.gameObject, rewardItemKind, rewardItemCount);
            }
        }

        // After three seconds the box is destroyed only if it still holds a slot; a box already
        // reset by DestroyUnit has -1 and is left alone.
        yield return YieldInstructionCache.WaitForSeconds(3f);

        if (rewardSlotIndex >= 0)
        {
            if (animator != null)
            {
                animator.Rebind();
                originAnimatorController = animator.runtimeAnimatorController;
            }
            DestroyDropBox(rewardSlotIndex);

            // A finished box frees the second airplane for the next DropBoxAirPlaneCreate call.
            IsSecondAirPlaneEnable = true;
        }
    }

    /// <summary>
    /// Returns the box to its pooled starting values before the base class handles the object:
    /// animator pose zeroed, model shown, slot -1, component disabled, state Ready, animator
    /// rebound. Begin relies on these values when it reuses the object.
    /// </summary>
    public override void DestroyUnit()
    {
        if (animator != null)
        {
            animator.transform.localPosition = Vector3.zero;
            animator.transform.localRotation = Quaternion.identity;
        }

        if (blinkTweener != null)
        {
            blinkTweener.Kill();
            blinkTweener = null;
        }

        foreach (MeshRenderer meshRenderer in meshRendererList)
        {
            meshRenderer.sharedMaterial.SetFloat("_MatCapBright", 1.0f);
        }

        VisibleModel(true);

        rewardSlotIndex = -1;
        enabled = false;
        state = DropBoxState.Ready;
        ResetAnimation();
        IsDropBoxCreating = false;
        base.DestroyUnit();
    }
    #endregion

    #region static
    /// <summary>
    /// Places a box for one slot and returns it. Returns null when the territory controller is
    /// missing, the slot is outside 0 to 4 or already filled, shipKind is not positive, or the pool
    /// gives no object.
    /// </summary>
    public static TerritoryUnit_DropBox Begin(int rewardSlotIndex,int shipKind, TerritoryUnit_DropBoxAirPlane _airPlane = null)
    {
        if (TerritoryController.Instance == null)
            return null;

        if (rewardSlotIndex < 0)
            return null;

        if (rewardSlotIndex >= unitList.Length)
            return null;

        if (shipKind <= 0)
            return null;

        if (unitList[rewardSlotIndex] != null)
            return null;

        GameObject boxObject =
            FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.MM_DropBox, TerritoryController.Instance.territoryUnitRoot.gameObject,
                false);
        if (boxObject != null)
        {
            PublicMethod.ReyclerShipScriptDefaultSetting(boxObject);
            PublicMethod.VisibleHeadUpIcon( boxObject, false );

            boxObject.SetActive( true );
            boxObject.transform.SetParent(TerritoryController.Instance.territoryUnitRoot);
            boxObject.transform.localScale = Vector3.one;

            float speed = 0.0f;
            float desX = 0.0f;
            float desY = 0.0f;
            float desZ = 0.0f;
            // ConstInfo coordinates are scaled by 0.0001, so a stored 25000 becomes 2.5 units.
            // Slots outside 0 to 4 were rejected above, so one case always applies.
            switch (rewardSlotIndex)
            {
                case 0:
                    desX = Datas.ConstInfo.DropboxCoordinatePoint01.First * 0.0001f;
                    desY = Datas.ConstInfo.DropboxCoordinatePoint01.Second * 0.0001f;
                    desZ = Datas.ConstInfo.DropboxCoordinatePoint01.Third * 0.0001f;
                    speed = Datas.ConstInfo.DropboxDropspeedPoint01;
                    break;
                case 1:
                    desX = Datas.ConstInfo.DropboxCoordinatePoint02.First * 0.0001f;
                    desY = Datas.ConstInfo.DropboxCoordinatePoint02.Second * 0.0001f;
                    desZ = Datas.ConstInfo.DropboxCoordinatePoint02.Third * 0.0001f;
                    speed = Datas.ConstInfo.DropboxDropspeedPoint02;
                    break;
                case 2:
                    desX = Datas.ConstInfo.DropboxCoordinatePoint03.First * 0.0001f;
                    desY = Datas.ConstInfo.DropboxCoordinatePoint03.Second * 0.0001f;
                    desZ = Datas.ConstInfo.DropboxCoordinatePoint03.Third * 0.0001f;
                    speed = Datas.ConstInfo.DropboxDropspeedPoint03;
                    break;
                case 3:
                    desX = Datas.ConstInfo.DropboxCoordinatePoint04.First * 0.0001f;
                    desY = Datas.ConstInfo.DropboxCoordinatePoint04.Second * 0.0001f;
                    desZ = Datas.ConstInfo.DropboxCoordinatePoint04.Third * 0.0001f;
                    speed = Datas.ConstInfo.DropboxDropspeedPoint04;
                    break;
                case 4:
                    desX = Datas.ConstInfo.DropboxCoordinatePoint05.First * 0.0001f;
                    desY = Datas.ConstInfo.DropboxCoordinatePoint05.Second * 0.0001f;
                    desZ = Datas.ConstInfo.DropboxCoordinatePoint05.Third * 0.0001f;
                    speed = Datas.ConstInfo.DropboxDropspeedPoint05;
                    break;
            }

            // With an airplane the box starts at the airplane's local position; otherwise it keeps
            // the position the pooled object came with.
            if (_airPlane != null)
            {
                boxObject.transform.localPosition = _airPlane.transform.localPosition;
            }

            TerritoryUnit_DropBox script = boxObject.SetComponent<TerritoryUnit_DropBox>();
            script.dropBoxSpeed = speed;
            script.dropBoxDesPos = new Vector3(desX, desY, desZ);

            // Turns the box to face its target, using the direction from its world position to
            // dropBoxDesPos.
            Vector3 vCurPos = boxObject.transform.position;
            Vector3 vDstPos = script.dropBoxDesPos;
            Vector3 vDir = vDstPos - vCurPos;
            vDir.Normalize();


            Quaternion q = Quaternion.LookRotation(vDir);

            boxObject.transform.rotation = q;

            // Reset turns the component back on after Awake or DestroyUnit disabled it, which lets
            // Update run the Ready step.
            script.enabled = true;
            script.Reset();
            script.rewardSlotIndex = rewardSlotIndex;
            script.recycleKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Lazy, (int)Recycler.KIND_OBJ.MM_DropBox);
            script.VisibleModel(true);
            script.animator.enabled = true;
            script.EnableCollider(true);

            // The slot is registered only after setup succeeds, so an empty pool leaves the slot
            // free for a later call.
            unitList[rewardSlotIndex] = script;

            return script;
        }

        return null;
    }

    void Reset()
    {
        enabled = true;
    }

    /// <summary>
    /// Ignores out-of-range and empty slots; the entry is cleared after DestroyUnit so the slot can
    /// be filled again by Begin.
    /// </summary>
    public static void DestroyDropBox(int rewardSlotIndex)
    {
        if (rewardSlotIndex < 0)
            return;

        if (rewardSlotIndex >= unitList.Length)
            return;

        TerritoryUnit_DropBox dropBox = unitList[rewardSlotIndex];
        if (dropBox != null)
        {
            dropBox.DestroyUnit();
            unitList[rewardSlotIndex] = null;
        }
    }

    /// <summary>
    /// Forwards the reward result to the box in the given slot; out-of-range and empty slots are
    /// ignored.
    /// </summary>
    public static void DieDropBox(int rewardSlotIndex, int rewardItemKind, int rewardItemCount)
    {
        if (rewardSlotIndex < 0)
            return;

        if (rewardSlotIndex >= unitList.Length)
            return;

        TerritoryUnit_DropBox dropBox = unitList[rewardSlotIndex];
        if (dropBox != null)
        {
            dropBox.Die(rewardItemKind, rewardItemCount);
        }
    }

    /// <summary>
    /// Does nothing unless some slot has a positive kind in the user's dropBoxEvent_Kind and no box
    /// yet.
    /// </summary>
    public static void DropBoxAirPlaneCreate()
    {
        bool isAnyDropBoxCreatable = false;
        for (int i = 0; i < NrTSingleton<User>.Instance.dropBoxEvent_Kind.Length; i++)
        {
            // 드랍박쓰 종류가 있고, Territory DropBox Unit 이 없을때
            if (NrTSingleton<User>.Instance.dropBoxEvent_Kind[i] > 0 &&
                unitList[i] == null)
            {
                isAnyDropBoxCreatable = true;
                break;
            }
        }

        if (!isAnyDropBoxCreatable)
            return;

        // In FieldStage boxes are placed directly by the coroutine without airplanes; in every
        // other stage airplanes are used.
        if (GameMain.Instance.GetCurCoState().GetType() == typeof(FieldStage))
        {
            if (!IsDropBoxCreating)
            {
                GameMain.Instance.StartCoroutine(UpdateDropBox_co());
            }
        }
        else
        {
            if (airPlane[0] == null)
            {
                AirPlaneCreate();
            }

            // The first idle airplane is preferred, and launching it blocks the second until a box
            // dies, so one call starts at most one airplane.
            if (airPlane[0] != null && airPlane[0].IsMoveAirPlane == false)
            {
                airPlane[0].MoveStart();
                IsSecondAirPlaneEnable = false;
            }
            else if (airPlane[1] != null && airPlane[1].IsMoveAirPlane == false && IsSecondAirPlaneEnable)
            {
                airPlane[1].MoveStart();
            }
        }
    }

    /// <summary>
    /// Fills only empty airplane entries under the territory root, and only when both the root and
    /// its T_Territory child are found.
    /// </summary>
    public static void AirPlaneCreate()
    {
        // 프팹 생성
        GameObject root = GameObject.Find("@TerritoryRoot");

        if (root != null)
        {
            Transform t = root.transform.Find("T_Territory");
            if (t != null)
            {
                for (int i = 0; i < airPlane.Length; i++)
                {
                    if (airPlane[i] != null)
                        continue;

                    // Each airplane starts inactive and stays that way until MoveStart is called
                    // in DropBoxAirPlaneCreate.
                    GameObject plane = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.MM_DropBoxAirplane, t.gameObject, false);
                    airPlane[i] = plane.SetComponent<TerritoryUnit_DropBoxAirPlane>();
                    airPlane[i].recycleKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Lazy, (int)Recycler.KIND_OBJ.MM_DropBoxAirplane);
                    airPlane[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Walks every slot, placing boxes for positive kinds and clearing the rest, with a
    /// DropboxDropTimeInterval pause before each slot after the first placed box. Example with
    /// kinds [0, 5, 0, 7, 0]: slot 0 is cleared with no pause, slot 1 is placed with no pause, then
    /// slots 2, 3 and 4 each wait one interval first.
    /// </summary>
    public static IEnumerator UpdateDropBox_co(TerritoryUnit_DropBoxAirPlane _airPlane = null)
    {
        IsDropBoxCreating = true;

        bool isFirstItem = true;
        for (int rewardSlotIndex = 0; rewardSlotIndex < NrTSingleton<User>.Instance.dropBoxEvent_Kind.Length; rewardSlotIndex++)
        {
            int shipKind = NrTSingleton<User>.Instance.dropBoxEvent_Kind[rewardSlotIndex];
            if (shipKind > 0)
            {
                if (!isFirstItem)
                {
                    yield return YieldInstructionCache.WaitForSeconds(Datas.ConstInfo.DropboxDropTimeInterval);
                }

                isFirstItem = false;

                Begin(rewardSlotIndex, shipKind, _airPlane);
                yield return null;
            }
            else
            {
                // A slot whose kind is not positive loses any box still registered there.
                DestroyDropBox(rewardSlotIndex);

                if (!isFirstItem)
                {
                    yield return YieldInstructionCache.WaitForSeconds(Datas.ConstInfo.DropboxDropTimeInterval);
                }
                yield return null;
            }
        }

        // Cleared only when the loop completes; if the coroutine stops early, IsDropBoxCreating
        // stays true until DestroyAllDropBox or DestroyUnit resets it.
        IsDropBoxCreating = false;
    }

    /// <summary>
    /// Clears every slot and both airplanes and resets both flags, so the next
    /// DropBoxAirPlaneCreate begins with no boxes and new airplanes.
    /// </summary>
    public static void DestroyAllDropBox()
    {
        for (int rewardSlotIndex = 0; rewardSlotIndex < unitList.Length; rewardSlotIndex++)
        {
            DestroyDropBox(rewardSlotIndex);
        }

        for (int i = 0; i < airPlane.Length; i++)
        {
            if (airPlane[i] != null)
            {
                airPlane[i].DestroyUnit();
                airPlane[i] = null;
            }
        }

        IsSecondAirPlaneEnable = true;
        IsDropBoxCreating = false;
    }

    /// <summary>
    /// Returns null for out-of-range indexes and for empty slots.
    /// </summary>
    public static TerritoryUnit_DropBox GetDropBox(int rewardSlotIndex)
    {
        if (rewardSlotIndex < 0)
            return null;

        if (rewardSlotIndex >= unitList.Length)
            return null;

        return unitList[rewardSlotIndex];
    }
    
    /// <summary>
    /// Returns the first registered box that still holds a slot index, scanning from slot 0; null
    /// if there is none.
    /// </summary>
    public static TerritoryUnit_DropBox GetAnyDropBox()
    {
        for (int rewardSlotIndex = 0; rewardSlotIndex < unitList.Length; rewardSlotIndex++)
        {
            if (unitList[rewardSlotIndex] == null)
                continue;

            if (unitList[rewardSlotIndex].rewardSlotIndex >= 0)
                return unitList[rewardSlotIndex];
        }

        return null;
    }

    // Event Dropbox가 남아있지는 않은지 체크한다.
    public static bool IsDropboxDisappear()
    {
        // A box in any state, including one still waiting inside DieAsync, counts as remaining
        // until DestroyDropBox clears its slot.
        for (int i = 0; i < unitList.Length; ++i)
        {
            if ( unitList[i] != null )
                return false;
        }
        return true;
    }


    #endregion
}
