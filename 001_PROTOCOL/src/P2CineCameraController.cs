/*
 * Drives a replay battle camera rig that sits above one anchor point and turns toward another.
 * Callers feed in ship groups or attacker and target transforms and pick a view state.
 * CameraSetTarget moves the two anchors, m_CamCenterPos and m_LookTargetPos, to the averages of
 * those inputs, and SetCamOffset picks per-state offsets and can start a field-of-view tween.
 * Until the first ChangeCineCamState call has run its start-up coroutine, Update only recenters
 * the anchors. After that, each frame it eases the rig's rotation, position and look target toward
 * the anchors, and it also handles keyboard shortcuts that override targets, presets and time
 * scale.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class P2CineCameraController : MonoBehaviour
{
    private Transform m_MyTransform;
    public Camera CineCam;
    public Transform[] playerPlateObj;
    public Transform[] playerPlateCamObj;
    public Transform[] EnemyPlateObj;

    public Transform startCineCamPos;
    public Transform startCineLTPos;

    public Transform cineCamLookTarget;

    /// <summary>
    /// Only restored by OnEnable when the GameObject is not active; nothing shown here assigns
    /// them, so they keep their serialized values.
    /// </summary>
    public Vector3 OriginalCamPos;
    public Vector3 OriginalTargetPos;

    /// <summary>
    /// CamOK gates the rotation step in Update and CamAttach gates the movement step; CamMoveEnd is
    /// written by Update and reports whether the rig is within about 3.2 units (squared distance
    /// 10) of its goal.
    /// </summary>
    public bool CamOK = false;
    public bool CamAttach = false;
    public bool CamMoveEnd = false;
    public Transform CamAttachOBJ;

    /// <summary>
    /// Index into playerPlateObj and playerPlateCamObj, set by the Z, X, C, V and B keys (0 to 4)
    /// and read by the W key.
    /// </summary>
    public int targetCPIndex = 0;

    public bool LookTarAttach = false;
    public int targetLPIndex = 0;
    /// <summary>
    /// Only _coCamPosStart is assigned from code shown here; OnDestroy stops whichever of the two
    /// handles is set.
    /// </summary>
    private Coroutine _coP2CamFOV;
    private Coroutine _coCamPosStart;

    private BattleUserGameObjectData m_AttackerData;
    private BattleUserGameObjectData m_DefenderData;
    private eCineCameraState m_eCameraState = eCineCameraState.eTypeGroupView;
    /// <summary>
    /// Stays false until CamPosSpeedStartSet finishes; while false, Update does nothing but
    /// recenter the anchors.
    /// </summary>
    private bool m_bInitCameraPos = false;
    /// <summary>
    /// Copied from the last ChangeCineCamState call and read by SetCamOffset to decide whether to
    /// start a field-of-view tween toward 65.
    /// </summary>
    private bool m_bFovAnim = false;
    public P2ReplayTargetingModeManager m_TargetingModeManager;

    /// <summary>
    /// Set in Awake, so if several instances exist the one that woke last is referenced.
    /// </summary>
    public static P2CineCameraController Instance = null;
    public List<ReplayScenePhase2Ship> l_existPlayerShips = new List<ReplayScenePhase2Ship>();
    public List<ReplayScenePhase2Ship> l_existEnemyShips = new List<ReplayScenePhase2Ship>();
    /// <summary>
    /// Sources for the anchor averages in the focus, multiple-target and select-attack states; the
    /// Set...View methods fill them with copies of the caller's items.
    /// </summary>
    private List<Transform>             m_MultipleAttackerList = new List<Transform>();
    private List<Transform>             m_MultipleTargetList = new List<Transform>();
    /// <summary>
    /// camConPosOffset is added to CamAttachOBJ's world position to give the rig's goal position;
    /// camLocalPosOffset is the goal for CineCam's local position inside the rig.
    /// </summary>
    public Vector3 camConPosOffset = new Vector3(0,0,0);
    public Vector3 camLocalPosOffset = new Vector3(0,0,0);
    /// <summary>
    /// Rotspeed is in degrees per second for RotateTowards and CamPosSpeed is in units per second
    /// for MoveTowards; LTarPosSpeed is passed by ref to SmoothDamp as its running velocity, so its
    /// stored value changes every frame.
    /// </summary>
    public float Rotspeed = 200f;
    public float CamPosSpeed = 100;
    public float LTarPosSpeed = 50;
    public float LPsmoothDamp = 0.1f;

    public enum eCineCameraState
    {
        eTypeGroupView = 0,
        eTypeFocusView = 1,
        eTypeMultipleTargetView = 2,
        eTypeSelectAttack       = 3,
        eTypeMax                = 4,
    }

    /// <summary>
    /// Both anchor transforms are repositioned in place by CameraSetTarget; Update reads them for
    /// the rig's goal and its aim.
    /// </summary>
    public Transform m_CamCenterPos;
    public Transform m_LookTargetPos;

    public Vector2 m_CamZoomRange = new Vector2(-30, -120);

    /// <summary>
    /// Min returns the y component (-120 by default) and Max returns x (-30); neither is read
    /// elsewhere in this class.
    /// </summary>
    public float CamZoomMin { get { return m_CamZoomRange.y; } }
    public float CamZoomMax { get { return m_CamZoomRange.x; } }

    // Use this for initialization
    void Awake()
    {
        Instance = this;
        m_MyTransform = transform;
        // Defaults the follow anchor to the group centre so the movement step in Update has a
        // target before any state change.
        CamAttachOBJ  = m_CamCenterPos;
    }


    // Set List
    public void SetShipsToCenterGroupList(BattleUserGameObjectData attackerData
                                        , BattleUserGameObjectData defenderData
                                        , bool bCheckAlive = true)
    {
        // A null argument leaves that side's stored data and list as they were, so one side can be
        // refreshed on its own.
        if (attackerData != null)
        {
            m_AttackerData = attackerData;
            l_existPlayerShips.Clear();

            // Walks each entry of m_ShipObjects and keeps its value. Null ships are always
            // skipped; ships that are not alive are skipped only when bCheckAlive is true.
            var iter = m_AttackerData.m_ShipObjects.GetEnumerator();
            while (iter.MoveNext())
            {
                ReplayScenePhase2Ship it = iter.Current.Value;
                if (it != null)
                {
                    if (bCheckAlive == true && it.IsAlive() == false)
                        continue;
                    l_existPlayerShips.Add(it);
                }
            }
        }
   
        if (defenderData != null)
        {
            m_DefenderData = defenderData;
            l_existEnemyShips.Clear();

            var iter = m_DefenderData.m_ShipObjects.GetEnumerator();
            while (iter.MoveNext())
            {
                ReplayScenePhase2Ship it = iter.Current.Value;
                if (it != null)
                {
                    if (bCheckAlive == true && it.IsAlive() == false)
                        continue;
                    l_existEnemyShips.Add(it);
                }
            }
        }

        // Re-applies the offsets for the current state; if m_bFovAnim is still true from the last
        // state change, this also starts another FOV tween.
        SetCamOffset();        
    }

    void Start()
    {
    }

    /// <summary>
    /// Each Mathf.Lerp clamps rate to 0..1, e.g. (0,0,0) to (10,20,-4) at 0.5 gives (5,10,-2), and
    /// a rate of 1.5 gives the end point.
    /// </summary>
    public Vector3 Vector3Lerp(Vector3 _vec1, Vector3 _vec2, float rate)
    {
        float x = Mathf.Lerp(_vec1.x, _vec2.x, rate);
        float y = Mathf.Lerp(_vec1.y, _vec2.y, rate);
        float z = Mathf.Lerp(_vec1.z, _vec2.z, rate);
        Vector3 pos = new Vector3(x, y, z);

        return pos;
    }

    // ReplayScenePhase2Ship 를 가진 리스트를 파라미터로 전달 받아 평균좌표를 구한다.
    public void GetAveragePosition(List<ReplayScenePhase2Ship> _list, ref Transform _gCenter)
    {
        // Moves the given Transform itself to the mean position of the non-null ships; a null list
        // or anchor, or a list with no non-null entries, leaves the anchor where it is.
        if (_gCenter != null && _list != null)
        {
            int listCount = 0;
            Vector3 posResult = new Vector3(0, 0, 0);
            for (int i = 0; i < _list.Count; i++)
            {
                if(_list[i] != null)
                {
                    posResult += _list[i].transform.position;
                    listCount += 1;
                }
            }

            // With exactly one entry the sum already equals the mean; e.g. ships at (0,0,0) and
            // (10,0,4) sum to (10,0,4), and dividing by 2 gives (5,0,2).
            if (listCount > 1)
            {
                posResult /= listCount;
            }
            if (listCount > 0)
            {
                _gCenter.position = posResult;
            }
        }
    }

    /// <summary>
    /// Same averaging as the ship overload, but it reads the Transforms directly; this version
    /// serves the attacker and target lists.
    /// </summary>
    public void GetAveragePosition(List<Transform> _list, ref Transform _gCenter)
    {
        if (_gCenter != null && _list != null)
        {
            int listCount = 0;
            Vector3 posResult = new Vector3(0, 0, 0);
            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i] != null)
                {
                    posResult += _list[i].position;
                    listCount += 1;
                }
            }

            if (listCount > 1)
            {
                posResult /= listCount;
            }
            if (listCount > 0)
            {
                _gCenter.position = posResult;
            }
        }
    }

    #region 시네머신 카메라 줌

    /// <summary>
    /// Applies a fixed offset preset and can tween the FOV from its current value. Index 3 and any
    /// unknown index fall to the default, which matches preset 0 (FOV 65); presets 1 and 4 tween to
    /// 75.
    /// </summary>
    public void SetP2CineCam(int typeIndex, bool fovAnim)
    {
        switch (typeIndex)
        {
            case 0:
                camConPosOffset = new Vector3(0, 30, 0);
                camLocalPosOffset = new Vector3(0, -15, -35);
                if (fovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 65, 0.1f));
                }
                break;
            case 1:
                camConPosOffset = new Vector3(0, 70, 0);
                camLocalPosOffset = new Vector3(0, -45, -75);
                if (fovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 75, 0.1f));
                }
                break;
            case 2:
                camConPosOffset = new Vector3(0, 26, 0);
                camLocalPosOffset = new Vector3(-0.5f, -20, -20);
                if (fovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 65, 0.1f));
                }
                break;
            case 4:
                camConPosOffset = new Vector3(0, 50, 0);
                camLocalPosOffset = new Vector3(0, -20, -80);
                if (fovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 75, 0.1f));
                }
                break;

            default:
                camConPosOffset = new Vector3(0, 30, 0);
                camLocalPosOffset = new Vector3(0, -15, -35);
                if (fovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 65, 0.1f));
                }
                break;
        }        
    }

    /// <summary>
    /// With incVal 0.1, val steps 0, 0.1, … up to about 1 with a 0.02 s wait between steps, so the
    /// FOV reaches end after roughly 0.2 s. The exact type check means a subclass of Camera runs
    /// nothing.
    /// </summary>
    public IEnumerator P2CineCamFOVAnim(Camera Cam, float startDelay, float start, float end, float incVal)
    {
        if (Cam.GetType() == typeof(Camera))
        {
            yield return YieldInstructionCache.WaitForSeconds(startDelay);

            float val = 0f;

            while (val <= 1f)
            {
                Cam.fieldOfView = Mathf.Lerp(start, end, val);
                yield return YieldInstructionCache.WaitForSeconds(0.02f);
                val += incVal;
            }

            yield return null;
        }
    }


    /// <summary>
    /// Start-up step run once from ChangeCineCamState: it sets a fixed offset, sets CamPosSpeed to
    /// end, and waits half a second so the rig can travel before the per-state offsets are applied.
    /// The remaining parameters are not read.
    /// </summary>
    public IEnumerator CamPosSpeedStartSet(float startDelay, float start, float end, float incVal
                                  , Camera Cam, float FOVstart, float FOVend)
    {
        yield return YieldInstructionCache.WaitForSeconds(startDelay);

        float val = 0f;
        Vector3 startVec3 = new Vector3(0,0,0);

        camConPosOffset = new Vector3(0, 32, 0);
        camLocalPosOffset = new Vector3(0, -25, -65);
        
        CamPosSpeed = end;

        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        // Clearing the handle after setting the flag lets ChangeCineCamState skip the start-up
        // path from now on.
        m_bInitCameraPos = true;
        _coCamPosStart = null;

        // Replaces the start-up offset with the one for whatever state was requested most
        // recently.
        SetCamOffset();
    }

    public void AfterTweenToCineCamPos()
    {
        // Enables the movement step in Update; ChangeCineCamState also sets this flag.
        CamAttach = true;
    }

    #endregion


    /// <summary>
    /// When the object is active, turning on CamOK enables the rotation step in Update. Otherwise
    /// the look target and rig snap back to their stored original positions.
    /// </summary>
    void OnEnable()
    {
        if (this.gameObject.activeSelf)
        {
            CamOK         = true;
        }
        else
        {
            CamOK                 = false;
            cineCamLookTarget.position = OriginalTargetPos;
            m_MyTransform.position          = OriginalCamPos;
        }
    }

    /// <summary>
    /// Stops tracked coroutines so they do not keep writing to this object's fields after it is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (_coP2CamFOV != null)
        {
            StopCoroutine(_coP2CamFOV);
            _coP2CamFOV = null;
        }
        if (_coCamPosStart != null)
        {
            StopCoroutine(_coCamPosStart);
            _coCamPosStart = null;
        }
    }



    /// <summary>
    /// Every state follows the group centre anchor and differs only in its offsets. For example,
    /// group view puts the rig 76 units above the anchor with the camera locally at (0,-62,-35), so
    /// the camera sits 14 units above it and 35 behind.
    /// </summary>
    void SetCamOffset()
    {
        switch (m_eCameraState)
        {
            case eCineCameraState.eTypeGroupView:
                CamAttachOBJ = m_CamCenterPos;
                camConPosOffset  = new Vector3(0, 76, 0);
                camLocalPosOffset = new Vector3(0, -62, -35);
                if (m_bFovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 65, 0.1f));
                }
                break;

            case eCineCameraState.eTypeFocusView:
                CamAttachOBJ = m_CamCenterPos;
                camConPosOffset  = new Vector3(0, 44, 0);
                camLocalPosOffset = new Vector3(-0.5f, -38, -6);
                if (m_bFovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 65, 0.1f));
                }
                break;

            case eCineCameraState.eTypeMultipleTargetView:
                CamAttachOBJ = m_CamCenterPos;
                camConPosOffset  = new Vector3(0, 57, 0);
                camLocalPosOffset = new Vector3(0, -47, -15);
                if (m_bFovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 65, 0.1f));
                }
                break;

            case eCineCameraState.eTypeSelectAttack:
                CamAttachOBJ = m_CamCenterPos;
                camConPosOffset  = new Vector3(0, 70, 0);
                camLocalPosOffset = new Vector3(0, -55, -35);
                if (m_bFovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 65, 0.1f));
                }
                break;

            default:
                CamAttachOBJ = m_CamCenterPos;
                camConPosOffset  = new Vector3(0, 30, 0);
                camLocalPosOffset = new Vector3(0, -15, -35);
                if (m_bFovAnim)
                {
                    StartCoroutine(P2CineCamFOVAnim(CineCam, 0f, CineCam.fieldOfView, 65, 0.1f));
                }
                break;
        }
    }


    /// <summary>
    /// Group view averages the living-ship lists and skips an empty side. The other three states
    /// average the attacker and target lists, and an empty list leaves its anchor in place.
    /// </summary>
    void CameraSetTarget()
    {
        switch (m_eCameraState)
        {
            case eCineCameraState.eTypeGroupView:
                if (l_existPlayerShips != null && l_existPlayerShips.Count > 0)
                {
                    GetAveragePosition(l_existPlayerShips, ref m_CamCenterPos);
                }
                if (l_existEnemyShips != null && l_existEnemyShips.Count > 0)
                {
                    GetAveragePosition(l_existEnemyShips, ref m_LookTargetPos);
                }
                break;

            case eCineCameraState.eTypeFocusView:
                GetAveragePosition(m_MultipleAttackerList, ref m_CamCenterPos);
                GetAveragePosition(m_MultipleTargetList, ref m_LookTargetPos);
                break;

            case eCineCameraState.eTypeMultipleTargetView:
                GetAveragePosition(m_MultipleAttackerList, ref m_CamCenterPos);
                GetAveragePosition(m_MultipleTargetList, ref m_LookTargetPos);
                break;

            case eCineCameraState.eTypeSelectAttack:
                GetAveragePosition(m_MultipleAttackerList, ref m_CamCenterPos);
                GetAveragePosition(m_MultipleTargetList, ref m_LookTargetPos);
                break;

            default:
                break;
        }
    }



    /// <summary>
    /// Runs the rotation step when CamOK is set and the movement step when CamAttach is set, then
    /// reads the debug keys. It returns early when no camera is assigned.
    /// </summary>
    public void Update()
    {
        if (CineCam == null)
            return;

        if (m_bInitCameraPos == false)
        {
            CameraSetTarget();
            return;
        }

        // Squared distance between the two anchors, used with thresholds 900 (30 units) for
        // rotation and 100 (10 units) for movement.
        float vecPow = (m_CamCenterPos.position - m_LookTargetPos.position).sqrMagnitude;

        // 시작좌표를 보여주기 위한 영역
        if (CamOK == true)
        {
            // In group view, or when the anchors are more than 30 units apart, the rig turns fully
            // toward the look anchor at Rotspeed degrees per second.
            if ((m_eCameraState == eCineCameraState.eTypeGroupView) || vecPow > 900)
            {
                if (cineCamLookTarget != null)
                {
                    Quaternion rotation = Quaternion.LookRotation(m_LookTargetPos.position - m_MyTransform.position);
                    m_MyTransform.rotation = Quaternion.RotateTowards(m_MyTransform.rotation, rotation, Rotspeed * Time.deltaTime);
                }
            }
            else
            {
                if (cineCamLookTarget != null)
                {
                    // Close-range case: only the yaw follows the look anchor, at 30% of Rotspeed,
                    // while pitch and roll keep their current values.
                    Vector3 Aim = (Quaternion.LookRotation(m_LookTargetPos.position - m_MyTransform.position)).eulerAngles;
                    Vector3 Plz = m_MyTransform.rotation.eulerAngles;
                    Quaternion rotation = Quaternion.Euler(Plz.x, Aim.y, Plz.z);
                    m_MyTransform.rotation = Quaternion.RotateTowards(m_MyTransform.rotation, rotation, Rotspeed * Time.deltaTime * 0.3f);
                }
            }
        }

        if (CamAttach == true)
        {     
            CameraSetTarget();

            // Movement runs in group view or when the anchors are more than 10 units apart;
            // otherwise the rig holds still but CamMoveEnd is still updated.
            if ((m_eCameraState == eCineCameraState.eTypeGroupView) || vecPow > 100)
            {
                float moveSpeed = Time.deltaTime;

                CineCam.transform.localPosition =Vector3.MoveTowards(CineCam.transform.localPosition, camLocalPosOffset, CamPosSpeed * moveSpeed);
                m_MyTransform.position = Vector3.MoveTowards(m_MyTransform.position, CamAttachOBJ.position + camConPosOffset, CamPosSpeed * moveSpeed);

                // X and Z of the look target ease toward the look anchor with smooth time
                // LPsmoothDamp, and Y snaps to the anchor. Both calls share LTarPosSpeed as their
                // velocity.
                float lpPosX = Mathf.SmoothDamp(cineCamLookTarget.position.x, m_LookTargetPos.position.x, ref LTarPosSpeed, LPsmoothDamp);
                float lpPosZ = Mathf.SmoothDamp(cineCamLookTarget.position.z, m_LookTargetPos.position.z, ref LTarPosSpeed, LPsmoothDamp);

                cineCamLookTarget.position = new Vector3(lpPosX, m_LookTargetPos.position.y, lpPosZ);
            }

            // Compares the rig with its goal position; a squared distance of 10 or less, about
            // 3.16 units, counts as arrived.
            float camEndPosPow = (CamAttachOBJ.position + camConPosOffset - m_MyTransform.position).sqrMagnitude;
            if (camEndPosPow <= 10)
            {
                CamMoveEnd = true;
            }
            else
            {
                CamMoveEnd = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Debug.Log("함선리스트를 그룹센터 리스트로!!");
        }

        //연습용 임시 코딩!!

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (targetLPIndex >= EnemyPlateObj.Length)
            {
                targetLPIndex = 0;
            }
            else
            {
                targetLPIndex++;
            }
        }


        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            int tempTarIndex = targetLPIndex - 1;
            if (tempTarIndex < 0)
            {
                tempTarIndex = EnemyPlateObj.Length;
            }
            targetLPIndex = tempTarIndex;
        }

        // Q returns the follow anchor to the group centre, and W follows the player plate chosen
        // by targetCPIndex.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            CamAttachOBJ = m_CamCenterPos;
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            CamAttachOBJ = playerPlateObj[targetCPIndex];
        }

        // Space plays a one-second DOTween rotation shake on the camera, with strength 1 and
        // vibrato 10.
        if (Input.GetKeyDown(KeyCode.Space))
            {
                CineCam.transform.DOShakeRotation(1f, 1f, 10, 90);
            }

        // A, S and D apply presets 0, 1 and 2 with an FOV tween.
        if (Input.GetKeyDown(KeyCode.A))
        {
            SetP2CineCam(0, true);
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            SetP2CineCam(1, true);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            SetP2CineCam(2, true);
        }

        // T switches the replay time scale between 1 and 0.2.
        if (Input.GetKeyDown(KeyCode.T))
        {
            if (ReplayBattle.CurTimeScale == 1)
                ReplayBattle.SetTimeScale(0.2f);
            else
                ReplayBattle.SetTimeScale(1f);
        }
               
        // Keypad 1 to 5 point the look anchor at the enemy ship with that index, and each key
        // needs l_existEnemyShips to hold more items than its index. Keypad 1 uses the ship's
        // parent transform, while keys 2 to 5 use the ship's own transform.
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            targetLPIndex = 0;
            m_LookTargetPos = l_existEnemyShips[targetLPIndex].gameObject.transform.parent.transform;

            Debug.Log("Num 1 Key: " + l_existEnemyShips[targetLPIndex].gameObject.transform);
        }
        

        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            targetLPIndex = 1;
            m_LookTargetPos = l_existEnemyShips[targetLPIndex].gameObject.transform;
        }
        

        if (Input.GetKeyDown(KeyCode.Keypad3))
        {
            targetLPIndex = 2;
            m_LookTargetPos = l_existEnemyShips[targetLPIndex].gameObject.transform;
        }
        

        if (Input.GetKeyDown(KeyCode.Keypad4))
        {
            targetLPIndex = 3;
            m_LookTargetPos = l_existEnemyShips[targetLPIndex].gameObject.transform;
        }

        if (Input.GetKeyDown(KeyCode.Keypad5))
        {
            targetLPIndex = 4;
            m_LookTargetPos = l_existEnemyShips[targetLPIndex].gameObject.transform;
        }

        // Z, X, C, V and B pick entry 0 to 4 as the follow anchor: the entry from
        // playerPlateCamObj while Left Shift is held, otherwise the one from playerPlateObj.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            if (Input.GetKey(KeyCode.LeftShift))
            {
                targetCPIndex = 0;
                CamAttachOBJ  = playerPlateCamObj[targetCPIndex];
            }
            else
            {
                targetCPIndex = 0;
                CamAttachOBJ  = playerPlateObj[targetCPIndex];
            }
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            if (Input.GetKey(KeyCode.LeftShift))
            {
                targetCPIndex = 1;
                CamAttachOBJ  = playerPlateCamObj[targetCPIndex];
            }
            else
            {
                targetCPIndex = 1;
                CamAttachOBJ  = playerPlateObj[targetCPIndex];
            }
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            if (Input.GetKey(KeyCode.LeftShift))
            {
                targetCPIndex = 2;
                CamAttachOBJ  = playerPlateCamObj[targetCPIndex];
            }
            else
            {
                targetCPIndex = 2;
                CamAttachOBJ  = playerPlateObj[targetCPIndex];
            }
        }

        if (Input.GetKeyDown(KeyCode.V))
        {
            if (Input.GetKey(KeyCode.LeftShift))
            {
                targetCPIndex = 3;
                CamAttachOBJ  = playerPlateCamObj[targetCPIndex];
            }
            else
            {
                targetCPIndex = 3;
                CamAttachOBJ  = playerPlateObj[targetCPIndex];
            }
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            if (Input.GetKey(KeyCode.LeftShift))
            {
                targetCPIndex = 4;
                CamAttachOBJ  = playerPlateCamObj[targetCPIndex];
            }
            else
            {
                targetCPIndex = 4;
                CamAttachOBJ  = playerPlateObj[targetCPIndex];
            }
        }
    }

    /// <summary>
    /// Shows the camera, enables following and records the state. The first call before start-up
    /// has finished only launches CamPosSpeedStartSet, which applies the per-state offsets once it
    /// completes.
    /// </summary>
    public void ChangeCineCamState(eCineCameraState eState, bool fovAnim)
    {
        CamAttach       = true;
        m_eCameraState  = eState;
        m_bFovAnim      = fovAnim;
        CineCam.gameObject.SetActive(true);

        if (m_bInitCameraPos == false)
        {
            // The handle check means calls made while start-up is still running only update the
            // state and FOV flag.
            if (_coCamPosStart == null)
            {
                // Jumps CamPosSpeed from its current value to 100; the other passed values are not
                // read.
                _coCamPosStart = StartCoroutine(CamPosSpeedStartSet(0f, 2100, 100, 0.01f, CineCam, CineCam.fieldOfView, 75));
            }
            return;
        }

        SetCamOffset();
    }


    /// <summary>
    /// Copies the attackers and the single missile target so that later changes to the caller's
    /// list do not move the anchors.
    /// </summary>
    public void SetFocusViewTarget(List<Transform> attackerTransformList, Transform missileTargetTransform)
    {
        m_MultipleAttackerList.Clear();
        for (int i = 0; i < attackerTransformList.Count; ++i)
        {
            m_MultipleAttackerList.Add(attackerTransformList[i]);
        }

        m_MultipleTargetList.Clear();
        m_MultipleTargetList.Add(missileTargetTransform);

        ChangeCineCamState(eCineCameraState.eTypeFocusView, true);
    }

    public void SetMultipleTargetView(List<Transform> attackerTransformList, List<Transform> targetTransformList)
    {
        m_MultipleAttackerList.Clear();
        for (int i = 0; i < attackerTransformList.Count; ++i)
        {
            m_MultipleAttackerList.Add(attackerTransformList[i]);
        }

        m_MultipleTargetList.Clear();
        for (int i = 0; i < targetTransformList.Count; ++i)
        {
            m_MultipleTargetList.Add(targetTransformList[i]);
        }

        ChangeCineCamState(eCineCameraState.eTypeMultipleTargetView, true);
    }

    /// <summary>
    /// Tracks one attacker against one defender; ChangeSelectAttackTarget can then swap the
    /// defender without changing the state or restarting the FOV tween.
    /// </summary>
    public void SetSelectAttackTargetView(Transform attackerTransform, Transform defenderTransform)
    {
        m_MultipleAttackerList.Clear();
        m_MultipleAttackerList.Add(attackerTransform);

        m_MultipleTargetList.Clear();
        m_MultipleTargetList.Add(defenderTransform);

        ChangeCineCamState(eCineCameraState.eTypeSelectAttack, true);
    }

    public void ChangeSelectAttackTarget(Transform defenderTransform)
    {
        // Takes effect on the next frame in which CameraSetTarget runs, provided the state is one
        // of the list-based views.
        m_MultipleTargetList.Clear();
        m_MultipleTargetList.Add(defenderTransform);
    }

    /// <summary>
    /// Select-attack mode uses the same lists, but this method still returns false for it.
    /// </summary>
    public bool IsRunFocusView()
    {
        if(m_eCameraState == eCineCameraState.eTypeFocusView || m_eCameraState == eCineCameraState.eTypeMultipleTargetView)
        {
            return true;
        }

        return false;
    }
}
