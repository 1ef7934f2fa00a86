/*
 * Animates an island (a field building) flying from one field cell to another, and keeps the field
 * map in sync before and after the flight. MoveBuilding records the endpoints and runs
 * OnPostProcess, which clips the path to what the camera can see and calls PostIsleSet to add or
 * remove field instances. It then starts one of two coroutine chains: coMoveIsleProcess for the
 * local user's own island, or coMoveIsleProcessOther for others. Both chains combine coUpIsle,
 * coMoveIsle and coDownIsle, and every path ends in ReleaseToPool. ReleaseToPool restores the
 * field state, runs reserved field work and removes this component. Static lists and flags carry
 * state shared across instances.
 */
using GameLogic.Field;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BuildingMove : MonoBehaviour
{
    /// <summary>
    /// Field record of the moving island; uid, fieldType, x/y and realKind are read throughout, so
    /// SetBuildingInfo must be called before MoveBuilding.
    /// </summary>
    private GameLogic.Field.FieldObjBuilder _cInfo;
    private bool _bAssault;
    private bool _bOnlyMove;
    /// <summary>
    /// Set on the first ReleaseToPool so later calls, from the field change event or from a
    /// coroutine exit, return early.
    /// </summary>
    private bool _bOnceExcute;
    private bool _bMyselfIsle;

    private Vector3 _fromPosition;
    private Vector3 _toPosition;
    /// <summary>
    /// Unclipped endpoints kept for field lookups and the final landing, while
    /// _fromPosition/_toPosition are rewritten per flight leg.
    /// </summary>
    private Vector3 _initFromPosition;
    private Vector3 _initToPosition;

    /// <summary>
    /// Every effect spawned through the Show* helpers, so ReleaseToPool can return all of them to
    /// FXManager at once.
    /// </summary>
    private List<_SimpleFx> FiredFxList = new List<_SimpleFx>();
    /// <summary>
    /// Registered with Territory in MoveBuilding so a field start or clear calls ReleaseToPool.
    /// </summary>
    private FieldEventDelegate _releaseToPool = new FieldEventDelegate();

    /// <summary>
    /// UIDs of islands currently in an assault flight, shared by all instances; a non-assault move
    /// of a listed island waits before starting.
    /// </summary>
    static public List<long> listAssaultIsle_UID = new List<long>();

    /// <summary>
    /// Raised by coMoveIsleProcess for the local user's island and cleared in ReleaseToPool; they
    /// gate camera shakes.
    /// </summary>
    public static bool MyselfIsleMove { get; private set; }
    public static bool MyselfAssultIsleMove { get; private set; }

    private bool _showToMove = true;
    private bool _showFromMove = true;

    /// <summary>
    /// Length of the visible flight segment when one endpoint is off screen, e.g. a 30-unit move
    /// whose start is off screen begins 12 units short of the target.
    /// </summary>
    private const float waitIsleDist = 12f;
    private const float waitMyslefIsleDist = 6f;
    /// <summary>
    /// Units per second in coMoveIsle, so a 12-unit leg takes 0.4 seconds.
    /// </summary>
    private const float moveSpeed = 30f;

    private const float isleUpTime = 0.3f;		// 위로 리프트가 올라가는 시간
    private const float isleDownTime = 0.1f;		// 리프트가 착지하기까지 

    private System.Action _completeFunc;

    #region EmployFieldWork...

    /// <summary>
    /// Actions queued for the local user's assault; ReleaseToPool runs them only when the own
    /// island's assault move finishes, and clears the list whenever the own island's move was not
    /// move-only.
    /// </summary>
    static List<System.Action> s_myselfFieldWorkList = new List<System.Action>();

    public static void ReserveMyselfAssaultFieldWork(System.Action fieldWorkFunc)
    {
        s_myselfFieldWorkList.Add(fieldWorkFunc);
    }

    #endregion EmployFieldWork...

    /// <summary>
    /// Fixed 0.25 seconds; also used, plus 4 seconds, as the wait before a move of an island that
    /// is in an assault flight.
    /// </summary>
    private float CalculateWaitTime()
    {
        return 0.25f;
    }

	public void SetBuildingInfo( GameLogic.Field.FieldObjBuilder cInfo )
	{
		_cInfo = cInfo;
	}

    public void SetGoToAssault( bool bAssault )
    {
        _bAssault = bAssault;
    }

	/// <summary>
	/// Entry point, run as a coroutine. The optional delay comes before any state changes, so the
	/// island stays untouched until it ends. compFunc is invoked only at the end of coDownIsle.
	/// </summary>
	public IEnumerator MoveBuilding( Vector3 from, Vector3 to, bool forAssault, float delay = 0f, System.Action compFunc = null )
    {
        _completeFunc = compFunc;

        if (delay > 0f)
            yield return YieldInstructionCache.WaitForSeconds(delay);

        _releaseToPool.OnEvent = ReleaseToPool;
		_releaseToPool.FireFlag = FieldEventType.eFieldOnStart | FieldEventType.eFieldOnClear;
		// Registering before any flight starts lets a field change end the animation through
		// ReleaseToPool at any later point.
		NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent( _releaseToPool );

		_bOnlyMove = !forAssault;
		_initFromPosition = _fromPosition = from;
		_initToPosition = _toPosition = to;

        // Must run after the positions are stored, because it clips them to the camera view and
        // updates the field instances.
        OnPostProcess();

        _bMyselfIsle = _cInfo.uid == NrTSingleton<User>.Instance.UID;

        if (forAssault)
        {
            listAssaultIsle_UID.Add(_cInfo.uid);
        }
        else
        {
            // Waits 4.25 seconds once per matching entry, so an island listed twice would wait 8.5
            // seconds.
            for (int i = 0; i < listAssaultIsle_UID.Count; ++i)
            {
                if( listAssaultIsle_UID[i] == _cInfo.uid )
                {
                    yield return YieldInstructionCache.WaitForSeconds( CalculateWaitTime() + 4f );
                }
            }
        }

        // The own island takes the camera-following chain only for move-only or assault moves;
        // other cases, and all foreign islands, use coMoveIsleProcessOther.
        if (_bMyselfIsle)
        {
            if (!_bOnlyMove && !_bAssault)
            {
                // 상대방 섬을 우리 섬에서 뿌려주는 건
                if( gameObject.activeInHierarchy )
                    StartCoroutine(coMoveIsleProcessOther());
                else
                    ReleaseToPool();
            }
            else
            {
                if (gameObject.activeInHierarchy)
                    StartCoroutine(coMoveIsleProcess());
                else
                    ReleaseToPool();
            }
        }
        else
        {
            if( gameObject.activeInHierarchy )
                StartCoroutine(coMoveIsleProcessOther());
            else
                ReleaseToPool();
        }
    }

    #region Fx

    /// <summary>
    /// Parents the effect under the named child; fTime of zero picks an unmanaged instance, any
    /// other value a managed one with that time.
    /// </summary>
    GameObject ShowFx(Recycler.KIND_OBJ fxKind, string parent, float fTime = 0f)
    {
        _SimpleFx fieldFx = new _SimpleFx();

        if (fTime == 0f)
            fieldFx.fxGo = FXManager.Instance.AcquireInstance(fxKind, transform.FindChildRecursive(parent).gameObject);
        else
            fieldFx.fxGo = FXManager.Instance.AcquireInstanceManaged(fxKind, transform.FindChildRecursive(parent).gameObject, fTime);

        fieldFx.fxKind = fxKind;

        FiredFxList.Add(fieldFx);
        return fieldFx.fxGo;
    }

    /// <summary>
    /// Parents the effect under the field map object and assigns the named child's world position
    /// as the effect's localPosition.
    /// </summary>
    GameObject ShowFxPosition(Recycler.KIND_OBJ fxKind, string parent)
    {
        _SimpleFx fieldFx = new _SimpleFx();

        fieldFx.fxGo = FXManager.Instance.AcquireInstance(fxKind, FieldMapManager.Get(_cInfo.fieldType).gameObject);
        fieldFx.fxGo.transform.localPosition = transform.FindChildRecursive(parent).position;

        fieldFx.fxKind = fxKind;

        FiredFxList.Add(fieldFx);
        return fieldFx.fxGo;
    }

    /// <summary>
    /// Same placement as the two-argument overload but always acquires a managed instance, even
    /// when fTime is 0.
    /// </summary>
    GameObject ShowFxPosition(Recycler.KIND_OBJ fxKind, string parent, float fTime)
    {
        _SimpleFx fieldFx = new _SimpleFx();

        fieldFx.fxGo = FXManager.Instance.AcquireInstanceManaged(fxKind, FieldMapManager.Get(_cInfo.fieldType).gameObject, fTime);
        fieldFx.fxGo.transform.localPosition = transform.FindChildRecursive(parent).position;

        fieldFx.fxKind = fxKind;

        FiredFxList.Add(fieldFx);
        return fieldFx.fxGo;
    }


    /// <summary>
    /// Places the effect at the given position local to the field map object, choosing unmanaged or
    /// managed acquisition the same way ShowFx does.
    /// </summary>
    GameObject ShowFxPosition(Recycler.KIND_OBJ fxKind, Vector3 position, float fTime = 0f)
    {
        GameLogic.Field.FieldType type = NrTSingleton<User>.Instance.Field_Type;
        _SimpleFx fieldFx = new _SimpleFx();

        if (fTime == 0f)
            fieldFx.fxGo = FXManager.Instance.AcquireInstance(fxKind, FieldMapManager.Get(_cInfo.fieldType).gameObject);
        else
            fieldFx.fxGo = FXManager.Instance.AcquireInstanceManaged(fxKind, FieldMapManager.Get(_cInfo.fieldType).gameObject, fTime);

        fieldFx.fxGo.transform.localPosition = position;

        fieldFx.fxKind = fxKind;

        FiredFxList.Add(fieldFx);
        return fieldFx.fxGo;
    }

    void HideFx(Recycler.KIND_OBJ fxKind, GameObject fxGo)
    {
        FXManager.Instance.ReleaseInstance(fxKind, fxGo);

        // Removes only the first entry matching both kind and object; an effect not in the list is
        // still released.
        _SimpleFx remFx = FiredFxList.Find((_SimpleFx simpleFx) => { if (simpleFx.fxKind == fxKind && simpleFx.fxGo == fxGo) return true; return false; });

        if (remFx != null)
            FiredFxList.Remove(remFx);
    }

    /// <summary>
    /// Releases every tracked effect, whether it came from an unmanaged or a managed acquisition,
    /// then empties the list.
    /// </summary>
    void ReleaseAllFx()
    {
        foreach (var p in FiredFxList)
        {
            FXManager.Instance.ReleaseInstance(p.fxKind, p.fxGo);
        }

        FiredFxList.Clear();
    }

    #endregion Fx

    /// <summary>
    /// Toggles the child named "Off" anywhere under go; a null object or a missing child is
    /// ignored.
    /// </summary>
    public static void SetCastleOff( GameObject go, bool value )
    {
        if (go)
        {
            Transform Off = go.transform.FindChildRecursive("Off");

            if (Off)
            {
                Off.gameObject.SetActive(value);
            }
        }
    }

    // 이 함수 파라미터로 값이 들어와도 되고, ReserveFieldChangeEvent함수에 의해, 필드가 변경될 때 알아서 호출 된다.
    public void ReleaseToPool(int value = 0 )
    {
		// Unregistering before the _bOnceExcute check means repeated calls keep removing the event
		// before they return early.
		NrTSingleton<Territory>.Instance.RemoveFieldChangeEvent( _releaseToPool );

        GameLogic.Field.FieldType type = NrTSingleton<User>.Instance.Field_Type;

        if (_bOnceExcute)
            return;

        // Calls ShakeCamera with zero intensity and decay when this move had set the shake flags,
        // before the flags are cleared below.
        if ( MyselfIsleMove || (MyselfAssultIsleMove && _bAssault) )
            GameCameraController.Instance.ShakeCamera(0f, 0f);

        _bOnceExcute = true;

        MyselfIsleMove = false;
        MyselfAssultIsleMove = false;

        // 섬이 안 움직이면 표시를 해주고 ( Only 이동일 떈 반대 )
        if (_bOnlyMove || _bAssault)
        {
            // Reveals the instance at the island's own cell, which PostIsleSet added hidden for
            // move-only and assault moves.
            var info = FieldMapManager.Get(_cInfo.fieldType).fManager.GetFieldObject(_cInfo.x, _cInfo.y);
            if (null != info)
                info.gameObject.SetActive(true);
        }

        if (!_bOnlyMove)
        {
            // 이동만 하는게 아니면..
            if (_bAssault)
            {
                // Assault: the source cell's building is put into its result state and the target
                // cell refreshes its state.
                var info = FieldMapManager.Get(_cInfo.fieldType).fManager.GetFieldObject((int)_initFromPosition.x, (int)_initFromPosition.z);
                if (null != info)
                {
                    info.foBuild.assalutState = AssalutState.stateResult;
                }

                var infoTo = FieldMapManager.Get(_cInfo.fieldType).fManager.GetFieldObject((int)_initToPosition.x, (int)_initToPosition.z);
                if (null != infoTo)
                {
                    infoTo.UpdateState();
                }
            }
            else
            {
                // Plain relocation: the target cell's assault state and timer are cleared, and its
                // tint goes back to opaque white.
                var info = FieldMapManager.Get(_cInfo.fieldType).fManager.GetFieldObject((int)_initToPosition.x, (int)_initToPosition.z);
                if (null != info)
                {
                    info.foBuild.assalutState = AssalutState.none;
                    info.SetTimeInfo( null );
                    info.UpdateState();

                    ChangeIsleColor(info.gameObject, "Center", new Color(1f, 1f, 1f, 1f));
                }
            }
        }

        ReleaseAllFx();

        // Undoes OnPostProcess: layer back to C1, head-up and castle info shown again, On hidden
        // and Off shown.
        gameObject.transform.SetLayersRecursively("C1");

        Transform DM_Headup = gameObject.transform.FindChildRecursive("DM_Headup");
        if (DM_Headup)
        {
            DM_Headup.gameObject.SetActive(true);
        }

        Transform On = gameObject.transform.FindChildRecursive("On");
        if (On)
        {
            On.gameObject.SetActive(false);
        }

        Transform Off = gameObject.transform.FindChildRecursive("Off");
        if (Off)
        {
            Off.gameObject.SetActive(true);
        }

        Transform DM_CastleInfo = gameObject.transform.FindChildRecursive("DM_CastleInfo");
        if (DM_CastleInfo)
        {
            DM_CastleInfo.SetLayersRecursively( "C4" );
            DM_CastleInfo.gameObject.SetActive(true);
        }
        // Returns the island's game object to the recycler, then Destroy(this) removes only this
        // component.
        RecycleManager.Instance.ReleaseInstance(_cInfo.realKind, gameObject);

        // 내 자신이라면 필드에서 진행시켜놓은 작업을 완수 하도록 한다.
        if (_bMyselfIsle && !_bOnlyMove)
        {
            if( _bAssault )
            {
                foreach (var fieldWork in s_myselfFieldWorkList)
                {
                    fieldWork();
                }
            }
            s_myselfFieldWorkList.Clear();
        }

        // 진행이 끝났으면 없애주던지...
        for (int i = 0; i < listAssaultIsle_UID.Count; ++i)
        {
            // Removes one entry for this UID, so the list loses one entry per finished move.
            if (listAssaultIsle_UID[i] == _cInfo.uid)
            {
                listAssaultIsle_UID.Remove(listAssaultIsle_UID[i]);
                break;
            }
        }

        // Cleared so a later call cannot invoke the completion callback.
        _completeFunc = null;

        Destroy(this);
    }

    #region MoveProcess..

    // 위로 올라가는 것은 목표한 방향성에 따른 결정이 되어야 한다.
    IEnumerator coUpIsle()
    {
        // Warp effects at the DM_FX and DM_FX_Bottom anchors, scaled to those anchors' local
        // scale, or to one where an anchor is missing.
        GameObject castleMove = ShowFxPosition(Recycler.KIND_OBJ.OBJ_FxWarp, "DM_FX", 0f);
        GameObject castleMoveBottom = ShowFxPosition(Recycler.KIND_OBJ.OBJ_FxWarpBottom, "DM_FX_Bottom", 0f);

        // DM_FX_Bottom
        Vector3 bottomlocalScale = Vector3.one;
        Vector3 localScale = Vector3.one;

        Transform DM_FX = transform.FindChildRecursive( "DM_FX" );
        if (DM_FX)
        {
            localScale = DM_FX.localScale;
        }

        Transform DM_FX_Bottom = transform.FindChildRecursive("DM_FX_Bottom");
        if (DM_FX_Bottom)
        {
            bottomlocalScale = DM_FX_Bottom.localScale;
        }

        castleMove.transform.localScale = localScale;
        castleMoveBottom.transform.localScale = bottomlocalScale;

        GameObject dirFX = ShowFxPosition(Recycler.KIND_OBJ.OBJ_FxWarpDirection, "DM_FX_Bottom", 0f);
        dirFX.transform.localScale = bottomlocalScale;
        // Points the direction effect at the current _toPosition, so callers must set the leg's
        // target before starting this coroutine.
        Vector3 targetDir = _toPosition - gameObject.transform.position;

        Quaternion rotation = Quaternion.LookRotation(targetDir);
        dirFX.transform.rotation = rotation;
        AudioManager.Instance.Play3DSound(gameObject, "event_strike_ready");

        Transform Center = gameObject.transform.FindChildRecursive("Center");
        Animator centerAni = Center.GetComponent<Animator>();

        // animation 을 돌리려면 gameModel(Castle)을 잠시 껐다 켜줄 필요가 있다.
        Center.gameObject.SetActive(false);
        Center.gameObject.SetActive(true);
        centerAni.enabled = true;

        // About one second in total: shake after 0.2 seconds, then after 0.8 more the animator is
        // rebound and disabled, and the On/Off markers are hidden.
        yield return YieldInstructionCache.WaitForSeconds(0.2f);

        if ( MyselfIsleMove || (MyselfAssultIsleMove && _bAssault) )
            GameCameraController.Instance.ShakeCamera(5.1f, 2.4f);

        Transform On = gameObject.transform.FindChildRecursive("On");
        Transform Off = gameObject.transform.FindChildRecursive("Off");
        yield return YieldInstructionCache.WaitForSeconds( 0.8f );

        centerAni.Rebind();
        centerAni.enabled = false;

        if (On)
        {
            On.gameObject.SetActive(false);
        }

        if (Off)
        {
            Off.gameObject.SetActive(false);
        }

        Vector3 flyTargetPosition = this.gameObject.transform.localPosition;
        Vector3 startPosition = this.gameObject.transform.localPosition;
        // Start and target are both the current local position, so this time is zero, the loop
        // below ends at once and the island stays in place.
        float totalMoveTime = (flyTargetPosition - startPosition).magnitude;

        float arriveTime = totalMoveTime + Time.time;
        float startTime = Time.time;

        while (arriveTime > Time.time)
        {
            yield return null;
        }

        this.gameObject.transform.localPosition = flyTargetPosition;
	}

	/// <summary>
	/// Landing: shows the casting effect at the final cell, waits, shakes once, restores Off, snaps
	/// to _toPosition, waits 2 seconds, then invokes the completion callback.
	/// </summary>
	private IEnumerator coDownIsle()
    {
        // DM_FX_Bottom
        Vector3 localScale = Vector3.one;
        Vector3 localPosition = new Vector3( 0f, 0f, 0f );

        Transform DM_FX_Bottom = transform.FindChildRecursive("DM_FX_Bottom");
        if (DM_FX_Bottom)
        {
            localPosition = DM_FX_Bottom.localPosition;
            localScale = DM_FX_Bottom.localScale;
        }

        // Offset by DM_FX_Bottom's local position so the effect lines up with the island's base at
        // the destination.
        GameObject fieldAssaultCasting = ShowFxPosition(Recycler.KIND_OBJ.OBJ_FieldAssaultCasting_02, _toPosition + localPosition, 4f);
        fieldAssaultCasting.transform.localScale = localScale;

        yield return YieldInstructionCache.WaitForSeconds(isleDownTime);

        Vector3 startPosition = this.gameObject.transform.localPosition;
        // Distance divided by 10 only sets how long the loop below waits; the island itself is not
        // moved until the snap after the loop.
        float totalMoveTime = ((_toPosition - startPosition).magnitude / 10f);

        float arriveTime = totalMoveTime + Time.time;
        float startTime = Time.time;

        bool bSwapDummy = false;

        Transform On = gameObject.transform.FindChildRecursive("On");
        Transform Off = gameObject.transform.FindChildRecursive("Off");

        while (arriveTime > Time.time)
        {
            // 내려오는 것처럼 보이고 내려가는 시점에 내려가는 것처럼 보인다.
            if ( !bSwapDummy && (Time.time - startTime) > isleDownTime)
            {
                if ( MyselfIsleMove || (MyselfAssultIsleMove && _bAssault) )
                    GameCameraController.Instance.ShakeCamera(6f, 8f);
                bSwapDummy = true;
            }

            yield return null;
        }

        if (Off)
            Off.gameObject.SetActive(true);

        AudioManager.Instance.Play3DSound(gameObject, "event_strike_down");

        // Snaps to _toPosition, which callers reset to the unraised _initToPosition beforehand,
        // removing the 2-unit camera-up offset of the flight.
        this.gameObject.transform.localPosition = _toPosition;

        yield return YieldInstructionCache.WaitForSeconds(2.0f);

        _completeFunc?.Invoke();
    }

    // 섬을 이동시키는 부분
    private IEnumerator coMoveIsle( bool needCameraMove, bool fireWarpFx )
    {
        // 비활성화 상태면 코루틴이 돌지 않으니, 아래 코루틴에서는 리턴값을 지정 해 놓지 않았다.
        // 즉, 비활성화 상태면 리턴도 없다. 코루틴 만들때 이 점 유의 해서 처리 할 것.
		if (fireWarpFx)
			AudioManager.Instance.Play3DSound(gameObject, "event_strike_move");

		// Moves by Lerp over distance / moveSpeed seconds; each frame sets the position before
		// yielding.
		Vector3 startPosition = this.gameObject.transform.localPosition;

        // Half of the starting distance, compared each frame with the remaining distance to decide
        // the single camera retarget.
        var initHalfDist = ( (_toPosition - startPosition).magnitude * 0.5f);
        float totalMoveTime = ((_toPosition - startPosition).magnitude / moveSpeed);

        float arriveTime = totalMoveTime + Time.time;
        float startTime = Time.time;

        bool bMoveCamera = false;

        while (arriveTime > Time.time)
        {
            Vector3 targetPos = Vector3.Lerp(startPosition, _toPosition, (Time.time - startTime) / totalMoveTime);

            if (needCameraMove)
            {
                var halfDist = (_toPosition - targetPos).magnitude;
                if (!bMoveCamera && initHalfDist <= halfDist)
                {
                    // bMoveCamera makes SetTargetPos run at most once per leg, aimed at the
                    // unclipped destination.
                    bMoveCamera = true;
                    GameCameraController.Instance.SetTargetPos(_initToPosition, true, true);
                }
            }

            this.gameObject.transform.localPosition = targetPos;

            yield return null;
        }

        yield return null;
    }

    #endregion MoveProcess..

    /// <summary>
    /// Places the island at the start, hides its info UI, then shortens the path when an endpoint
    /// is off camera, and finally updates the field instances.
    /// </summary>
    void OnPostProcess()
    {
        gameObject.transform.localPosition = _fromPosition;

        gameObject.transform.SetLayersRecursively("C2");

        Transform Off = gameObject.transform.FindChildRecursive("Off");
        if (Off)
        {
            Off.gameObject.SetActive(true);
        }

        Transform DM_Headup = gameObject.transform.FindChildRecursive("DM_Headup");
        if (DM_Headup)
        {
            DM_Headup.gameObject.SetActive(false);
        }

        Transform DM_CastleInfo = gameObject.transform.FindChildRecursive("DM_CastleInfo");
        if (DM_CastleInfo)
        {
            DM_CastleInfo.gameObject.SetActive( false );
        }

        Bounds fromBound; fromBound = new Bounds();
        Bounds toBound; toBound = new Bounds();

        // 2x2 footprints offset by +1 in x and z around each endpoint, with zero height, used for
        // the frustum tests.
        fromBound.center = new Vector3( (_fromPosition.x + 1f), 0f, (_fromPosition.z + 1));
        fromBound.size = new Vector3( 2f, 0f, 2f );

        toBound.center = new Vector3( (_toPosition.x + 1f), 0f, (_toPosition.z + 1f) );
        toBound.size = new Vector3( 2f, 0f, 2f );

        Vector3 subDist = _toPosition - _fromPosition;
        Vector3 listDist = subDist.normalized;


        // Off-screen start: the start is moved to 12 units before the target and _showToMove is
        // cleared.
        if (!GameCameraController.Instance.IsInGameCameraViewFrustum(ref fromBound))
        {
            _showToMove = false;
            _fromPosition = _toPosition - (listDist * waitIsleDist);
        }

        //to영역이 화면 영역에서 보이지 않을 떄..
        if (!GameCameraController.Instance.IsInGameCameraViewFrustum(ref toBound)
            && subDist.magnitude > waitIsleDist)
        {
            _showFromMove = false;
            _toPosition = _fromPosition + (listDist * waitIsleDist);
        }

        PostIsleSet();
    }

    /// <summary>
    /// Using MeshFilter.mesh gives each filter its own mesh instance before the vertex colors are
    /// written.
    /// </summary>
    public void ChangeColor(GameObject obj, Color color)
    {
        if (obj != null)
        {
            var meshs = obj.GetComponentsInChildren<MeshFilter>();
            foreach (MeshFilter mesh in meshs)
            {
                var colors = new Color[mesh.mesh.vertexCount];
                for (int i = 0; i < colors.Length; i++) colors[i] = color;
                mesh.mesh.colors = colors;
            }
        }
    }

    /// <summary>
    /// Like ChangeColor but limited to the named child; used to fade the source island to half
    /// alpha and to restore it to opaque white.
    /// </summary>
    public static void ChangeIsleColor(GameObject obj, string name, Color color)
    {
        if (obj != null)
        {
            var center = obj.transform.FindChildRecursive(name);
            if (center != null)
            {
                var meshs = center.GetComponentsInChildren<MeshFilter>();
                foreach (MeshFilter mesh in meshs)
                {
                    var colors = new Color[mesh.mesh.vertexCount];
                    for (int i = 0; i < colors.Length; i++) colors[i] = color;
                    mesh.mesh.colors = colors;
                }
            }
        }
    }

    /// <summary>
    /// Field-map update by move type. Move-only: add the island hidden at its cell and delete the
    /// old instance. Assault: add it hidden and fade the old one in place. Otherwise: delete the
    /// old instance. It also runs once or twice more in coMoveIsleProcess.
    /// </summary>
    void PostIsleSet()
    {
        if (_bOnlyMove)
        {
            var remInfo = FieldMapManager.Get(_cInfo.fieldType).fManager.AddFieldObjectInstance( _cInfo );
            if (null != remInfo)
                remInfo.gameObject.SetActive(false);

            FieldMapManager.Get(_cInfo.fieldType).DeleteFieldObjectInstance((int)_initFromPosition.x, (int)_initFromPosition.z);
        }
        else if (_bAssault)
        {
            var addInfo = FieldMapManager.Get(_cInfo.fieldType).fManager.AddFieldObjectInstance(_cInfo);
            if (null != addInfo)
                addInfo.gameObject.SetActive( false );

            var remInfo = FieldMapManager.Get(_cInfo.fieldType).fManager.GetFieldObject((int)_initFromPosition.x, (int)_initFromPosition.z);
            if (null != remInfo)
                ChangeIsleColor(remInfo.gameObject, "Center", new Color(1f, 1f, 1f, 0.5f));
        }
        else
        {
            FieldMapManager.Get(_cInfo.fieldType).DeleteFieldObjectInstance((int)_initFromPosition.x, (int)_initFromPosition.z);
        }
    }

	/// <summary>
	/// Foreign-island flight without camera movement; each step re-checks activeInHierarchy and
	/// ends through ReleaseToPool on the inactive path.
	/// </summary>
	private IEnumerator coMoveIsleProcessOther()
    {
        // 상대 섬일 경우에는 내가 카메라에서 볼 수 있는 섬이 아닌 다른 섬의 경우에 파고 들어오는
        // 현상이 도저히 을 수 없이 발생해서, 그리고 기능적으로 이 부분에서는 필요가 없어서 제거 했다.
        // ( 굳이 파고들어 올 필요가 없으니까. )
        if (_showToMove)
        {
            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(coUpIsle());
            else
            {
                this.ReleaseToPool();
                yield break;
            }
        }

        // A 2-unit offset along the C2 camera's up vector keeps the flying island lifted off the
        // field.
        var cameraUp = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2).transform.up * 2f;

        if (_showFromMove)
        {
            _toPosition += cameraUp;
        }

        gameObject.transform.localPosition = _fromPosition + cameraUp;

        // When only the start was clipped, waits 0.25 seconds at the off-screen start before
        // flying in.
        if (!_showToMove && _showFromMove)
        {
            if (this.gameObject.activeInHierarchy)
                yield return YieldInstructionCache.WaitForSeconds(CalculateWaitTime());
            else
            {
                this.ReleaseToPool();
                yield break;
            }
        }

        if (this.gameObject.activeInHierarchy)
            yield return StartCoroutine(coMoveIsle(false, _showToMove));
        else
        {
            this.ReleaseToPool();
            yield break;
        }

        if(_showFromMove)
        {
            // Landing targets the unraised cell, so the lift is dropped in coDownIsle's final
            // snap.
            _toPosition = _initToPosition;

            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(this.coDownIsle());
            else
            {
                this.ReleaseToPool();
                yield break;
            }
        }

        this.ReleaseToPool();
    }

    /// <summary>
    /// Own-island flight with camera follow. Both ends visible: one continuous flight. Otherwise:
    /// the camera jumps to the start, the island flies 6 units out, the camera jumps to the target,
    /// and the island flies in from 6 units short.
    /// </summary>
    private IEnumerator coMoveIsleProcess()
    {
        if (_bOnlyMove)
            MyselfIsleMove = true;
        else if( _bAssault )
            MyselfAssultIsleMove = true;

        // 이안의 섬 to..
        bool bSameArea = (_showToMove && _showFromMove);
        if (bSameArea)
        {
            GameCameraController.Instance.SetTargetPos(_initFromPosition, true, true);
            // Waits for the camera before PostIsleSet rebuilds the field instances.
            yield return YieldInstructionCache.WaitForSeconds(isleDownTime);

            PostIsleSet();

            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(coUpIsle());
            else
            {
                this.ReleaseToPool();
                yield break;
            }

			var cameraUp = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2).transform.up * 2f;
			_toPosition = _initToPosition + cameraUp;

            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(coMoveIsle(true, true));
            else
            {
                this.ReleaseToPool();
                yield break;
            }

            _toPosition = _initToPosition;

            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(this.coDownIsle());
            else
            {
                this.ReleaseToPool();
                yield break;
            }
        }
        else
        {
            GameCameraController.Instance.SetPosition(_initFromPosition, false);

            if (this.gameObject.activeInHierarchy)
                yield return YieldInstructionCache.WaitForSeconds(0.25f);
            else
            {
                this.ReleaseToPool();
                yield break;
            }

            // 새로운 좌표에 섬 추가 ( 이 좌표를 이용해서, 캐슬 세팅을 할 수 있으니... )
            PostIsleSet();
            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(coUpIsle());
            else
            {
                this.ReleaseToPool();
                yield break;
            }

            var cameraUp = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2).transform.up * 2f;

            Vector3 dir = (_initToPosition - _initFromPosition).normalized;
            _fromPosition = _initFromPosition;
            // Outbound leg: from the original start, 6 units toward the target along the unit
            // direction.
            _toPosition = _initFromPosition + (dir * waitMyslefIsleDist);

            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(coMoveIsle(false, true));
            else
            {
                this.ReleaseToPool();
                yield break;
            }

            // 새롭게 도착하는 섬 카메라 움직임..
            GameCameraController.Instance.SetPosition(_initToPosition, false);

            // Inbound leg starts 6 units short of the target, lifted by cameraUp, and is placed
            // there before the wait.
            _fromPosition = _initToPosition - (dir * waitMyslefIsleDist);
            _fromPosition += cameraUp;

            gameObject.transform.localPosition = _fromPosition;

			if (this.gameObject.activeInHierarchy)
				yield return YieldInstructionCache.WaitForSeconds(0.25f);
			else
			{
				this.ReleaseToPool();
				yield break;
			}

			// 새로운 좌표에 섬 추가 ( 이 좌표를 이용해서, 캐슬 세팅을 할 수 있으니... )
			PostIsleSet();

			_toPosition = _initToPosition + cameraUp;

            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(coMoveIsle(false, false));
            else
            {
                this.ReleaseToPool();
                yield break;
            }

            // Restores the unraised target so coDownIsle lands exactly on the destination cell.
            _toPosition = _initToPosition;

            if (this.gameObject.activeInHierarchy)
                yield return StartCoroutine(this.coDownIsle());
            else
            {
                this.ReleaseToPool();
                yield break;
            }
        }

        this.ReleaseToPool();
    }
}
