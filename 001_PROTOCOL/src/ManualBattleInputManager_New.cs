/*
 * Turns touches during the manual battle's target-selection phase into ship presses,
 * drag-to-target attack lines, UI button presses, swipes and pinch zoom. Update reads the first
 * touch each frame and flags it as Began or Ended. It then hands off to the top-view or the
 * cine-view handler, depending on whether the scene's cinematic camera is active; frames in
 * between are handled as a held drag. Both handlers share the pressed and released ship fields,
 * the pressed collider and m_bSetPressedStart, which is set on touch down and cleared on touch end
 * or when a press is rejected. Selection, targeting, swiping and group clearing are passed to the
 * ManualBattle reached through ManualBattleManager.Instance, while this class raycasts, draws
 * attack lines and toggles picking plates.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManualBattleInputManager_New : MonoBehaviour
{
    /// <summary>
    /// Screen positions of up to two fingers. Slot 0 is written by Update on Began and Ended and by
    /// the cine-view held branch. Slot 1 is filled only in the cine-view held branch, for pinch
    /// distance.
    /// </summary>
    public Vector2[] m_touchPos = new Vector2[2];
    /// <summary>
    /// Ship chosen on touch down. Top view only keeps attacker ships here and cine view only
    /// non-attacker ships; it is reset to null at every touch end.
    /// </summary>
    private ReplayScenePhase2Ship m_PressedShipObject = null;
    /// <summary>
    /// Alive non-attacker ship under the finger at touch end, passed as the target to
    /// SelectAttackTarget.
    /// </summary>
    private ReplayScenePhase2Ship m_ReleaseShipObject = null;
    /// <summary>
    /// Last enemy the drag snapped onto, so the snap sound plays only when the hovered enemy's UID
    /// changes.
    /// </summary>
    private ReplayScenePhase2Ship m_BeforeHitShipObject = null;
    private ReplayScenePhase2Ship m_BeforeClickMyShip = null;
    /// <summary>
    /// Collider hit on touch down. A UIButton only receives OnClick if the same collider is hit
    /// again on release.
    /// </summary>
    private Collider m_PressedCollider;
    /// <summary>
    /// True from an accepted touch down until touch end, so the press raycast runs once per touch
    /// and the held-drag branch knows a press is in progress.
    /// </summary>
    private bool m_bSetPressedStart = false;
    public BezierPathRenderer m_lineRenderer;
    private ManualBattleGroup m_PressedGroup = null;

    /// <summary>
    /// Time.time at touch down, compared against the drag and swipe windows below.
    /// </summary>
    private float m_fDragTime = 0f;
    /// <summary>
    /// Seconds, scaled by Time.timeScale, before a held press starts drawing a drag line; a release
    /// on the same ship inside this window counts as a tap.
    /// </summary>
    private const float m_fDragStartTime = 0.2f;
    /// <summary>
    /// Seconds, scaled by Time.timeScale, within which a press on empty scenery must be released to
    /// count as a swipe.
    /// </summary>
    private const float m_fSwipeTime = 0.5f;

    //스와이프용
    private Vector3 _dragStartPos = Vector3.zero;
    //스와이프용

    //touch
    private Vector3 _touchStartPos = Vector3.zero;
    private Vector2 m_beforeTouchPos = Vector2.zero;
    /// <summary>
    /// Converts screen pixels to a 720-pixel-wide reference; set in Start.
    /// </summary>
    private float _deviceSizeRatio = 0f;
    /// <summary>
    /// Pinch distance from the previous frame. Zero means no previous sample, so the first pinch
    /// frame only records it.
    /// </summary>
    private float _zoomDistance = 0f;
    //touch

    //camera
    private float m_fOriginOthoSize = 80f;
    /// <summary>
    /// Orthographic size above which ZoomTopView turns the replay icons on.
    /// </summary>
    public float m_fShowIconOthoSize = 85f;
    public Vector3 m_RangeXPos;
    public Vector3 m_RangeYPos;
    public Vector3 m_RangeZPos;
    /// <summary>
    /// x is the minimum and y the maximum orthographic size allowed by ZoomTopView.
    /// </summary>
    public Vector2 m_RangeCameraSize;
    /// <summary>
    /// Base pan speed for MoveCamera before it is scaled by the current zoom.
    /// </summary>
    public float m_fMoveCameraRate;

	/// <summary>
	/// Camera right and up vectors flattened onto the XZ plane (y set to zero, not renormalised),
	/// so panning stays horizontal whatever the camera pitch.
	/// </summary>
	Vector3 m_VecCamX = Vector3.zero;
	Vector3 m_VecCamY = Vector3.zero;

    /// <summary>
    /// Tracks the last value sent to ShowReplayIcon so it is only called when the threshold is
    /// crossed.
    /// </summary>
    private bool m_isShowIcon = false;
    //camera

    private bool m_bBlockInput = false;

    /// <summary>
    /// Fetched in Awake from the same GameObject; Start and every handler read its camera, so that
    /// component must be attached there.
    /// </summary>
    private ManualBattleSceneData m_ManualBattleSceneData = null;

    // swipe
    private Vector2 m_SwipeStartPos = Vector2.zero;
    private Vector2 m_SwipeEndPos = Vector2.zero;
    /// <summary>
    /// Set only in cine view when the press hits a collider that is neither a ship nor a button.
    /// </summary>
    private bool m_bStartSwipe = false;

    /// <summary>
    /// Global access point, assigned in Awake; the most recently awakened instance wins.
    /// </summary>
    public static ManualBattleInputManager_New Instance { get; set; }

    void Awake()
    {
        Instance = this;

        m_PressedShipObject = null;
        m_ReleaseShipObject = null;
        m_BeforeHitShipObject = null;

        m_PressedCollider = null;

        m_bSetPressedStart = false;
        m_PressedGroup = null;

        // Must run before Start, which dereferences this component's camera.
        m_ManualBattleSceneData = gameObject.GetComponent<ManualBattleSceneData>();
    }

    /// <summary>
    /// Clears the touch slots and the previous pinch distance at the end of each touch, so the next
    /// pinch starts without a stale sample.
    /// </summary>
    void InitTouchValue()
    {
        m_beforeTouchPos = Vector2.zero;
        _zoomDistance = 0f;
        for (int i = 0; i < m_touchPos.Length; i++)
        {
            m_touchPos[i] = Vector2.zero;
        }
    }

    public void Start()
    {
        // Example: on a 1440-pixel-wide screen the ratio is 0.5, halving pixel deltas.
        _deviceSizeRatio = 720f / Screen.width;

		// The camera's orientation is sampled once here, so any later rotation of the camera is
		// not reflected in panning.
		m_VecCamX = new Vector3(m_ManualBattleSceneData.m_CurCamera.transform.right.x, 0.0f, m_ManualBattleSceneData.m_CurCamera.transform.right.z);
		m_VecCamY = new Vector3(m_ManualBattleSceneData.m_CurCamera.transform.up.x, 0.0f, m_ManualBattleSceneData.m_CurCamera.transform.up.z);

        // Replaces the default of 80 with the scene camera's actual starting size, the reference
        // MoveCamera scales against.
        m_fOriginOthoSize = m_ManualBattleSceneData.m_CurCamera.orthographicSize;

        m_isShowIcon = false;
    }

    // Update is called once per frame
    void Update()
    {
        // With no camera, nothing can be raycast, so input is ignored.
        if (m_ManualBattleSceneData.m_CurCamera == null)
            return;

        if (ManualBattleManager.Instance != null)
        {
            // Input is accepted only in a manual battle that is not auto-playing, not ended, and
            // is waiting for the player to choose a behaviour.
            if (ManualBattleManager.Instance.manualBattle.m_isAutoBattle ||
                ManualBattleManager.Instance.manualBattle.m_isManualBattleEnd ||
                ManualBattleManager.Instance.manualBattle.m_bSelectBehaviorWait == false)
                return;

            // BlockInput can suspend handling from outside without touching any of the other
            // state.
            if(m_bBlockInput)
                return;

            // Without a touch the frame is ignored entirely, so neither handler runs.
            if (Input.touches.Length <= 0)
                return;

            // When touch 0 is neither Began nor Ended, both flags stay false and the handlers fall
            // into their held-drag branch.
            bool bTouchDown = false, bTouchEnd = false, bTouch = false;
            Touch touch0 = Input.GetTouch(0);

            if(touch0.phase == TouchPhase.Began)
            {
                bTouchDown = true;
                m_touchPos[0] = new Vector2(touch0.position.x, touch0.position.y);
            }

            if (touch0.phase == TouchPhase.Ended)
            {
                bTouchEnd = true;
                m_touchPos[0] = new Vector2(touch0.position.x, touch0.position.y);
            }

            // The cine camera uses its own rules (press enemies, swipe, pinch zoom); otherwise the
            // top-view rules (press own ships and drag to an enemy) apply.
            if(m_ManualBattleSceneData.m_bActiveCineCam)
            { UpdateCineViewInput(bTouchDown, bTouchEnd); }
            else
            { UpdateTopViewInput(bTouchDown, bTouchEnd); }
            
            return;

        }
    }

    private bool IsMultiTouch
    {
        get { return Input.touchCount > 1; }
    }

    private Vector2 Position
    {
        get { return Input.GetTouch(0).position; }
    }

    /// <summary>
    /// Projects a world position onto the ground plane, with x staying x and z becoming the Vector2
    /// y, before drawing the line.
    /// </summary>
    void ShipGroupLineRenderShow(ReplayScenePhase2Ship startPosShip, Vector3 targetPos)
    {
        ShipGroupLineRenderShow(startPosShip, new Vector2(targetPos.x, targetPos.z));
    }

    /// <summary>
    /// Draws attack lines toward a ground-plane point, for the whole selected group when the start
    /// ship belongs to it, otherwise for the start ship alone.
    /// </summary>
    void ShipGroupLineRenderShow(ReplayScenePhase2Ship startPosShip, Vector2 touchPos)
    {
        ManualBattleGroup curGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;
        // A different group being selected is force-cleared first, so lines never appear from two
        // groups at once.
        if (curGroup != null && curGroup.m_iGroupIndex != startPosShip.m_iManualBattleGroupIndex)
        {
            ClearSelectedManualBattleGroup(true);
        }

        // Read again because the clear above may have changed the selected group.
        curGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;
        if(curGroup != null)
        {
            // Only members whose group index matches the start ship get a line.
            for(int i = 0; i < curGroup.m_GroupShipList.Count; i++)
            {
                ReplayScenePhase2Ship ship = curGroup.m_GroupShipList[i];
                if (ship.m_iManualBattleGroupIndex == startPosShip.m_iManualBattleGroupIndex)
                {
                    ship.SetAttackLine(touchPos, false);
                }
            }
        }
        else
        {
            startPosShip.SetAttackLine(touchPos, false);
        }
    }

    /// <summary>
    /// Mirror of ShipGroupLineRenderShow: clears attack lines for the start ship's group or the
    /// ship alone; a null ship does nothing.
    /// </summary>
    void ShipGroupLineRenderHide(ReplayScenePhase2Ship startPosShip)
    {
        if (startPosShip == null)
            return;

        ManualBattleGroup curGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;
        if (curGroup != null && curGroup.m_iGroupIndex != startPosShip.m_iManualBattleGroupIndex)
        {
            ClearSelectedManualBattleGroup(true);
        }

        curGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;
        if (curGroup != null)
        {
            for (int i = 0; i < curGroup.m_GroupShipList.Count; i++)
            {
                ReplayScenePhase2Ship ship = curGroup.m_GroupShipList[i];
                if (ship.m_iManualBattleGroupIndex == startPosShip.m_iManualBattleGroupIndex)
                {
                    ship.ClearAttackLine(true);
                }
            }
        }
        else
        {
            startPosShip.ClearAttackLine(true);
        }
    }

    /// <summary>
    /// Assigns the pressed ship as the target of the current acting ship, unless a tutorial guide
    /// is running or the flag is false.
    /// </summary>
    void ReleasePressedShipGroup(bool bClickEnemyShip)
    {
        if (NrTSingleton<TutorialManager>.Instance.IsRunningGuide())
        {
            return;
        }

        if (bClickEnemyShip)
        {
            ManualBattle manualBattle = ManualBattleManager.Instance.manualBattle;
            manualBattle.SetAttackTarget(manualBattle.m_CurActionShip, m_PressedShipObject);
        }
    }

    // 선택 편대 정보 초기화
    bool ClearSelected()
    {
        // Returns false with no pressed ship or before the battle starts, otherwise deselects and
        // returns true.
        if(m_PressedShipObject == null)
            return false;

        if (!ManualBattleManager.Instance.manualBattle.m_isManualBattleStart)
            return false;

        // With a group selected, every alive member is deselected; with none, only the pressed
        // ship is.
        ManualBattleGroup curGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;

        if (curGroup != null)
        {
            for (int i = 0; i < curGroup.m_GroupShipList.Count; i++)
            {
                if (curGroup.m_GroupShipList[i].IsAlive())
                    curGroup.m_GroupShipList[i].SetShipSelected(false);
            }
        }
        else
        {
            m_PressedShipObject.SetShipSelected(false);
        }
        return true;
    }

    /// <summary>
    /// -1 means no ship is currently pressed.
    /// </summary>
    public int GetPressedShipGroupIndex()
    {
        if (m_PressedShipObject == null)
            return -1;

        return m_PressedShipObject.m_iManualBattleGroupIndex;
    }

    /// <summary>
    /// Highlights the hovered enemy: on the defender side, only the ship with hitShip's UID gets
    /// its arrow and picking plate, and every other alive defender loses its plate.
    /// </summary>
    public void SetActiveEnemyPlateArrow(ReplayScenePhase2Ship hitShip)
    {
        // Collects the attackers' targets: current targets before the battle starts or while
        // waiting for the next turn, next targets otherwise.
        List<ReplayScenePhase2Ship> listReleaseTargetEnemy = new List<ReplayScenePhase2Ship>();
        foreach (var data in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            ReplayScenePhase2Ship pShip = data.Value;
            if (pShip == null || !pShip.IsAlive())
                continue;

            if (!ManualBattleManager.Instance.manualBattle.m_isManualBattleStart)
            {
                if (pShip.m_CurTargetShip != null)
                {
                    listReleaseTargetEnemy.Add(pShip.m_CurTargetShip);
                }
            }
            else
            {
                if (!ManualBattleManager.Instance.manualBattle.m_isWaitNextTurn)
                {
                    if (pShip.m_NextTargetShip != null)
                        listReleaseTargetEnemy.Add(pShip.m_NextTargetShip);
                }
                else
                {
                    if (pShip.m_CurTargetShip != null)
                        listReleaseTargetEnemy.Add(pShip.m_CurTargetShip);
                }
            }
        }

        foreach (var data in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects)
        {
            ReplayScenePhase2Ship pShip = data.Value;
            if (pShip == null || !pShip.IsAlive())
                continue;

            // A null hitShip clears picking on every alive defender.
            if (hitShip == null)
            {
                pShip.SetActivePicking(false, false);
                continue;
            }

            // Matching is by UID, not by reference.
            if (pShip.GetUID() == hitShip.GetUID())
            {
                pShip.SetActiveEnemyPlateArrow(true, true);
                pShip.SetActivePicking(true, false);
            }
            else
            {
                pShip.SetActivePicking(false, false);
            }
        }
    }

    /// <summary>
    /// Thin wrappers over ManualBattle so the handlers below have one place to call.
    /// </summary>
    public void ClearSelectedManualBattleGroup(bool bForceClear = false)
    {
        ManualBattleManager.Instance.manualBattle.ClearSelectedManualBattleGroup(bForceClear);
    }

    public void ShowDealAdvantage(ReplayScenePhase2Ship pressedShip)
    {
        ManualBattleManager.Instance.manualBattle.ShowDealAdvantage(pressedShip);
    }
    public void HideDealAdvantage()
    {
        ManualBattleManager.Instance.manualBattle.HideDealAdvantage();
    }

    /// <summary>
    /// While true, Update ignores all touches until called again with false.
    /// </summary>
    public void BlockInput(bool bBlock)
    {
        m_bBlockInput = bBlock;
    }

    /// <summary>
    /// Top-view handler: a press on an attacker ship starts a drag line, a release on an alive
    /// enemy selects it as the attack target, a quick tap on the same ship deselects, and UI
    /// buttons get OnPress and OnClick.
    /// </summary>
    public void UpdateTopViewInput(bool bTouchDown, bool bTouchEnd)
    {
        Vector2 curTouchPos = m_touchPos[0];

        if (bTouchDown)
        {
            // Every new touch resets drag timing and the press and release state, so nothing
            // carries over from the previous touch.
            m_fDragTime = Time.time;

            m_PressedShipObject = null;
            m_ReleaseShipObject = null;
            m_BeforeHitShipObject = null;

            m_PressedCollider = null;

            // Guards against running the press logic twice before a touch end clears the flag.
            if (m_bSetPressedStart == false)
            {
                m_bSetPressedStart = true;

                RaycastHit cachedRayCastHit;
                Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(curTouchPos);
                
                // Rays are cast up to 2000 units against all layers.
                bool bRayHitted = Physics.Raycast(ray, out cachedRayCastHit, 2000.0f);

                if (bRayHitted)
                {
                    ReplayScenePhase2Ship ship = null;

                    ship = cachedRayCastHit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();

                    if (ship != null && ship.IsAlive())
                    {
                        // When ManualBattle rejects this ship, the press flag is cleared so the
                        // held branch does not run for this touch.
                        if(ManualBattleManager.Instance.manualBattle.IsPassClickMyShip(ship))
                        {
                            m_bSetPressedStart = false;

                            return;
                        }

                        // Alive non-attacker ships are not pressed here, but their collider is
                        // still recorded below.
                        if(ship.m_isAttacker)
                        {
                            m_PressedShipObject = ship;
                            PublicSoundMethod.Play_ManualBattleDrag(AudioManager.ePlayType.FORCE);
                        }
                    }
                    else
                    {
                        // This branch also covers dead ships and non-ship colliders, so ship may
                        // be null when passed here.
                        if(ManualBattleManager.Instance.manualBattle.IsPassClickMyShip(ship))
                        {
                            m_bSetPressedStart = false;

                            return;
                        }

                        ClearSelectedManualBattleGroup(true);
                    }

                    // Recorded even when a ship was hit, so releasing on the same collider can
                    // click a button on it.
                    m_PressedCollider = cachedRayCastHit.collider;
                    UIButton button = cachedRayCastHit.collider.gameObject.GetComponent<UIButton>();
                    // A button press clears the group selection and stops, so no drag line starts.
                    if(button != null)
                    {
                        button.SendMessage("OnPress", true);
                        ClearSelectedManualBattleGroup(true);

                        return;
                    }
                }
                else
                {
                    ClearSelectedManualBattleGroup(true);
                }

                // The first line ends at the hit point under the finger, the deal-advantage
                // display is shown, and the picking plates of clicked ships' targets are hidden
                // until release.
                if (m_PressedShipObject != null)
                {
                    ShipGroupLineRenderShow(m_PressedShipObject, new Vector2(cachedRayCastHit.point.x, cachedRayCastHit.point.z));
                    ShowDealAdvantage(m_PressedShipObject);
                    HidePickingPlateClickedEnemy();
                }
            }
        }
        else if (bTouchEnd)
        {
            // Cleared first so the held branch cannot run again until the next touch down.
            m_bSetPressedStart = false;

            bool bClickMyShip = false;
            bool bClickEnemyShip = false;

            // A ship that died during the drag is dropped, so it is neither released nor
            // deselected.
            if ((m_PressedShipObject != null) && !(m_PressedShipObject.IsAlive()))
            {
                m_PressedShipObject = null;
            }

            // Nothing is raycast on release unless the touch began on a ship or a collider.
            if (m_PressedShipObject != null || m_PressedCollider != null)
            {
                RaycastHit cachedRayCastHit;
                Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(curTouchPos);

                bool bRayHitted = Physics.Raycast(ray, out cachedRayCastHit, 2000.0f);

                if (bRayHitted)
                {
                    ReplayScenePhase2Ship ship = cachedRayCastHit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();
                    // 적함선 맞춘것 배와 아닌것 체크합니다.
                    if (ship != null && ship.IsAlive())
                    {
                        // Only alive non-attacker ships count as release targets.
                        if (ship.m_isAttacker == false)
                        {
                            m_ReleaseShipObject = ship;
                        }

                        // Tap rule: release on the same ship within 0.2 × timeScale seconds
                        // deselects. Example: at timeScale 2 a release 0.3 s after the press is
                        // still a tap.
                        if (m_PressedShipObject != null &&
                            (((Time.time - m_fDragTime) <= (m_fDragStartTime * Time.timeScale))) &&
                            ship.GetUID() == m_PressedShipObject.GetUID())
                        {
                            if(!ManualBattleManager.Instance.manualBattle.IsPassClickEnemyShip(null))
                            {
                                bClickMyShip = ClearSelected();

                                ClearSelectedManualBattleGroup(true);
                            }
                        }
                    }
                    else if (m_PressedCollider == cachedRayCastHit.collider)
                    {
                        UIButton button = cachedRayCastHit.collider.gameObject.GetComponent<UIButton>();
                        if (button != null)
                        {
                            button.SendMessage("OnClick");
                        }
                    }

                }

                // When ManualBattle refuses this release target (null included), the attack line
                // and its picking plate are cleared and the method returns early, before the
                // plates of clicked ships' targets are shown again.
                if(ManualBattleManager.Instance.manualBattle.IsPassClickEnemyShip(m_ReleaseShipObject))
                {
                    ShipGroupLineRenderHide(m_PressedShipObject);

                    if (m_ReleaseShipObject != null)
                    {
                        m_ReleaseShipObject.SetActivePicking(false, true);
                    }

                    m_PressedCollider = null;
                    m_PressedShipObject = null;

                    HideDealAdvantage();

                    InitTouchValue();
                     
                    return;
                }

                // A drag that started on an attacker ship and ended on an alive enemy selects that
                // enemy as the attack target.
                if (m_PressedShipObject != null && m_ReleaseShipObject != null && m_ReleaseShipObject.IsAlive())
                {
                    ManualBattleManager.Instance.manualBattle.SelectAttackTarget(m_PressedShipObject, m_ReleaseShipObject);
                    bClickEnemyShip = true;
                }
            }

            HideDealAdvantage();

            // Restores the target plates hidden on touch down.
            ShowPickingPlateClickedEnemy();

            m_PressedCollider = null;
            m_PressedShipObject = null;

            InitTouchValue();
        }

        else if (m_bSetPressedStart && m_PressedShipObject != null)
        {
            // After the battle starts, no drag line is drawn until the drag window has passed, so
            // a quick tap does not flash a line.
            if (ManualBattleManager.Instance.manualBattle.m_isManualBattleStart)
            {
                if ((((Time.time - m_fDragTime) <= (m_fDragStartTime * Time.timeScale))))
                {
                    return;
                }
            }

            // The live finger position is used because m_touchPos[0] only changes on Began and
            // Ended.
            if (Input.touchCount > 0)
            {
                curTouchPos = Input.GetTouch(0).position;
            }

            RaycastHit cachedRayCastHit;
            Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(curTouchPos);
            bool bRayHitted = Physics.Raycast(ray, out cachedRayCastHit, 2000.0f);

            ReplayScenePhase2Ship hitEnemyShip = null;

            if (bRayHitted)
            {
                hitEnemyShip = cachedRayCastHit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();
                if (hitEnemyShip != null)
                {
                    // Own ships and dead ships are not valid snap targets.
                    if (hitEnemyShip.m_isAttacker || hitEnemyShip.IsAlive() == false)
                    {
                        hitEnemyShip = null;
                    }
                }
            }

            // With an enemy under the finger the line snaps to that ship's centre; otherwise it
            // follows the ray hit point on the ground.
            Vector2 targetMousePos = Vector2.zero;
            if (hitEnemyShip != null)
            {
                targetMousePos.x = hitEnemyShip.transform.position.x;
                targetMousePos.y = hitEnemyShip.transform.position.z;

                // hitEnemyShip와 같을 경우만 오브젝트들이 활성화가 된다.
                {
                    SetActiveEnemyPlateArrow(hitEnemyShip);
                }

                // The snap sound plays once per new enemy rather than every frame spent over it.
                if (m_BeforeHitShipObject == null || m_BeforeHitShipObject.GetUID() != hitEnemyShip.GetUID())
                {
                    m_BeforeHitShipObject = hitEnemyShip;
                    PublicSoundMethod.Play_ManualBattleSnap(AudioManager.ePlayType.FORCE);
                }
            }
            else
            {
                // If the ray missed, the hit point is the default zero vector, so the line points
                // at the world origin.
                targetMousePos.x = cachedRayCastHit.point.x;
                targetMousePos.y = cachedRayCastHit.point.z;

                SetActiveEnemyPlateArrow(null);
            }

            // Redrawn every held frame so the line tracks the finger.
            ShipGroupLineRenderShow(m_PressedShipObject, targetMousePos);
        }
    }

    /// <summary>
    /// Cine-view handler: a press on an enemy ship can tap-deselect or target it, a press on plain
    /// scenery starts a swipe, and two fingers with no pressed ship pinch-zoom the cine camera.
    /// </summary>
    public void UpdateCineViewInput(bool bTouchDown, bool bTouchEnd)
    {
        Vector2 curTouchPos = m_touchPos[0];

        if (bTouchDown)
        {
            m_fDragTime = Time.time;

            m_PressedShipObject = null;
            m_ReleaseShipObject = null;
            m_BeforeHitShipObject = null;

            m_PressedCollider = null;

            // Swipe state is reset on every new touch, alongside the press state.
            m_bStartSwipe = false;
            m_SwipeStartPos = Vector2.zero;
            m_SwipeEndPos = Vector2.zero;

            if (m_bSetPressedStart == false)
            {
                m_bSetPressedStart = true;

                RaycastHit cachedRayCastHit;
                Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(curTouchPos);
                bool bRayHitted = Physics.Raycast(ray, out cachedRayCastHit, 2000.0f);

                if (bRayHitted)
                {
                    ReplayScenePhase2Ship ship = cachedRayCastHit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();
                    if (ship != null && ship.IsAlive())
                    {
                        if (ManualBattleManager.Instance.manualBattle.IsPassClickMyShip(ship))
                        {
                            m_bSetPressedStart = false;

                            return;
                        }

                        // Unlike top view, only non-attacker ships can be pressed here; pressing
                        // an own ship cancels the touch.
                        if (ship.m_isAttacker == false)
                        {
                            m_PressedShipObject = ship;
                            PublicSoundMethod.Play_ManualBattleDrag(AudioManager.ePlayType.FORCE);
                        }
                        else
                        {
                            m_bSetPressedStart = false;

                            return;
                        }
                    }
                    else
                    {
                        if (ManualBattleManager.Instance.manualBattle.IsPassClickMyShip(ship))
                        {
                            m_bSetPressedStart = false;

                            return;
                        }
                        ClearSelectedManualBattleGroup(true);
                    }

                    m_PressedCollider = cachedRayCastHit.collider;
                    UIButton button = cachedRayCastHit.collider.gameObject.GetComponent<UIButton>();
                    if (button != null)
                    {
                        button.SendMessage("OnPress", true);
                        ClearSelectedManualBattleGroup(true);

                        return;
                    }
                    else if (ship == null && button == null)
                    {
                        // Only a hit collider with neither a ship nor a button starts a swipe; a
                        // ray that hits nothing does not.
                        m_bStartSwipe = true;
                        m_SwipeStartPos = curTouchPos;
                    }
                }
                else
                {
                    ClearSelectedManualBattleGroup(true);
                }
            }
        }
        else if (bTouchEnd)
        {
            m_bSetPressedStart = false;
            bool bClickMyShip = false;
            bool bClickEnemyShip = false;

            if ((m_PressedShipObject != null) && !(m_PressedShipObject.IsAlive()))
            {
                m_PressedShipObject = null;
            }

            if (m_PressedShipObject != null || m_PressedCollider != null)
            {
                RaycastHit cachedRayCastHit;
                Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(curTouchPos);

                bool bRayHitted = Physics.Raycast(ray, out cachedRayCastHit, 2000.0f);

                if (bRayHitted)
                {
                    ReplayScenePhase2Ship ship = cachedRayCastHit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();
                    if (ship != null && ship.IsAlive())
                    {
                        // Unlike top view, a release on the pressed ship deselects with no time
                        // limit.
                        if (m_PressedShipObject != null && ship.GetUID() == m_PressedShipObject.GetUID())
                        {
                            if (!ManualBattleManager.Instance.manualBattle.IsPassClickEnemyShip(null))
                            {
                                bClickMyShip = ClearSelected();

                                ClearSelectedManualBattleGroup(true);
                            }
                        }
                    }
                    else if (m_PressedCollider == cachedRayCastHit.collider)
                    {
                        UIButton button = cachedRayCastHit.collider.gameObject.GetComponent<UIButton>();
                        if (button != null)
                        {
                            button.SendMessage("OnClick");
                        }
                    }
                }

                if(ManualBattleManager.Instance.manualBattle.IsPassClickEnemyShip(m_ReleaseShipObject))
                {
                    ShipGroupLineRenderHide(m_PressedShipObject);

                    if (m_ReleaseShipObject != null)
                    {
                        m_ReleaseShipObject.SetActivePicking(false, true);
                    }

                    m_PressedCollider = null;
                    m_PressedShipObject = null;

                    InitTouchValue();

                    return;
                }

                if (m_PressedShipObject != null && m_ReleaseShipObject != null && m_ReleaseShipObject.IsAlive())
                {
                    ManualBattleManager.Instance.manualBattle.SelectAttackTarget(m_PressedShipObject, m_ReleaseShipObject);
                    bClickEnemyShip = true;
                }

                // The value passed here is the tap flag, which is true only when ClearSelected
                // succeeded.
                if (m_PressedShipObject != null)
                {
                    ReleasePressedShipGroup(bClickMyShip);
                }
            }

            // A swipe counts only if released within 0.5 × timeScale seconds of the press.
            // Example: at timeScale 1 a release after 0.6 s is ignored.
            if(m_bStartSwipe && ((Time.time - m_fDragTime) <= (m_fSwipeTime * Time.timeScale)))
            {
                m_SwipeEndPos = curTouchPos;
                ManualBattleManager.Instance.manualBattle.SwipeChangeTarget(m_SwipeStartPos, m_SwipeEndPos);
            }


            m_PressedCollider = null;
            m_PressedShipObject = null;

            m_bStartSwipe = false;
            m_SwipeStartPos = Vector2.zero;
            m_SwipeEndPos = Vector2.zero;

            InitTouchValue();
        }
        else if(m_bSetPressedStart)
        {
            // With a ship pressed, this branch only waits out the drag window and then does
            // nothing more; no line is drawn in cine view.
            if (m_PressedShipObject != null)
            {
                if (ManualBattleManager.Instance.manualBattle.m_isManualBattleStart)
                {
                    if ((((Time.time - m_fDragTime) <= (m_fDragStartTime * Time.timeScale))))
                    {
                        return;
                    }
                }
            }
            else
            {
                // With no ship pressed, a held touch drives pinch zoom.
                bool bMoveCamera = true;
                bool bZoom = false;
                float fZoomDist = 0.0f;

                // At most the first two touches are stored; extra fingers are ignored.
                if (Input.touchCount > 0)
                {
                    for(int i=0; i<Input.touchCount; i++)
                    {
                        if(i < 2)
                        { m_touchPos[i] = Input.GetTouch(i).position; }
                    }
                }
                else
                {
                    m_touchPos[0].x = Input.mousePosition.x;
                    m_touchPos[0].y = Input.mousePosition.y;
                }
                
                // Pinch starts only when a second finger is present; one finger leaves the zoom
                // distance unchanged.
                if (Input.touchCount > 1)
                {
                    fZoomDist = Vector2.Distance(m_touchPos[0], m_touchPos[1]);
                    bZoom = true;
                }

                if (bZoom)
                {
                    // Positive when the fingers move closer, negative when they spread.
                    float diff = _zoomDistance - fZoomDist;
                    // The first pinch frame has no previous distance, and changes of 2 pixels or
                    // less are treated as jitter.
                    if ((_zoomDistance != 0) && (Mathf.Abs(diff) > 2.0f))
                    {
                        bMoveCamera = false;

                        // Example: previous distance 300, now 280, screen 1440 wide: 20 × 0.5 ×
                        // 0.15 = 1.5 passed to ZoomCineView.
                        float dist = diff * _deviceSizeRatio * 0.15f;

                        ZoomCineView(dist);
                    }

                    // Stored every pinch frame, including jitter frames, so the next difference is
                    // measured from this frame.
                    _zoomDistance = fZoomDist;
                }
            }
        }
    }

    /// <summary>
    /// Shows the target plate of each alive attacker ship flagged as clicked that has a current
    /// target.
    /// </summary>
    public void ShowPickingPlateClickedEnemy()
    {
        foreach (var data in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            ReplayScenePhase2Ship pShip = data.Value;
            if (pShip == null || !pShip.IsAlive())
                continue;

            if (pShip.m_bClickShip == false)
                continue;

            if (pShip.m_CurTargetShip != null)
                pShip.m_CurTargetShip.SetActivePicking(true, true);
        }
    }

    /// <summary>
    /// Hides the same plates that ShowPickingPlateClickedEnemy shows.
    /// </summary>
    public void HidePickingPlateClickedEnemy()
    {
        foreach (var data in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects)
        {
            ReplayScenePhase2Ship pShip = data.Value;
            if (pShip == null || !pShip.IsAlive())
                continue;

            if (pShip.m_bClickShip == false)
                continue;

            if (pShip.m_CurTargetShip != null)
                pShip.m_CurTargetShip.SetActivePicking(false, true);
        }
    }

    /// <summary>
    /// Changes the orthographic size by fAddSize, clamps it to m_RangeCameraSize, and toggles
    /// replay icons when the size crosses m_fShowIconOthoSize.
    /// </summary>
    private void ZoomTopView(float fAddSize)
    {
        m_ManualBattleSceneData.m_CurCamera.orthographicSize += fAddSize;
        m_ManualBattleSceneData.m_CurCamera.orthographicSize =
            Mathf.Clamp(m_ManualBattleSceneData.m_CurCamera.orthographicSize, m_RangeCameraSize.x, m_RangeCameraSize.y);

        // Example with a threshold of 85: growing from 84 to 86 shows the icons once, and
        // shrinking back to 85 hides them.
        if (false == m_isShowIcon && m_ManualBattleSceneData.m_CurCamera.orthographicSize > m_fShowIconOthoSize)
        {
            m_isShowIcon = true;
            ReplayManager.Instance.replayManager_2Phase.ShowReplayIcon(m_isShowIcon);
        }
        else if (m_isShowIcon && m_ManualBattleSceneData.m_CurCamera.orthographicSize <= m_fShowIconOthoSize)
        {
            m_isShowIcon = false;
            ReplayManager.Instance.replayManager_2Phase.ShowReplayIcon(m_isShowIcon);
        }
    }

    /// <summary>
    /// Zooms by shifting the cine camera controller's local offset rather than the camera itself;
    /// does nothing when the cine camera is inactive or missing.
    /// </summary>
    private void ZoomCineView(float fAddSize)
    {
        // Cine Cam의 기본적인 position은 액션이 발생할 때마다 달라지므로 offset을 통해 Zoom 처리해줍니다.

        if (m_ManualBattleSceneData == null)
            return;

        if (!m_ManualBattleSceneData.m_bActiveCineCam || m_ManualBattleSceneData.m_ReplayCineCamCon == null)
            return;

        // A positive amount (fingers pinched together) lowers z, and the result is kept within the
        // controller's CamZoomMin and CamZoomMax.
        m_ManualBattleSceneData.m_ReplayCineCamCon.camLocalPosOffset.z -= fAddSize;
        m_ManualBattleSceneData.m_ReplayCineCamCon.camLocalPosOffset.z =
            Mathf.Clamp(m_ManualBattleSceneData.m_ReplayCineCamCon.camLocalPosOffset.z, m_ManualBattleSceneData.m_ReplayCineCamCon.CamZoomMin, m_ManualBattleSceneData.m_ReplayCineCamCon.CamZoomMax);
    }

    /// <summary>
    /// Pans the camera along the flattened right and up vectors captured in Start.
    /// </summary>
    private void MoveCamera(float fAddX, float fAddZ)
    {
        // Pan speed scales with zoom. Example: rate 1, size 160 against an origin of 80 gives a
        // rate of 2.
        float moveRate = m_fMoveCameraRate * (m_ManualBattleSceneData.m_CurCamera.orthographicSize / m_fOriginOthoSize);

        Vector3 pos = m_ManualBattleSceneData.m_CurCamera.transform.position;

        pos += fAddX * m_VecCamX * moveRate;
        pos += fAddZ * m_VecCamY * moveRate;

        // The x and z components of each range vector serve as the minimum and maximum; y is not
        // read.
        pos.x = Mathf.Clamp(pos.x, m_RangeXPos.x, m_RangeXPos.z);
        pos.z = Mathf.Clamp(pos.z, m_RangeZPos.x, m_RangeZPos.z);

        m_ManualBattleSceneData.m_CurCamera.transform.position = pos;
    }
}
