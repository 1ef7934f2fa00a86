/*
 * Controls the scene object for one forest that covers territory plots. CreateController loads the
 * forest prefab under a plot and disables the plot's collider. It then sets Forest before
 * CreateFromRecycler builds the ground-plate model and calls UpdateForestState, which reads
 * Forest. Taps either show the unlock-condition popup or send a forest open request to the server.
 * StartUnLockEffect runs a timed unlock sequence of camera moves, hidden meshes, effects on the
 * covered buildings, sounds, dialogs and fireworks, then calls _unlockEndingCallback. Effects
 * attached through AttachEffect are tracked in a list so they can be returned to FXManager by kind
 * or all at once; ReleaseToPool does the latter and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.Linq.Expressions;


public class TerritoryForestController : MonoBehaviour
{
    //============================================================================
    // 핵심 기본 변수

    GameObject _goBuilding;                                                        // 건물을 위한 실제 프리팹
    /// <summary>
    /// Must be set before CreateFromRecycler, Focus or the unlock coroutine run, because all of
    /// them read Forest.
    /// </summary>
    TerritoryForest _forest = null;                                               // 포레스트 데이터
    /// <summary>
    /// Called once, two seconds after the fireworks at the end of coUnlockEffect.
    /// </summary>
    public EventDelegate.Callback _unlockEndingCallback = null;

    // 포레스트 속성
    public TerritoryForest Forest
    {
        get { return _forest; }

        set
        {
            _forest = value;
        }
    }

    //============================================================================
    // 기능 추가를 위한 변수

    private N3DWorkInfoDlg _N3DLockInfoDlg;
    public bool bFreeWorking = false;

    /// <summary>
    /// Records each effect with its recycle kind so DetachEffect can release it to the matching
    /// FXManager pool.
    /// </summary>
    private List<_TerritoryEffect> _effects = new List<_TerritoryEffect>();

    //============================================================================
    // 생성 및 소멸

    public void Awake()
    {
    }

    public void Create()
    {
    }

    /// <summary>
    /// The kind is formatted as two digits, so kind 3 loads T_GroundPlate_03.prefab. If the load or
    /// the instantiate fails, nothing is created and UpdateForestState is not called.
    /// </summary>
    public void CreateFromRecycler(int kind)
    {
        // 모델을 생성한다.
        var mapBuilding = Assets.Bundles.Load<GameObject>(string.Format("Assets/Bundles/Background/Territory/Territory_Building/Prefabs/T_GroundPlate_{0:D2}.prefab", kind));

        if (mapBuilding == null)
            return;

        _goBuilding = Instantiate(mapBuilding) as GameObject;

        if (_goBuilding == null)
            return;

        _goBuilding.name = mapBuilding.name;
        // Parented under this controller at its local origin, so the model sits where the
        // controller sits.
        _goBuilding.transform.parent = transform;
        _goBuilding.transform.localPosition = Vector3.zero;
        _goBuilding.SetActive(true);

        // 해금 정보 상태 변화에 따른 것 (일단 잠금에 대한 것만)
        UpdateForestState();
    }

    public void ReleaseToPool()
    {
        // 건물 상태에 대한 프리팹이 있으면 
        if ( _goBuilding != null )
        {
            // Destroyed immediately rather than at frame end, so the model is gone before the
            // controller itself is destroyed below.
            DestroyImmediate(_goBuilding);
            _goBuilding = null;
        }

        // 이펙트 삭제
        DetachEffectAll();

        // 잠금 정보 창 삭제
        if (_N3DLockInfoDlg != null)
        {
            Destroy(_N3DLockInfoDlg.gameObject);
            _N3DLockInfoDlg = null;
        }

        // Unity's overloaded comparison treats a destroyed component as null, so this returns when
        // the object is already gone.
        if (null == this)
            return;

        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// Camera target offset from the forest's position, used by StartUnLockEffect.
    /// </summary>
    Vector3 _posForCache = new Vector3(-2.5f, 0.0f, -2.5f);

    // 포커싱 한다.
    public bool Focus()
    {
        // A present forest whose required building is below the needed level shows the
        // unlock-condition popup. In every other case, including a forest whose state is not 1, an
        // open request is sent and true is returned.
        if (Forest.HasForest && !Forest.CanUnlock)
        {
            // 잠김
            PopUpAlarmDlg.OpenUIForm_UI_MYCITY_RESOURCE_FIELD_UNLOCK_CONDITION_MESSAGE(Forest);
            return false;
        }
        else
        {
            NrTSingleton<Territory>.Instance.Send_GS_TERRITORY_FOREST_OPEN_REQ(Forest.forestId);
        }

        return true;
    }

    public void OnClick()
    {
        if (!Focus())
            return;
    }
    public void OnClickFromChild()
    {
        Focus();
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    // 언락 이펙트처리
    public void StartUnLockEffect()
    {
        // Sets the target twice, with the move smoothing changed to 0.15 in between, so the second
        // move uses the faster smoothing.
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, transform.position + _posForCache, true, true);

        DCamComponent camCompo = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Territory);
        if (camCompo != null)
            camCompo.SetMoveSmoothTime(0.15f);
        
        GameCameraController.Instance.SetTargetPos(transform.position + _posForCache, true, true);

        OpenBuildingDlg openBuildingDlg = UIFormManager.Instance.OpenUIForm<OpenBuildingDlg>("OpenBuildingDlg", "UI Root", true);
        // A 5000 by 5000 back collider covers the screen during the effect; the coroutine sets it
        // back to zero at the end.
        openBuildingDlg.SetBackCollider(5000f, 5000f, 0f, 0f);
        openBuildingDlg.SetForest();

        // Passes the dialog's layer so the fireworks effect is drawn on that UI layer.
        StartCoroutine(coUnlockEffect(openBuildingDlg.gameObject.layer));        // 이펙트 코루틴 처리
        FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.ETC_INSTEAD_TIMER, transform.parent.gameObject, default(Vector3), null, null, 0, true, 0f, -1, true);
    }

    System.Collections.IEnumerator coUnlockEffect(int effectLayerID)
    {
        // 2016-03-25 포리스트 위치 조정. (Dev-253)
        Transform dummyObj = gameObject.transform.FindChildRecursive("DM_FX_Bottom");
        // Uses the DM_FX_Bottom child as the effect anchor when it exists, and the forest object
        // otherwise.
        GameObject targetObj = (dummyObj != null) ? dummyObj.gameObject : gameObject;

        GameObject goUnlockFX = FXManager.Instance.AcquireInstanceManaged(Recycler.KIND_OBJ.TERRITORY_FXUP_WINDOW_V2, targetObj, 4.5f, targetObj.layer);
        goUnlockFX.transform.localScale = targetObj.transform.localScale;

        // Hides every mesh under the forest at once; the effects and camera steps below play while
        // the forest is invisible.
        MeshRenderer[] meshRenderList = GetComponentsInChildren<MeshRenderer>();
        if (meshRenderList != null)
            foreach (MeshRenderer mr in meshRenderList)
                mr.enabled = false;

        // 건설중인 건물 이펙트 처리
        for (int i = 0; i < Forest.DataInfo.EmptyDummyIndexListLength; ++i)
        {
            int buildingIndex = Forest.DataInfo.GetEmptyDummyIndexList(i);
            TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController(buildingIndex);

            if (buildingController == null)
                continue;
            buildingController.ActiveUpgradeEffect(false);
            buildingController.AttachEffect(Recycler.KIND_OBJ.FX_BUILDING_FOREST_UNLOCK, false, false);       // 업그레이드 이펙트 재생
        }

        // sfx1 (1.5) //////////////////////////////////////////////////////////////////////
        float fStartTime = Time.time;

        while (true)
        {
            // 카메라 포커싱되었다면 ( 포커싱 하는데 0.3초 )
            if (Time.time - fStartTime > 0.3f)
                break;
            
            yield return null;

        }

        // Moves the camera directly to the forest plus the height-based offset from GetCamYOffset.
        GameCameraController.Instance.SetPosition(transform.position + GetCamYOffset(), false);

        fStartTime = Time.time;
        while (true)
        {
            // dust 이펙트가 시작되고 나서 시작되어도 값이 너무 많이 차이난다.
            if (Time.time - fStartTime > 0f)
                break;

            yield return null;
        }

        AudioManager.Instance.PlayUI(goUnlockFX, "event_building_unlock1", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        // dust 종료
        fStartTime = Time.time;
        while (true)
        {
            // From here the waits are 1.03, 0.9 and 0.9 seconds with the second sound between
            // them, so the dialog reopens about 3.1 seconds after the first wait ends.
            if (Time.time - fStartTime > 1.03f)
                break;

            yield return null;
        }

        fStartTime = Time.time;
        while (true)
        {
            // 효과음 재생 후 UI 처리. 1초 동안 대기.
            if (Time.time - fStartTime > 0.9f)
                break;

            yield return null;
        }

        // sfx2
        AudioManager.Instance.PlaySFX(goUnlockFX, "event_building_unlock2", AudioManager.ePlayType.OVERLAP, 0f, 1f, true);
        
        fStartTime = Time.time;
        while (true)
        {
            // UI 처리. 1초 동안 대기.
            if (Time.time - fStartTime > 0.9f)
                break;

            yield return null;
        }

        // Opens OpenBuildingDlg again, sets the forest and starts its open event, then clears the
        // back collider set in StartUnLockEffect.
        OpenBuildingDlg openBuildingDlg = UIFormManager.Instance.OpenUIForm<OpenBuildingDlg>("OpenBuildingDlg", "UI Root", true);
        if (openBuildingDlg != null)
        {
            openBuildingDlg.SetForest();
            openBuildingDlg.StartOpenBuildingEvent();
            openBuildingDlg.SetBackCollider(0f, 0f, 0f, 0f);
        }

        // 폭죽 및 사운드 처리
        GameObject _goFX = FXManager.Instance.AcquireInstanceManaged(Recycler.KIND_OBJ.TERRITORY_FX_TOWN_ILLUMINATION, UICamera.mainCamera.gameObject, 3.2f, effectLayerID);
        AudioManager.Instance.PlaySFX(_goFX, "Event_Fireworks", AudioManager.ePlayType.OVERLAP, 0f, 1f, true);

		yield return YieldInstructionCache.WaitForSeconds(2f);

		if (_unlockEndingCallback != null)
			_unlockEndingCallback();
    }

    // 자원포에 대한 상태갱신
    public void UpdateForestState()
    {
        // 잠김의 경우에는 자원포를 Destroy 한다.
        if (_N3DLockInfoDlg != null)
        {
            Destroy(_N3DLockInfoDlg.gameObject);
        }
        
        if (Forest.CanUnlock)
        {
            NrTSingleton<Territory>.Instance.Send_GS_TERRITORY_FOREST_OPEN_REQ(Forest.forestId);
        }
    }

    //==================================================================================
    // Effect

    // 건물의 중심 더미를 찾는다.
    public GameObject GetBuildingCenterDummy()
    {
        // Expects a child named Center inside the model; this returns null when no model has been
        // created.
        if (_goBuilding)
            return _goBuilding.transform.FindChildRecursive("Center").gameObject;

        return null;
    }

    // 이펙트를 착용한다.
    public void AttachEffect(Recycler.KIND_OBJ kind, bool ignoreSize = false)
    {
        _TerritoryEffect territoryEffect = new _TerritoryEffect();
        territoryEffect._recycleKind = kind;
        // The effect is anchored at the model's Center dummy and added to _effects, so
        // ReleaseToPool also releases it.
        territoryEffect._effect = FXManager.Instance.AcquireInstance(kind, GetBuildingCenterDummy(), default(Vector3), null, null, 0, true, 0f, -1, true);

        // 건물 콜라이더 크기에 맞춰 이펙트 크기를 조정한다.
        BoxCollider buildingCollider = _goBuilding.GetComponent<BoxCollider>();
        if (buildingCollider != null)
        {
            // Treats the effect as 4 units in each axis and scales it to the collider. For
            // example, a collider of 8, 4 and 2 gives a scale of 2, 1 and 0.5. With ignoreSize
            // set, or with no collider, the scale stays at 1 or is left unchanged.
            Vector3 effectSize = new Vector3(4f, 4f, 4f);
            Vector3 buildingColliderSize = buildingCollider.size;
            Vector3 ratioSize = Vector3.one;

            if (ignoreSize == false)
            {
                ratioSize.x = buildingColliderSize.x / effectSize.x;
                ratioSize.y = buildingColliderSize.y / effectSize.y;
                ratioSize.z = buildingColliderSize.z / effectSize.z;
            }

            territoryEffect._effect.transform.localScale = ratioSize;
        }

        _effects.Add(territoryEffect);
    }

    public void DetachEffect(Recycler.KIND_OBJ kind)
    {
        // 이펙트가 부착되어 있으면 제거한다.
        for (int i = 0; i < _effects.Count; ++i)
        {
            if (_effects[i]._recycleKind == kind)
            {
                // Releases every matching entry, so duplicates of one kind are all returned;
                // RemoveAll then drops those same entries from the list.
                FXManager.Instance.ReleaseInstance(kind, _effects[i]._effect);
            }
        }

        _effects.RemoveAll((effect) => { return (effect._recycleKind == kind); });
    }

    public void DetachEffectAll()
    {
        for (int i = 0; i < _effects.Count; ++i)
        {
            FXManager.Instance.ReleaseInstance(_effects[i]._recycleKind, _effects[i]._effect);
        }

        _effects.Clear();
    }

    //==================================================================================
    // UI DLG

    /// <summary>
    /// OnClickFromChild(_goBuilding.OnClick())에서는 Destroy가 정상적으로 작동되는데
    /// ForestController에서는 안돌아가서 추가한 메서드
    /// </summary>
    private void DestoryBuildingLockObj()
    {
        if (_N3DLockInfoDlg != null)
        {
            DestroyImmediate(_N3DLockInfoDlg.gameObject);
            _N3DLockInfoDlg = null;
        }
    }

    // 포커스 된 상태를 보여준다.
    [SerializeField]
    private Color _focusColor = new Color(255f / 255f, 150f / 255f, 155f / 255f, 255f / 255f);                 // 포커스 색상

    public class _TerritoryEffect
    {
        public GameObject _effect;
        public Recycler.KIND_OBJ _recycleKind;
    }

    /// <summary>
    /// Tints every mesh under the controller with _focusColor for 0.1 seconds and then sets it to
    /// white. Reading material gives each renderer its own material instance.
    /// </summary>
    System.Collections.IEnumerator FocusTween(TerritoryForestController controller)
    {
        if (controller == null)
            yield break;

        MeshRenderer[] meshRenderList = controller.GetComponentsInChildren<MeshRenderer>();

        if (meshRenderList == null)
            yield break;

        // Test FocusColor
        yield return YieldInstructionCache.WaitForSeconds(0.0f);

        foreach (MeshRenderer mr in meshRenderList)
            mr.material.color = _focusColor;

        yield return YieldInstructionCache.WaitForSeconds(0.1f);

        foreach (MeshRenderer mr in meshRenderList)
            mr.material.color = Color.white;
    }

    //==================================================================================
    // 정적 메서드

    public static TerritoryForestController CurBuildingController = null;

    /// <summary>
    /// Returns null when forest or dummy is missing, when the forest state is not 1, or when the
    /// prefab cannot be loaded or instantiated. The dummy's collider is disabled before the state
    /// check, so it stays off even when the call returns null.
    /// </summary>
    public static TerritoryForestController CreateController(TerritoryForest forest, TerritoryEmptyDummy targetDummy)
    {
        if (forest == null)
            return null;

        if (targetDummy == null)
            return null;

        // 몬스터침공 버그 20140625.
        //EmptyDummy의 CityWall 버그 수정. Pool에 했을 때, CityWall의 BoxCollider가 Disable 되지 않은 상황에서 
        //CreateController가 호출 됨으로서 emptyDummy의 BoxCollider가 Enable 되지 않는 문제.
        //SetDummyCollider는 현재 코드에서 사용하지 않음.
        if (targetDummy.GetComponent<BoxCollider>() != null)
            targetDummy.GetComponent<BoxCollider>().enabled = false;

        if (!forest.HasForest)
            return null;

        var mapResource = Assets.Bundles.Load<GameObject>("Assets/Bundles/Background/Territory/Territory_Building/Prefabs/TD_Forest.prefab");

        if (mapResource == null)
            return null;

        GameObject goBuilding = Instantiate(mapResource) as GameObject;

        if (goBuilding == null)
            return null;

        goBuilding.name = mapResource.name;
        goBuilding.SetActive(true);

        goBuilding.transform.parent = targetDummy.transform;
        goBuilding.transform.localPosition = Vector3.zero;
        // The TD_Forest prefab is expected to carry this component; if it does not, the
        // instantiated object is left under the dummy and null is returned.
        TerritoryForestController controller = goBuilding.GetComponent<TerritoryForestController>();

        if (controller != null)
        {
            controller.Forest = forest;
            controller.CreateFromRecycler(forest.Kind);
        }
        
        return controller;
    }

    public static void DestroyController(TerritoryForestController controller, bool isPlaySFX = false )
    {
        if (controller == null)
            return;

        // 사용되었던 리소스에 대한 구분 플래그 삭제
        controller.Forest.forestState = 0;
        controller.ReleaseToPool();
    }

    private Vector3 GetCamYOffset()
    {
        float offsetValue = 0f;

        // Maps the forest's height from 2 to 13 onto an offset from 0 to 5, used on both x and z.
        // For example, y = 7.5 gives 2.5. Mathf.Lerp clamps, so heights below 2 give 0 and heights
        // above 13 give 5.
        offsetValue = Mathf.Lerp(0f, 5f, (base.transform.position.y - 2f) / (13f - 2f));

        return new Vector3(offsetValue, 0f, offsetValue);
    }
}
