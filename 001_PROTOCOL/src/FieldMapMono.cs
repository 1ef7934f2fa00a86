/*
 * Keeps one field's cell grid (fMap) in step with the scene, the camera and the server's field
 * messages. Bake fills the grid from downward raycasts and scene fixtures, Export and Import write
 * it to a file or read it back as JSON or binary, and LoadFieldMap loads it from a bundled text
 * asset. At runtime Awake registers this component with FieldMapManager and binds fManager to
 * fMap. Update then pumps object creation, follows the camera on PvP fields to request a block
 * window from the server and spawn fixtures in the 3x3 blocks around it, and applies queued
 * assault timers every half second. The server ACK and notify handlers turn packets into builder
 * objects and hand them to fManager. The camera-tracking fields and the assault queue are shared
 * state that Reset, OnEnable and OnDisable clear.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameLogic.Field;
using JetBrains.Annotations;
using PROTOCOL;
using NDream;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL.COMMON;
using Recycler;
using Datas;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

[ExecuteInEditMode]
public class FieldMapMono : MonoBehaviour
{
    /// <summary>
    /// Only Bake reads this, passing it to fMap.Initialize along with blockDivider.
    /// </summary>
    public short fieldSize = 1024;
    public const string FILETYPE = "bin";
    public short blockDivider = 64;
    /// <summary>
    /// When false, SendReqFieldPos still records the coordinate in _oldCoord but sends no window
    /// request to the server.
    /// </summary>
    public bool controll9BlockWindow = true;
    public bool simplify = true; // Use conners only, for waypoints

    public FieldType fieldType;
    /// <summary>
    /// Import in JSON mode assigns a new FieldMap object here rather than filling the existing one.
    /// </summary>
    public FieldMap fMap = new FieldMap();
    /// <summary>
    /// Bound to fMap in Awake. It owns the runtime field objects, fleet commands, resource data and
    /// region objects that the methods below add, look up and delete.
    /// </summary>
    public FieldManager fManager = new FieldManager();

    PathFind.PathFind _pathFinder = new PathFind.PathFind();
    /// <summary>
    /// Bake passes the negation of this flag to fMap.MakeVisablePointGraph through _MakeWayPoints.
    /// </summary>
    public bool genGraphData;
    public bool dbgViewGridLine;
    public bool dbgViewCellInfo;
    /// <summary>
    /// Any assigned value makes Update return at once, which stops object creation, camera tracking
    /// and the assault timer.
    /// </summary>
    public Transform dbgViewTarget = null;

    /// <summary>
    /// The last coordinate a window request was made for. FieldCameraTracking compares it with
    /// isSameArea so it does not request the same area twice. Reset, OnEnable and OnDisable reset
    /// it, so the next request after them always goes out.
    /// </summary>
    private FieldCoord _oldCoord;
    /// <summary>
    /// The last coordinate that fixtures were spawned around. _CheckFixtureNew updates it only when
    /// the camera enters a different area.
    /// </summary>
    private FieldCoord _oldFxtrCoord;
    /// <summary>
    /// Holds the camera ground position from the previous tracking frame. _oldDistAvg is a running
    /// average of per-frame movement, and the two together tell whether the camera is still moving.
    /// </summary>
    private Vector3 oldCamPos;
    private float _oldDistAvg;

    private Transform m_DDITransform;
    private Transform m_DTITransform;

    public GameObject m_WaterFieldCenter;

    private Dictionary<int, RecycleProp> rpDic4Editor;
    /// <summary>
    /// Time.time of the last pass over the assault queue. It limits those passes to at most one
    /// every 0.5 seconds.
    /// </summary>
    private float _fAssaultTimerTick;

    /// <summary>
    /// Reset copies the tracked camera position here before zeroing the tracker, so the position
    /// from before the reset is still available.
    /// </summary>
    public Vector3 lastCamPos = Vector3.zero;

    /// <summary>
    /// Shared buffers handed out by GetPaths4Protocol and GetCleanCachedPaths. Each call clears and
    /// returns the same instance, so a later call empties a list that an earlier caller may still
    /// hold.
    /// </summary>
    private List<Vector2> paths4c = new List<Vector2>();
    private List<Offset<PROTOCOL.FLATBUFFERS.VECTOR2>> paths4n = new List<Offset<PROTOCOL.FLATBUFFERS.VECTOR2>>();

    /// <summary>
    /// Set by RestoreIslandObject and _CheckFixture to the DeployDecoIsle child's transform, or to
    /// this transform when there is none. It stays null until one of them runs.
    /// </summary>
    public Transform DDITransform
    {
        get { return m_DDITransform; }
    }

    public Transform DTITransform
    {
        get { return m_DTITransform; }
    }

    /// <summary>
    /// One queued change to the assault state and timer of the field object at cell (x, y). A
    /// completeTime of 0 means the object's timer is cleared instead of set.
    /// </summary>
    public struct AssaultInfo
    {
        public int x;
        public int y;
        public long startTime;

        public long completeTime;
        public GameLogic.Field.AssalutState eState;

        public int tryCount;
    }

    private static readonly bool DebugLogEnable = true;

    /// <summary>
    /// Filled by SetFieldObjectProgressTime and drained by ExcuteRepairInfoTimer. An entry stays
    /// queued until fManager has an object at its cell, so it is retried every tick until then.
    /// Reset clears the queue.
    /// </summary>
    private List<AssaultInfo> _reservedAssaultInfo = new List<AssaultInfo>();
    /// <summary>
    /// Scratch list of the entries applied in the current tick, reused on every tick. They are
    /// removed from the reserved queue only after the loop ends, so that loop never changes the
    /// list it walks.
    /// </summary>
    private List<AssaultInfo> _tempAssaultInfo = new List<AssaultInfo>();

    /// <summary>
    /// 필드 데이터 생성
    /// </summary>
    /// <remarks>
    /// <para>필드 맵 정보를 구울 경우가 아니면 사용되지 않는 함수이다.</para>
    /// </remarks>
    public void Bake()
    {
        // Turns the water object on so that its colliders are hit by the raycasts in
        // _FillGridInformation, since Physics.Raycast ignores inactive objects. Export turns it
        // off again.
        if (m_WaterFieldCenter != null)
        {
            m_WaterFieldCenter.SetActive(true);
        }

        // The order matters. The grid must exist before cells are written. Fixtures are applied
        // after the raycast fill so that the port cells they force to WATER overwrite the raycast
        // result. The waypoint graph is built last, from the finished properties and occupancy.
        fMap.Initialize(fieldSize, blockDivider);
        _FillGridInformation();
        _ReplaceFixtureToOccupancy();
        _MakeWayPoints(genGraphData);
    }

    /// <summary>
    /// 필드 맵에서 관리하는 메모리 제거
    /// </summary>
    /// <remarks>
    /// 보통 OnDestroy시 호출해서 관리되는 메모리를 제거한다.
    /// </remarks>
    public void Clear()
    {
        fMap.Clear();
    }

    /// <summary>
    /// 필드 맵 인스턴스 제거
    /// </summary>
    /// <remarks>
    /// <para>필드 오픈시나, 필드 OnDisable시 필드 맵을 비우기 위해서 호출한다</para>
    /// </remarks>
    public void Reset()
    {
        // The broadcast goes out before ClearFieldInstances, while the fixtures still exist to
        // receive it. DontRequireReceiver lets objects without a handler ignore the message
        // without an error.
        var deci = transform.GetComponentInChildren<DeployDecoIsle>();

        // 붙어 있는 컴포넌트에게 FieldFixture에서 Port 정보를 해제하기 위해 통보
        if (deci != null)
        {
            deci.BroadcastMessage("OnDestroyFixture", SendMessageOptions.DontRequireReceiver);
        }
        ClearFieldInstances();

        _reservedAssaultInfo.Clear();

        // Saves the tracked camera position before zeroing it. The coordinate resets below make
        // the next tracking pass or ResetPosition send a fresh window request.
        lastCamPos = oldCamPos;
        oldCamPos = Vector3.zero;

        _oldCoord.Reset();
        _oldFxtrCoord.Reset();
        _oldDistAvg = 0f;
    }

    /// <summary>
    /// 필드 맵 데이터를 파일로 만든다.
    /// </summary>
    /// <param name="filePath">파일 경로(확장자가 json이면 텍스트 파일, 아니면 바이너리로 저장한다.</param>
    public void Export(string filePath)
    {
        if (m_WaterFieldCenter != null)
        {
            m_WaterFieldCenter.SetActive(false);
        }

        // The test looks for "json" anywhere in the path, not only in the extension. For example,
        // a path with a folder named json is written as text too.
        if (filePath.Contains("json"))
        {
            string jsonstr = string.Empty;
            jsonstr = fastJSON.JSON.ToNiceJSON(fMap);

            // The text is written as UTF-16 and overwrites any existing file. Import reads with
            // the same encoding, so both sides must keep it.
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode))
            {
                file.WriteLine(jsonstr);
                file.Close();
            }
        }
        else
        {
            // Only the binary branch catches errors. A failure there is logged and not rethrown,
            // while exceptions in the JSON branch reach the caller.
            try
            {
                fMap.SaveBinary(filePath);
            }
            catch
            {
                WDebug.FLogError(string.Format("[FieldMapMono] Can't open file. {0}", filePath));
            }
        }
    }

    /// <summary>
    /// 필드 맵 데이터를 불러온다.
    /// </summary>
    /// <param name="filePath">파일 경로(확장자가 json이면 텍스트 파일, 아니면 바이너리로 불러온다.</param>
    public void Import(string filePath)
    {
        if (filePath.Contains("json"))
        {
            string jsonstr = string.Empty;
            using (System.IO.StreamReader file = new System.IO.StreamReader(filePath, System.Text.Encoding.Unicode))
            {
                jsonstr = file.ReadToEnd();
                file.Close();
            }
            // Replaces fMap with a new object. Anything that stored the earlier instance, such as
            // fManager from Awake, keeps that earlier object.
            fMap = fastJSON.JSON.ToObject<FieldMap>(jsonstr);
        }
        else
        {
            try
            {
                fMap.LoadBinary(filePath);
            }
            catch
            {
                WDebug.FLogError(string.Format("[FieldMapMono] Can't open file. {0}", filePath));
            }
        }
    }

    /// <summary>
    /// 필드맵 포멧을 불러오는 코루틴(1024전용)
    /// </summary>
    /// <returns>로딩 코루틴</returns>
    public IEnumerator LoadFieldMap(string onlyname, Action<float> prgCB)
    {
        // The asset name becomes a bundle path under Assets/Bundles/Main with a .txt extension.
        // The binary grid is stored as the bytes of a TextAsset.
        string path = string.Format("Assets/Bundles/Main/{0}.txt", onlyname);

        var rr = Assets.Bundles.LoadAsync<TextAsset>(path);

        // Reports load progress once per frame while the asynchronous load runs. A null callback
        // is skipped.
        while (!rr.operation.isDone)
        {
            if (prgCB != null)
            {
                prgCB(rr.operation.progress);
            }
            yield return null;
        }

        // 1.0 is reported even when the load failed, so the callback alone does not show success.
        // On failure the error is logged and fMap keeps its previous contents.
        if (prgCB != null)
        {
            prgCB(1.0f);
        }

        if (rr.asset == null)
        {
            WDebug.FLogError("[FieldMapMono] Fail! loading field map.");
        }
        else
        {
            var txtFMap = rr.asset as TextAsset;
            fMap.LoadBinary(new System.IO.MemoryStream(txtFMap.bytes));
        }

        yield return null;
    }

    /// <summary>
    /// 불러온 섬 객체를 통해 섬 인스턴스를 생성한다.
    /// </summary>
    public void RestoreIslandObject()
    {
        // This collider prefab is passed to every fixture as its care-zone resource, along with
        // the TCityCollider container that holds the spawned colliders.
        GameObject origin = Assets.Bundles.Load<GameObject>("Assets/Bundles/Background/Field/Prefabs/F_TradingIslandCollider.prefab");

        // Finds the container under this transform, or creates it there, and then empties it so
        // repeated restores do not pile up colliders.
        var tcityBuffer = transform.Find("TCityCollider");
        if (tcityBuffer == null)
        {
            tcityBuffer = new GameObject("TCityCollider").transform;
            tcityBuffer.parent = transform;
        }

        // Each child is detached and destroyed at once, so childCount drops on every pass and the
        // loop ends when the container is empty.
        while (tcityBuffer.childCount > 0)
        {
            Transform otherchildren = tcityBuffer.GetChild(0);
            if (otherchildren != null)
            {
                otherchildren.parent = null;
                GameObject.DestroyImmediate(otherchildren.gameObject);
            }
        }

        // The deco and trade isle transforms fall back to this transform when no such child
        // exists, so the fixtures always get a non-null parent.
        var ddi = transform.GetComponentInChildren<DeployDecoIsle>();
        m_DDITransform = transform; // 우선 자신으로 초기화 하고

        if (ddi != null)
        {
            m_DDITransform = ddi.transform; // 있으면 교체
        }

        var dti = transform.GetComponentInChildren<DeployTradeIsle>();
        m_DTITransform = transform; // 우선 자신으로 초기화 하고

        if (dti != null)
        {
            m_DTITransform = dti.transform; // 있으면 교체
        }

        int x, y;

        double sum = 0;

        // Visits every block of the grid in editor mode. Block (x, y) covers the cells that
        // _CreateFixtureInstances reads through fMap.GetCoord.
        for (y = 0; y < fMap.BLOCK_DIVIDER; y++)
        {
            for (x = 0; x < fMap.BLOCK_DIVIDER; x++)
            {
                sum += _CreateFixtureInstances(ddi, m_DDITransform, dti, m_DTITransform, x, y, true, origin, tcityBuffer);
            }
        }
    }

    /// <summary>
    /// Casts a ray straight down from height 50 through the centre of each cell. For cell (3, 7)
    /// the ray starts at (3.5, 50, 7.5). A hit whose tag contains "Water" marks the cell WATER and
    /// any other hit marks it SLOPE. Cells with no hit keep the value Initialize gave them. A
    /// "WaterCareZone" tag also contains "Water", so those cells become WATER and a care zone.
    /// </summary>
    private void _FillGridInformation()
    {
        RaycastHit hit;

        Vector3 origin = new Vector3(0, 50, 0);

        // Any exception ends the whole scan, so the cells after the failing one stay unfilled. The
        // log records the ray origin where the scan stopped.
        try
        {
            for (int z = 0; z < fMap.MAP_CELL_SIZE; ++z)
            {
                origin.z = z + 0.5f;

                for (int x = 0; x < fMap.MAP_CELL_SIZE; ++x)
                {
                    origin.x = x + 0.5f;

                    if (Physics.Raycast(origin, Vector3.down, out hit))
                    {
                        if (hit.transform.tag.Contains("Water"))
                        {
                            fMap.SetProperty(x, z, Field.Property.WATER);
                        }
                        else
                        {
                            fMap.SetProperty(x, z, Field.Property.SLOPE);
                        }

                        if (hit.transform.tag.Contains("WaterCareZone"))
                        {
                            fMap.SetCareZone(x, z, true);
                        }
                    }

                }
            }
        }
        catch (Exception e)
        {
            WDebug.FLogError(string.Format("[FieldMapMono] {0}\nMap export error at {1}", e.ToString(), origin));
        }
    }

    private void _MakeWayPoints(bool makeWayPoint)
    {
        // A true makeWayPoint is sent as false, and a false one as true.
        fMap.MakeVisablePointGraph(!makeWayPoint);
    }

    private void _ReplaceFixtureToOccupancy()
    {
        // The search covers every loaded scene. Fixtures under a root with a different name are
        // skipped, but a different root with the same name would pass this test.
        FieldFixture[] fxArray = GameObject.FindObjectsOfType<FieldFixture>();

        for (int i = 0; i < fxArray.Length; i++)
        {

            if (fxArray[i].transform.root.name != transform.root.name)
            {
                continue;
            }

            BoxCollider coll = fxArray[i].GetComponent<BoxCollider>();
            Vector3 pos = fxArray[i].transform.position;
            RecycleProp recyclProp = fxArray[i].gameObject.GetComponent<RecycleProp>();

            // A fixture needs both a BoxCollider for its size and a RecycleProp for its kind.
            // Otherwise it leaves no mark on the grid.
            if (coll == null || recyclProp == null)
            {
                continue;
            }

            // The footprint is the collider's x width cut to an int, so 3.9 becomes 3. The fixture
            // is assumed to be square.
            fxArray[i].size = (int)coll.size.x;

            // The world position is cut to an integer cell, and that cell is marked BUILDING over
            // the fixture's size, tagged with its instance kind.
            fMap.SetOccupancy((int)pos.x, (int)pos.z, Field.Occupancy.BUILDING, fxArray[i].size, false, recyclProp.instanceKind);

            // The range includes TradePortA and excludes TradePortG. A port fixture is expected to
            // carry a FieldFixturePort child.
            if (recyclProp.instanceKind >= (int)EKindType.TradePortA && recyclProp.instanceKind < (int)EKindType.TradePortG)
            {
                FieldFixturePort tEOO = fxArray[i].gameObject.GetComponentInChildren<FieldFixturePort>();

                Vector2 dirpoint = new Vector2(tEOO.transform.position.x, tEOO.transform.position.z);

                // The port's x/z position is stored as a Vector2, so its y holds the world z. Its
                // cell is then forced to WATER, after the raycast fill has run.
                fMap.AddPortPosInfo(tEOO.portId, dirpoint);

                fMap.SetProperty((int)dirpoint.x, (int)dirpoint.y, Field.Property.WATER);
            }
        }
    }

    /// <summary>
    /// Checks the 18x18 cells from cx-9 to cx+8 and from cy-9 to cy+8, skipping any outside the
    /// map. Unlike _FillGridInformation, it matches the "WaterCareZone" tag exactly and only ever
    /// sets the care-zone flag, never clears it.
    /// </summary>
    [UsedImplicitly]
    private void _SetTradeCityCareZone(int cx, int cy)
    {
        RaycastHit hit;
        Vector3 origin = new Vector3(0, 50, 0);

        try
        {
            for (int z = cy - 9; z < cy + 9; ++z)
            {
                if (z < 0 || z >= fMap.MAP_CELL_SIZE)
                {
                    continue;
                }

                origin.z = z + 0.5f;

                for (int x = cx - 9; x < cx + 9; ++x)
                {
                    if (x < 0 || x >= fMap.MAP_CELL_SIZE)
                    {
                        continue;
                    }

                    origin.x = x + 0.5f;

                    if (Physics.Raycast(origin, Vector3.down, out hit))
                    {
                        if (hit.transform.tag.Equals("WaterCareZone"))
                        {
                            fMap.SetCareZone(x, z, true);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            WDebug.FLogError(string.Format("[FieldMapMono] {0}\nMap export error at {1}", e.ToString(), origin));
        }
    }

    void Awake()
    {
        // Registers this component under fieldType, which lets other code reach it through
        // FieldMapManager.Get. fManager is bound to the fMap instance present at this moment.
        FieldMapManager.Add(fieldType, this);

        fManager.Intialize(fMap);
    }

    void Start()
    {
    }

    void OnEnable()
    {
        _oldCoord.Reset();
        _oldFxtrCoord.Reset();
    }

    void OnDisable()
    {
        // Reset already clears both tracking coordinates. Disabling therefore also clears the
        // field instances and the assault queue.
        Reset();
        _oldCoord.Reset();
        _oldFxtrCoord.Reset();
    }

    void Update()
    {
        if (dbgViewTarget != null)
        {
            return;
        }

        // Runs every frame, before the tracking that may request new data.
        fManager.UpdateFieldObjectCreation();

        // 카메라 트랙킹을 하면서 현재 절대 좌표를 구한다.
        if (fMap.BLOCK_CELL_SIZE > 0 && FieldMapManager.isPvpField == true)
        {
            this.FieldCameraTracking();
        }

        // Throttled internally, so queued assault timers are applied at most twice a second.
        ExcuteRepairInfoTimer();
    }

    /// <summary>
    /// 카메라 위치에 대한 추적을 설정할 지 여부 설정
    /// </summary>
    /// <remarks>
    /// input command 모드로 가면 추적을 종료해야 한다.
    /// </remarks>
    /// <param name="enable">활성화 설정</param>
    public void SetCameraCallback(bool enable)
    {
        // With no camera controller present, the call does nothing, even when enable is false.
        if (GameCameraController.Instance == null)
        {
            return;
        }

        if (enable)
        {
            // Registers _CallbackSetCamPosition as the controller's stop callback. Passing null
            // when disabling removes it.
            GameCameraController.Instance.SetNotifyStopFieldCamPosition(new GameCameraController.NotifyStopCamPosition(_CallbackSetCamPosition));
        }
        else
        {
            GameCameraController.Instance.SetNotifyStopFieldCamPosition(null);
        }
    }

    /// <summary>
    /// 물의 행과 열 확인
    /// </summary>
    public bool IsWaterCell(Vector3 pos)
    {
        // Positions outside the grid are reported as not water. Inside it, the float position
        // becomes an integer point whose y holds the z, and a one-cell area is tested.
        if (pos.x < 0 || pos.x >= fMap.MAP_CELL_SIZE || pos.z < 0 || pos.z >= fMap.MAP_CELL_SIZE)
        {
            return false;
        }

        PathFind.Point pos2int = new PathFind.Point(pos);

        return fMap.IsEmptyWater(pos2int.x, pos2int.y, 1);
    }

    /// <summary>
    /// 경로 설정 가능한 행과 열인지 확인
    /// </summary>
    public bool IsMovableZone(Vector3 pos, int size)
    {
        if (pos.x < 0 || pos.x >= fMap.MAP_CELL_SIZE || pos.z < 0 || pos.z >= fMap.MAP_CELL_SIZE)
        {
            return false;
        }

        PathFind.Point pos2int = new PathFind.Point(pos);

        return fMap.IsMovableZone(pos2int.x, pos2int.y, size);
    }

    /// <summary>
    /// size 크기의 섬이(사이즈 중심 좌표가) 지어질 수 있는지 확인
    /// </summary>
    /// <remarks>
    /// size의 center 좌표의 y가 0보다 작게 나오는 경우: 지형 오류 또는 서버로 부터 이상하게 틀어진 섬 좌표를 수신했을 경우
    /// </remarks>
    /// <param name="pos">필드 좌표 기준의 절대 좌표 Vector3. (단위 : size)</param>
    /// <param name="size">섬 가로, 세로 길이 : size X size (단위 : 블록)</param>
    /// <param name="halfsize">검사 범위, halfsize 칸식을 포함한 블록을 검사해서 길드 지역에 섬을 지을 조건 판단</param>
    /// <param name="inregion">시작 지역 유무 확인</param>
    /// <returns>섬을 지을 수 있으면 true, 아니면 false를 리턴한다.</returns>
    public bool IsBuildableZone(Vector3 pos, int size, int halfsize, bool inregion)
    {
        // The checks run in order and the first failure returns false. The terrain must be movable
        // for the size, the region test runs only when halfsize is positive, and the guild-zone
        // test runs only when inregion is true.
        if (pos.x < 0 || pos.x >= fMap.MAP_CELL_SIZE || pos.z < 0 || pos.z >= fMap.MAP_CELL_SIZE)
        {
            return false;
        }

        PathFind.Point pos2int = new PathFind.Point(pos);

        // 지형체크(선착장에서 이 함수를 호출하는 경우가 있음)
        if(!fMap.IsMovableZone(pos2int.x, pos2int.y, size))
        {
            return false;
        }

        // 길드 거점 지역에 뭍힐 경우 체크
        if(halfsize > 0 && !fManager.IsRegionBuildableZone(pos2int.x, pos2int.y, size, halfsize))
        {
            return false;
        }

        // 길드 시작 지역에 추가 길드섬 생성할 경우 체크
        if(inregion && !fManager.InRegionMyGuildCompleteZone(pos2int.x, pos2int.y, size))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Unlike IsBuildableZone, this skips the bounds check and the terrain check and asks fManager
    /// directly.
    /// </summary>
    public bool IsRegionBuildableZone(Vector3 pos, int size, int halfsize)
    {
        PathFind.Point pos2int = new PathFind.Point(pos);
        return fManager.IsRegionBuildableZone(pos2int.x, pos2int.y, size, halfsize);
    }

    public bool InRegionMyGuildCompleteZone(Vector3 pos, int size)
    {
        PathFind.Point pos2int = new PathFind.Point(pos);
        return fManager.InRegionMyGuildCompleteZone(pos2int.x, pos2int.y, size);
    }

    /// <summary>
    /// 요청 위치 강제 지정
    /// </summary>
    /// <remarks>
    /// <para>카메라 추적 기능 설정시, 이동처리와 함께 카메라 콜백에서 호출하는 함수다.</para>
    /// </remarks>
    /// <param name="pos">필드 좌표 기준의 절대 좌표 Vector3. (단위 : size)</param>
    public void ResetPosition(Vector3 pos)
    {
        // Clamps just below MAP_CELL_SIZE so the int cast always lands on a valid cell. If
        // MAP_CELL_SIZE were 1024, then 1030 becomes 1023.9999 (cell 1023) and -5 becomes 0.
        pos.x = Mathf.Clamp(pos.x, 0, fMap.MAP_CELL_SIZE - 0.0001f);
        pos.z = Mathf.Clamp(pos.z, 0, fMap.MAP_CELL_SIZE - 0.0001f);

        FieldCoord camCoord = fMap.GetCoord((int)pos.x, (int)pos.z);
        _oldCoord = camCoord;

        // The window request is not forced. Fixtures around the coordinate are spawned at once,
        // whatever _oldFxtrCoord holds, and _oldFxtrCoord is left unchanged.
        SendReqFieldPos(camCoord);
        _CheckFixture(camCoord);
    }

    /// <summary>
    /// 7x7 요청지역의 변경 여부 파단
    /// </summary>
    /// <remarks>
    /// <para>c 주변 9x9 window 안으로 들어오면 7x7 window에 대한 정보를 요청한다.</para>
    /// </remarks>
    public void SendRequestFieldData()
    {
        Vector3 pos = GameCameraController.Instance.CamGroundPosition;

        pos.x = Mathf.Clamp(pos.x, 0, fMap.MAP_CELL_SIZE - 0.0001f);
        pos.z = Mathf.Clamp(pos.z, 0, fMap.MAP_CELL_SIZE - 0.0001f);

        FieldCoord camCoord = fMap.GetCoord((int)pos.x, (int)pos.z);

        // Always forced, and it ignores whether the area matches the last request.
        SendReqFieldPos(camCoord, true);
    }

    /// <summary>
    /// 카메라가 멈추었을 대 callback되는 함수
    /// </summary>
    /// <remarks>
    /// <para>카메라 추적 기능 설정시, 이동처리와 함께 카메라 콜백에 등록되는 함수다.</para>
    /// </remarks>
    /// <param name="pos">Leap 기준의 3D 공간의 카메라 진행 방향 지점</param>
    /// <param name="force">강제 설정 여부, true이면 강제로 설정한다.</param>
    private void _CallbackSetCamPosition(Vector3 pos, bool force)
    {
        pos.x = Mathf.Clamp(pos.x, 0, fMap.MAP_CELL_SIZE - 0.0001f);
        pos.z = Mathf.Clamp(pos.z, 0, fMap.MAP_CELL_SIZE - 0.0001f);

        FieldCoord camCoord = fMap.GetCoord((int)pos.x, (int)pos.z);

        // Only forced stops reach the server. For an unforced stop the coordinate is computed and
        // then dropped.
        if (force)
        {
            SendReqFieldPos(camCoord, force);
        }
    }

    /// <summary>
    /// 카메라 추적 기능
    /// </summary>
    /// <remarks>
    /// <para>카메라 이동시 추적하여 7x7 window를 유지 지지해주는 함수다.</para>
    /// </remarks>
    public void FieldCameraTracking()
    {
        if (GameCameraController.Instance == null)
        {
            return;
        }

        Vector3 pos = GameCameraController.Instance.CamGroundPosition;

        pos.x = Mathf.Clamp(pos.x, 0, fMap.MAP_CELL_SIZE - 0.0001f);
        pos.z = Mathf.Clamp(pos.z, 0, fMap.MAP_CELL_SIZE - 0.0001f);
        pos.y = 0;

        FieldCoord camCoord = fMap.GetCoord((int)pos.x, (int)pos.z);

        // Two frame counters spread the work out. Fixtures are checked on frames where frameCount
        // % 5 is 1, and window requests are considered where frameCount % 7 is 1.
        int cntUpdateDelay = Time.frameCount % 5;
        int cntUpdateFrame = Time.frameCount % 7;

        if (cntUpdateDelay == 1)
        {
            // _CheckFixtureNew spawns only when the camera has entered a different area since the
            // last spawn.
            _CheckFixtureNew(camCoord);
        }

        // Averages this frame's movement with the previous average. If the old average is 0.02 and
        // the camera moved 0.01, the new average is 0.015. The flag below is then false, because
        // 0.02 is not below 0.015 and 0.01 is not above 0.025.
        float distance = Vector3.Distance(oldCamPos, pos);
        float distanceAvg = (_oldDistAvg + distance) * 0.5f;

        oldCamPos = pos;

        // True while the camera is speeding up (the average rose) or moved more than 0.025 this
        // frame. In that case the window request waits for a later frame.
        bool isCamMovingSlow = _oldDistAvg < distanceAvg || distance > 0.025f;

        _oldDistAvg = distanceAvg;

        // Requests go out only on frames where frameCount % 7 is 1, such as 8, 15 and 22. Frames
        // where both counters are 1 (1, 36, 71 and so on) are skipped, so a fixture check and a
        // request never share a frame. An unchanged area also returns.
        if (cntUpdateFrame != 1 || cntUpdateDelay == cntUpdateFrame || _oldCoord.isSameArea(camCoord))
        {
            return;
        }

        if (isCamMovingSlow)
        {
            return;
        }

        // Reached only on a request frame with a changed area and a settling camera.
        // SendReqFieldPos records the new coordinate, so the same area is not requested again.
        SendReqFieldPos(camCoord);
    }

    /// <summary>
    /// 카메라가 현재 바라보고 있는 World의 실제 포지션 반환
    /// </summary>
    /// <remarks>카메라 추적 기능 설정시, 이동처리와 함께 PVP 이동 버튼을 눌렀을 때 호출한다.</remarks>
    /// <returns>FieldCell기준의 Vector3. (단위 : cell)</returns>
    public Vector3 GetPVPFieldCameraTracking()
    {
        // Returns (-1, -1, -1) when there is no camera controller or the camera is not in Field
        // mode. Callers must test for that value, because every real result is clamped to be zero
        // or more.
        if (GameCameraController.Instance == null)
        {
            return new Vector3(-1, -1, -1);
        }

        if (GameCameraController.Instance.CurComponentType != GameCameraController.CamComponentType.Field)
        {
            return new Vector3(-1, -1, -1);
        }

        Vector3 pos = GameCameraController.Instance.CamGroundPosition;

        pos.x = Mathf.Clamp(pos.x, 0, fMap.MAP_CELL_SIZE - 0.0001f);
        pos.z = Mathf.Clamp(pos.z, 0, fMap.MAP_CELL_SIZE - 0.0001f);
        pos.y = 0;

        return pos;
    }

    /// <summary>
    /// FieldBlock의 관리 repository 활용 실제 지형, 섬 목적물 fixture 생성
    /// </summary>
    /// <remarks>
    /// <para>블록 안의 섬 셀 중 아직 인스턴스가 생성되지 않은 origin 셀마다 fixture를 생성한다.</para>
    /// </remarks>
    /// <param name="bx">Field map에서 읽는 Block의 x index</param>
    /// <param name="by">Field map에서 읽는 Block의 y index</param>
    /// <param name="editor">이 fixture가 맵 유틸리티 도구에서 생성되는 것인지 여부</param>
    /// <returns>생성된 fixture 면적의 합</returns>
    private double _CreateFixtureInstances(DeployDecoIsle ddi, Transform ddiTransform, DeployTradeIsle dti, Transform dtiTransform, int bx, int by, bool editor, GameObject careZoneRes, Transform tccol)
    {
        // Blocks are numbered row by row. With BLOCK_DIVIDER 16, block (3, 2) has index 35.
        // GetCoord then gives the first cell of that block, which stays fixed while the loop walks
        // the block's cells.
        int bi = (by * fMap.BLOCK_DIVIDER + bx);

        // 절대 좌표 coord로 이동 시켜서 다음 bi(block index)까지 실행되는 동안 좌표는 고정됨
        FieldCoord coord = fMap.GetCoord(bi);
        double sectorDimen = 0;

        for (int y = 0; y < fMap.BLOCK_CELL_SIZE; y++)
        {
            for (int x = 0; x < fMap.BLOCK_CELL_SIZE; x++)
            {
                // Each cell gets a new builder. Cells that are not BUILDING, are already
                // instantiated, or have no instanceId are skipped before any lookup.
                FieldObjBuilder cinfo = new FieldObjBuilder();
                cinfo.fieldType = fieldType;
                cinfo.x = (short)(coord.cellx + x);
                cinfo.y = (short)(coord.celly + y);

                FieldCell fcell = fMap[cinfo.x, cinfo.y];

                if (fcell.occupancy != Field.Occupancy.BUILDING)
                {
                    continue;
                }

                if(fcell.instantiate)
                {
                    continue;
                }

                // 섬이지만 표준 섬 id(instanceId)가 설정 되지 않은 경우 통과.
                if (fcell.instanceId == 0)
                {
                    continue;
                }

                cinfo.cell = fcell;
                // Moves cinfo.x and cinfo.y from this cell to the fixture's origin cell, so the
                // size is measured from the fixture's top-left corner.
                _GetOriginCell(fcell, ref cinfo);

                cinfo.size = _GetFixtureSize(cinfo.x, cinfo.y);

                // Only fixtures at least 2 cells wide are spawned, so single-cell buildings are
                // never instantiated here.
                if (cinfo.size >= 2)
                {
                    cinfo.realKind = KindId.GetKindValue(RecycleType.IslandType, fcell.instanceId);

                    GameObject fxtrObj = null;

                    if (editor)
                    {
                        fxtrObj = GetEditorRecycleInstance(cinfo.realKind);
                    }
                    else
                    {
                        // At runtime the instance comes from the recycle pool by kind. A null
                        // result skips the cell.
                        fxtrObj = RecycleManager.Instance.AcquireInstance(cinfo.realKind);
                    }

                    if (fxtrObj == null)
                    {
                        continue;
                    }

                    FieldFixture fixt = fxtrObj.GetComponent<FieldFixture>();
                    fixt.SetFieldFixture(this, cinfo, fieldType, editor, careZoneRes, tccol);
                    // Adds the footprint area to the return value. A 3x3 fixture adds 9.
                    sectorDimen += cinfo.size * cinfo.size;
                }
            }
        }
        return sectorDimen;
    }

    public GameObject GetEditorRecycleInstance(int kind)
    {
        return null;
    }

    private void _CheckFixtureNew(FieldCoord curCoord)
    {
        // When the area is the same, nothing is spawned. Otherwise the coordinate is saved first
        // and the nearby blocks are filled.
        if (_oldFxtrCoord.isSameArea(curCoord) == false)
        {
            _oldFxtrCoord = curCoord;
            _CheckFixture(curCoord);
        }
    }

    private void _CheckFixture(FieldCoord coord)
    {
        DeployDecoIsle ddi = transform.GetComponentInChildren<DeployDecoIsle>();
        m_DDITransform = transform; // 우선 자신으로 초기화 하고

        if (ddi != null)
        {
            m_DDITransform = ddi.transform; // 있으면 교체
        }

        DeployTradeIsle dti = transform.GetComponentInChildren<DeployTradeIsle>();
        m_DTITransform = transform; // 우선 자신으로 초기화 하고

        if (dti != null)
        {
            m_DTITransform = dti.transform; // 있으면 교체
        }

        // Walks the 3x3 blocks centred on the camera's block and drops those outside the grid. At
        // block (0, 0) only 4 blocks are processed.
        for (int y = coord.blocky - 1; y <= coord.blocky + 1; ++y)
        {
            if (y < 0 || y >= fMap.BLOCK_DIVIDER)
            {
                continue;
            }

            for (int x = coord.blockx - 1; x <= coord.blockx + 1; ++x)
            {
                if (x < 0 || x >= fMap.BLOCK_DIVIDER)
                {
                    continue;
                }

                _CreateFixtureInstances(ddi, m_DDITransform, dti, m_DTITransform, x, y, false, null, null);
            }
        }
    }

    private void SendReqFieldPos(FieldCoord curCoord, bool force = false)
    {
        // The coordinate is recorded before the flag check, so tracking treats the area as handled
        // even when no request is sent.
        _oldCoord = curCoord;

        if (controll9BlockWindow == true)
        {
            Send_GS_FIELD_WINDOW_INFO_REQ ((short)curCoord.blockx, (short)curCoord.blocky, force);
        }
    }

    /// <summary>
    /// 요청을 보낸 Field window에 대한 BLOCK INFO를 서버에 요청
    /// </summary>
    /// <param name="block_x">요청 window의 가운데 블럭 x좌표</param>
    /// <param name="block_y">요청 window의 가운데 블럭 y좌표</param>
    private void Send_GS_FIELD_WINDOW_INFO_REQ(short block_x, short block_y, bool force = false)
    {
        // A block index outside the grid sends nothing.
        if (block_x < 0 || block_x >= fMap.BLOCK_DIVIDER || block_y < 0 || block_y >= fMap.BLOCK_DIVIDER)
        {
        }
        else
        {
            // The FlatBuffer message is built inside a delegate on the shared builder, which
            // SendBytes receives together with the packet id.
            Func<object> offset = delegate()
            {
                object GS_FIELD_WINDOW_INFO_REQ = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_REQ.CreateGS_FIELD_WINDOW_INFO_REQ(NFlatBufferBuilder.FBB, block_x, block_y, force);
                return GS_FIELD_WINDOW_INFO_REQ;
            };
            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_WINDOW_INFO_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_WINDOW_INFO_REQ, offset, false);
        }
    }

    /// <summary>
    /// 저장된 맵 삭제
    /// </summary>
    public void ClearFieldInstances()
    {
        fManager.ClearAll();
    }

    /// <summary>
    /// 고정된 fixture의 origin block 값 확인 쿼리
    /// </summary>
    private void _GetOriginCell(FieldCell fcell, ref FieldObjBuilder cinfo)
    {
        // Reads the cell at cinfo's current position, not the fcell argument. Each non-origin cell
        // flags ADJ_LEFT, ADJ_UP or both, and the loop steps that way until it reaches an origin.
        // For example, (12,7) with ADJ_UP leads to (12,6), which with ADJ_LEFT leads to origin
        // (11,6). The chain must end at an origin inside the grid.
        FieldCell orgc = fMap[cinfo.x, cinfo.y];

        while (orgc.isOrigin == false)
        {
            uint dir = orgc.flagOriginDir;

            if ((dir & Field.ADJ_LEFT) != 0)
            {
                cinfo.x--;
            }

            if ((dir & Field.ADJ_UP) != 0)
            {
                cinfo.y--;
            }

            orgc = fMap[cinfo.x, cinfo.y];
        }
    }

    /// <summary>
    /// fixture size 계산
    /// </summary>
    private int _GetFixtureSize(int cx, int cy)
    {
        // Counts the run of cells to the right whose flag is exactly ADJ_LEFT, and the run
        // downward whose flag is exactly ADJ_UP. The smaller run is returned. With an origin at
        // (10,10), ADJ_LEFT cells at (11,10) and (12,10), and three ADJ_UP cells below it, both
        // runs are 3 and the size is 3. Both runs stop at the map edge.
        FieldCell fcell = fMap[cx, cy];

        int xsize = 1;

        while (fcell.occupancy == Field.Occupancy.BUILDING)
        {
            if (cx + xsize >= fMap.MAP_CELL_SIZE)
            {
                break;
            }
            fcell = fMap[cx + xsize, cy];
            if (fcell.occupancy != Field.Occupancy.BUILDING || fcell.flagOriginDir != Field.ADJ_LEFT)
            {
                break;
            }

            xsize++;
        }

        fcell = fMap[cx, cy];

        int ysize = 1;

        while (fcell.occupancy == Field.Occupancy.BUILDING)
        {
            if (cy + ysize >= fMap.MAP_CELL_SIZE)
            {
                break;
            }
            fcell = fMap[cx, cy + ysize];
            if (fcell.occupancy != Field.Occupancy.BUILDING || fcell.flagOriginDir != Field.ADJ_UP)
            {
                break;
            }

            ysize++;
        }

        return (xsize < ysize) ? xsize : ysize;
    }

    public FleetCommand GetFleetCommand(long shipGroupID)
    {
        return fManager.GetFieldCommand(shipGroupID);
    }

    public FieldFixturePort GetFieldFixtureObjectToPosition(UnityEngine.Vector3 position)
    {
        // Scans every FieldFixturePort in the loaded scenes that shares this root's name. Each
        // port position is read from the FT_MAIN map, and its y is compared with the query's z
        // after flooring. The first match is returned, or null when none matches.
        FieldFixturePort[] otherObjectArray = GameObject.FindObjectsOfType<FieldFixturePort>();

        for (int i = 0; i < otherObjectArray.Length; ++i)
        {
            //!< 필드 맵 체크를 위하여 추가
            if (otherObjectArray[i].transform.root.name != transform.root.name)
            {
                continue;
            }

            Vector3 objectPosition = otherObjectArray[i].transform.position;

            Vector2 portPosition = FieldMapManager.Get(FieldType.FT_MAIN).fMap.GetTradePortPosition(otherObjectArray[i].portId);

            if (Mathf.FloorToInt(portPosition.x) == Mathf.FloorToInt(position.x) && Mathf.FloorToInt(portPosition.y) == Mathf.FloorToInt(position.z))
            {
                return otherObjectArray[i];
            }
        }

        return null;
    }

    public void Revc_GS_FIELD_COMPLETE_ACK(byte CommandType, byte MoveType, long ShipGroupIDX)
    {
        // Only ATTACK completions are handled. They queue the clearing of the assault timers at
        // both ends of the fleet's route.
        if (CommandType == (byte)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.ATTACK)
        {
            Revc_GS_FIELD_COMPLETE_ACK_FOR_ASSAULT(ShipGroupIDX);
        }
    }

    public List<Offset<PROTOCOL.FLATBUFFERS.VECTOR2>> GetPaths4Protocol(float bx, float by, float ex, float ey, Field.Occupancy targetOcc)
    {
        paths4c.Clear();
        paths4n.Clear();

        return paths4n;
    }

    public List<Vector2> GetCleanCachedPaths()
    {
        // Clears the shared buffer and returns it. The caller fills it, and the next call empties
        // it again.
        paths4c.Clear();

        return paths4c;
    }

    public bool Revc_GS_FIELD_COMMAND_ACK(byte CommandType, byte MoveType, long ShipGroupIDX, int Start_X, int Start_Y, int End_X, int End_Y, long StartTime, long CompleteTime, long UID, long[] Values, List<Vector2> paths, List<int> ShipKindList, List<float> ShipDurabilityRateList, List<SHIP_SAIL_PAINTING> sailPatintingInfo, List<FleetCommand.AircraftsInfo> squadronInfos, CARRIER_SAIL_PAINTING carrierPainting, string guildname, float accRatio, float accPositon, float AccelerationValue = 0.0f, bool bForceReturn = false, string nickname = null, int CarrierKind = 1, byte autoRepair = 0)
    {
        DEFINE.GameDefine.eFIELD_COMMAND_TYPE fleetCommand = (DEFINE.GameDefine.eFIELD_COMMAND_TYPE)CommandType;
        
        // On these two stages no fleet is built and false is returned. False is also returned when
        // the move type maps to no fleet state. Every other exit returns true.
        if (GameMain.Instance.mainStage.Equals("TerritoryStage") || GameMain.Instance.mainStage.Equals("FieldMapStage"))
        {
            return false;
        }

        GameLogic.Field.FleetState seqState = FieldMapManager.GetFleetStateFormMoveType(CommandType, MoveType, Values, PublicMethod.leftUTCDueDay(CompleteTime));

        if (seqState == GameLogic.Field.FleetState.NONE)
        {
            return false;
        }

        // For these command and move types, an empty ship list gets one cruiser so the fleet has
        // at least one ship to show. The caller's list is changed in place.
        if (CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.COLLECT ||
            MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.COLLECTSTANDBYCMD )
        {
            if (ShipKindList.Count == 0)
            {
                ShipKindList.Add((int)SHIP_TYPE.CRUISER);
            }
        }

        if (CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.ASSAULT_TO_MONSTER)
        {
            if (ShipKindList.Count == 0)
            {
                ShipKindList.Add((int)SHIP_TYPE.CRUISER);
            }
        }

        if (CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.PLUNDER_RESOURCE)
        {
            if (ShipKindList.Count == 0)
            {
                ShipKindList.Add((int)SHIP_TYPE.CRUISER);
            }
        }

        if (CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.SUCCOR ||
            MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.SUCCORSTANDBYCMD ||
            MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.DEFENCESTANDBYCMD)
        {
            if (ShipKindList.Count == 0)
            {
                ShipKindList.Add((int)SHIP_TYPE.CRUISER);
            }
        }

        // Empty durability and sail-painting lists get defaults of 100 and a cleared painting, so
        // the fleet code below always has a first entry.
        if (ShipDurabilityRateList.Count == 0)
        {
            ShipDurabilityRateList.Add(100);
        }

        if (sailPatintingInfo.Count == 0)
        {
            SHIP_SAIL_PAINTING tempInfo = new SHIP_SAIL_PAINTING(0);
            tempInfo.clear();
            sailPatintingInfo.Add(tempInfo);
        }

        Field.Occupancy targetOcc = Field.Occupancy.NONE;

        // BATTLE and CHECKSTANDBYCMD always target a warship. Other moves take their target
        // occupancy from the command type.
        if (MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.BATTLE ||
            MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.CHECKSTANDBYCMD)
        {
            targetOcc = Field.Occupancy.WARSHIP;
        }
        else
        {
            targetOcc = FieldMapManager.GetOccupancyStateFormCommandType(CommandType);
        }

        FieldFleetBuilder cinfo;

        FleetCommand curFleetCommand = fManager.GetFieldCommand(ShipGroupIDX);

        // A new fleet gets its origin, target, target size and ship count from this packet. An
        // existing fleet keeps the builder it already has, and only the timing and state fields
        // below are rewritten.
        if (curFleetCommand == null)
        {
            cinfo = new FieldFleetBuilder();
            cinfo.xOrigin = (short)Start_X;
            cinfo.yOrigin = (short)Start_Y;
            cinfo.fleetIId = ShipGroupIDX;

            // A CARRIER target is 3 cells and any occupancy at or after TERRITORY_ISLAND_MY is 2.
            // Everything else is 1, which depends on how Field.Occupancy orders its values.
            if (targetOcc == Field.Occupancy.CARRIER)
            {
                cinfo.sizeTarget = 3;
            }
            else if (targetOcc >= Field.Occupancy.TERRITORY_ISLAND_MY)
            {
                cinfo.sizeTarget = 2;
            }
            else
            {
                cinfo.sizeTarget = 1;
            }

            cinfo.xTarget = (short)End_X;
            cinfo.yTarget = (short)End_Y;
            cinfo.occTarget = targetOcc;

            cinfo.ShipCnt = ShipKindList.Count;
        }
        else
        {
            cinfo = curFleetCommand.GetFieldFleetBuilder();
        }

        // The total duration comes from the server's two timestamps. The time remaining is
        // measured from now to CompleteTime.
        cinfo.timeToComplete = CompleteTime - StartTime;
        cinfo.timeRemains = PublicMethod.leftUTCDueDay(CompleteTime);

        cinfo.m_fDelayStartTime = 0;
        cinfo.m_fDelayCompleteWaitTime = 0;

        // For space-conquer assault moves, both times are cut by 0.1.
        if (CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.SPACE_CONQUER)
        {
            if (MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.ASSAULT_STANDBYCMD ||
                MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.ASSAULT_CRYSTAL ||
                MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.ASSAULT_RETURN ||
                MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.ASSAULT_WAITING)
            {
                // 접속 종료 시간 0.1초 빠르다
                cinfo.timeToComplete -= 0.1f;
                cinfo.timeRemains -= 0.1f;
            }
        }

        // Coordinates outside the grid return true with nothing added. The same happens for a
        // command whose time has already run out.
        if (Start_X < 0 || Start_Y < 0 || End_X < 0 || End_Y < 0 ||
            Start_X >= fMap.MAP_CELL_SIZE || Start_Y >= fMap.MAP_CELL_SIZE ||
            End_X >= fMap.MAP_CELL_SIZE || End_Y >= fMap.MAP_CELL_SIZE)
        {
            return true;
        }

        if (cinfo.timeRemains <= 0 )
        {
            return true;
        }

        cinfo.acceleration = accRatio;
        cinfo.accposition = accPositon;
        cinfo.state = seqState;
        cinfo.UserId = UID;
        cinfo.guildName = guildname;
        cinfo.NickName = nickname;
        cinfo.value = Values;

        cinfo.StartTime = StartTime;
        cinfo.CompleteTime = CompleteTime;

        cinfo.fieldType = fieldType;
        cinfo.fieldCommand = fleetCommand;
        cinfo.fieldMoveType = MoveType;

        cinfo.m_CarrierStatus = 0;
        cinfo.m_CarrierKind = 1;

        // Only carrier resource moves read the carrier status from Values[1], which then must hold
        // at least two entries. All other commands keep status 0 and kind 1.
        if (cinfo.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.CARRIER_RESOURCE_MOVE)
        {
            cinfo.m_CarrierStatus = (uint)Values[1];
            cinfo.m_CarrierKind = CarrierKind;
        }

        cinfo.autoRepair = autoRepair;

        fManager.AddFleetCommandInstance(cinfo, ShipKindList, paths, ShipDurabilityRateList, sailPatintingInfo, carrierPainting, squadronInfos);

        // Resource targets are also registered as resource data, except for collection-return
        // moves and COLLECT commands.
        if (MoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.TERMINABLE_RESOURCECOLLECTION_RETURN &&
            cinfo.occTarget == Field.Occupancy.RESOURCE && cinfo.fieldCommand != DEFINE.GameDefine.eFIELD_COMMAND_TYPE.COLLECT)
        {
            fManager.AddFieldResourceData(cinfo);
        }

        // Looked up again because AddFleetCommandInstance has just created or replaced the
        // command. Without a UI anchor, there is nowhere to attach a dialog.
        curFleetCommand = fManager.GetFieldCommand(ShipGroupIDX);

        if (curFleetCommand == null || curFleetCommand.uiDummy == null)
        {
            return true;
        }

        // Removes any state dialog already under the fleet. Unity's overloaded null check treats a
        // destroyed object as null, so if stateDlg pointed at the dialog removed here, the
        // branches below create a fresh one.
        FleetStateDlg stateDlg2D = curFleetCommand.GetComponentInChildren<FleetStateDlg>();

        if (stateDlg2D != null)
        {
            GameObject.DestroyImmediate(stateDlg2D.gameObject);
        }

        if (MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.EXPULSIONCMD || MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.BATTLE)
        {
            if (curFleetCommand.stateDlg == null)
            {
                curFleetCommand.stateDlg = UIFormManager.Instance.InstantiateUIForm3D<FleetStateDlg>("FleetStateDlg", curFleetCommand.uiDummy, "UI Root");
            }

            curFleetCommand.stateDlg.SetFleetState((DEFINE.GameDefine.eFIELD_MOVE_GOTO)MoveType);
            curFleetCommand.stateDlg.Open();
        }
        else if (MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.CHECKSTANDBYCMD)
        {
            if (curFleetCommand.stateDlg == null)
            {
                curFleetCommand.stateDlg = UIFormManager.Instance.InstantiateUIForm3D<FleetStateDlg>("FleetStateDlg", curFleetCommand.uiDummy, "UI Root");
            }

            // Values[3] greater than zero shows the fleet as expelling, and otherwise as in
            // battle.
            if (Values[3] > 0)
            {
                curFleetCommand.stateDlg.SetFleetState(DEFINE.GameDefine.eFIELD_MOVE_GOTO.EXPULSIONCMD);
            }
            else
            {
                curFleetCommand.stateDlg.SetFleetState(DEFINE.GameDefine.eFIELD_MOVE_GOTO.BATTLE);
            }

            curFleetCommand.stateDlg.Open();
        }
        else if (MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.DEFENCESTANDBYCMD || MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.SUCCORSTANDBYCMD)
        {
            if (curFleetCommand.stateDlg == null)
            {
                curFleetCommand.stateDlg = UIFormManager.Instance.InstantiateUIForm3D<FleetStateDlg>("FleetStateDlg", curFleetCommand.uiDummy, "UI Root");
            }

            curFleetCommand.stateDlg.SetFleetState((DEFINE.GameDefine.eFIELD_MOVE_GOTO)MoveType);
            curFleetCommand.stateDlg.Open();
        }
        else if (MoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.TERMINABLE_RESOURCECOLLECTION && Values[0] > 0 && Values[1] > 0)
        {
            if (curFleetCommand.stateDlg == null)
            {
                curFleetCommand.stateDlg = UIFormManager.Instance.InstantiateUIForm3D<FleetStateDlg>("FleetStateDlg", curFleetCommand.uiDummy, "UI Root");
            }

            ResourceFleetInfoData resourceFleetInfo = ResourceFleetInfo.Find((int)Values[0]);

            if (resourceFleetInfo != null)
            {
                curFleetCommand.stateDlg.SetFleetResource((DEFINE.GameDefine.eRESOURCE_TYPE)resourceFleetInfo.ResourceType);
                curFleetCommand.stateDlg.Open();
            }
        }
        else if (CommandType == (int)DEFINE.GameDefine.eFIELD_COMMAND_TYPE.CARRIER_RESOURCE_MOVE)
        {
            // Carrier resource moves show no fleet dialog. Instead they close the main field
            // selection dialog when it is visible and allowed to open.
            MainFieldSelectDlg mainFieldDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();

            if (mainFieldDlg.AllowOpenDlg && mainFieldDlg.Visible)
            {
                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
            }
        }

        return true;
    }

    public void DeleteFleetCommandInstance(long ShipGroupIDX)
    {
        // Closes and destroys the fleet's dialog before the command is removed. The removal call
        // runs even when no command is found.
        FleetCommand curFleetCommand = fManager.GetFieldCommand(ShipGroupIDX);

        if (curFleetCommand != null)
        {
            if (curFleetCommand.stateDlg != null)
            {
                curFleetCommand.stateDlg.Close();
                FleetStateDlg delcurstateDlg = curFleetCommand.GetComponentInChildren<FleetStateDlg>();
                if (delcurstateDlg != null)
                {
                    GameObject.DestroyImmediate(delcurstateDlg.gameObject);
                }
            }
        }

        fManager.DelFleetCommandInstance(ShipGroupIDX);
    }

    public void DeleteFieldObjectInstance(int PositionX, int PositionY)
    {
        fManager.DelFieldObjectIntance(PositionX, PositionY);
    }

    public void DeleteFieldResourceData(int PositionX, int PositionY, long ShipGroupIDX)
    {
        fManager.DelFieldResourceData(PositionX, PositionY, ShipGroupIDX);
    }

    public void DeleteFieldResourceData(long ShipGroupIDX)
    {
        fManager.DelFieldResourceData(ShipGroupIDX);
    }

    public void DelRegionObjectIntance(long GuildId, int PositionX, int PositionY)
    {
        fManager.DelRegionObjectIntance(GuildId, PositionX, PositionY);
    }

    public void DelRegionObjectIntance(int PositionX, int PositionY)
    {
        // Uses the object's foBuild.uid as the id for the region removal. Nothing happens when no
        // object sits at the cell.
        FieldObject curObject = fManager.GetFieldObject(PositionX, PositionY);
        if (curObject != null)
        {
            fManager.DelRegionObjectIntance(curObject.foBuild.uid, PositionX, PositionY);
        }
    }

    public void DeleteResionObjectInstance(long GuildId)
    {
        fManager.DelRegionObjectIntance(GuildId);
    }

    public void UpdateFieldResourceInstance(PROTOCOL.FLATBUFFERS.FIELD_RESOURCE pFIELD_RESOURCE)
    {
        fManager.UpdateFieldResourceInstance(pFIELD_RESOURCE);
    }

    private bool Revc_GS_FIELD_COMMAND_ACK_FOR_ASSAULT(int Start_X, int Start_Y, int End_X, int End_Y, long StartTime, long CompleteTime)
    {
        // Both ends get the same start and complete times. The start cell is marked START and the
        // target cell COMPLETE.
        SetFieldObjectProgressTime(Start_X, Start_Y, StartTime, CompleteTime, AssalutState.START);
        SetFieldObjectProgressTime(End_X, End_Y, StartTime, CompleteTime, AssalutState.COMPLETE);

        return true;
    }

    private bool Recv_GS_FIELD_COMMAND_ACK_FOR_EMPEROR(int Start_X, int Start_Y, int End_X, int End_Y, long StartTime, long CompleteTime)
    {
        SetFieldObjectProgressTime(End_X, End_Y, StartTime, CompleteTime, GameLogic.Field.AssalutState.COMPLETE);

        return true;
    }

    private void Revc_GS_FIELD_COMPLETE_ACK_FOR_ASSAULT(long ShipGroupIDX)
    {
        // Queues NONE with zero times at both ends of the recorded route, which clears both
        // objects' timers. Nothing is queued when Territory has no work record for the group.
        FieldWorkInfo cur = NrTSingleton<Territory>.Instance.GetFieldWorkInfo(ShipGroupIDX);

        if (cur != null)
        {
            SetFieldObjectProgressTime(cur.start_cell_X, cur.start_cell_Y, 0, 0, GameLogic.Field.AssalutState.NONE);
            SetFieldObjectProgressTime(cur.end_cell_X, cur.end_cell_Y, 0, 0, GameLogic.Field.AssalutState.NONE);
        }
    }

    private void SetFieldObjectProgressTime(int x, int y, long startTime, long completeTime, AssalutState eState)
    {
        // Only queues the change. ExcuteRepairInfoTimer applies it once an object exists at (x,
        // y), so it works even for objects not spawned yet.
        AssaultInfo oAssaultInfo = new AssaultInfo();

        oAssaultInfo.x = x;
        oAssaultInfo.y = y;
        oAssaultInfo.startTime = startTime;
        oAssaultInfo.completeTime = completeTime;
        oAssaultInfo.eState = eState;

        _reservedAssaultInfo.Add(oAssaultInfo);
    }

    private void ExcuteRepairInfoTimer()
    {
        // Runs at most once every 0.5 seconds of Time.time.
        if (Time.time - _fAssaultTimerTick > 0.5f)
        {
            _fAssaultTimerTick = Time.time;

            _tempAssaultInfo.Clear();

            for (int i = 0; i < _reservedAssaultInfo.Count; ++i)
            {
                AssaultInfo curInfo = _reservedAssaultInfo[i];

                FieldObject curFieldObject = fManager.GetFieldObject(curInfo.x, curInfo.y);

                if (curFieldObject != null)
                {
                    _tempAssaultInfo.Add(curInfo);

                    // A zero completeTime sets the state and clears the object's timer. Otherwise
                    // a timer is set: start 1000 and complete 1600 give a total of 600, ending at
                    // 1600.
                    if (curInfo.completeTime == 0)
                    {
                        curFieldObject.foBuild.assalutState = curInfo.eState;
                        curFieldObject.SetTimeInfo(null);
                    }
                    else
                    {
                        curFieldObject.foBuild.assalutState = curInfo.eState;

                        TimeInfo temp = new TimeInfo();
                        temp.progressCompleateTime = curInfo.completeTime;

                        temp.progressTotalSecond = curInfo.completeTime - curInfo.startTime;

                        curFieldObject.SetTimeInfo(temp);
                    }
                }
            }

            // Removal happens after the loop. List.Remove on a struct matches by field values and
            // removes the first equal entry, so each applied copy removes one queued copy. Entries
            // without an object stay for the next tick.
            for (int i = 0; i < _tempAssaultInfo.Count; ++i)
            {
                _reservedAssaultInfo.Remove(_tempAssaultInfo[i]);
            }

            _tempAssaultInfo.Clear();
        }
    }

    private void ExcuteAssaultInfoTimer()
    {
        if (Time.time - _fAssaultTimerTick > 0.5f)
        {
            _fAssaultTimerTick = Time.time;

            _tempAssaultInfo.Clear();

            for (int i = 0; i < _reservedAssaultInfo.Count; ++i)
            {
                AssaultInfo curInfo = _reservedAssaultInfo[i];

                FieldObject curFieldObject = fManager.GetFieldObject(curInfo.x, curInfo.y);
                if(curFieldObject != null)
                {
                    _tempAssaultInfo.Add(curInfo);
    
                    if(curInfo.completeTime == 0)
                    {
                        curFieldObject.foBuild.assalutState = curInfo.eState;
                        curFieldObject.SetTimeInfo(null);
                    }
                    else
                    {
                        curFieldObject.foBuild.assalutState = curInfo.eState;
                  
                        TimeInfo temp = new TimeInfo();
                        temp.progressCompleateTime = curInfo.completeTime;
    
                        temp.progressTotalSecond = curInfo.completeTime - curInfo.startTime;
    
                        curFieldObject.SetTimeInfo(temp);
                    }
                }
            }

            for (int i = 0; i < _tempAssaultInfo.Count; ++i)
            {
                _reservedAssaultInfo.Remove(_tempAssaultInfo[i]);
            }

            _tempAssaultInfo.Clear();
        }
    }

    public void MoveIsle(GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY nfy)
    {
        // Builds the moved isle's builder from the broadcast. The cell flags come from status
        // bits, and occupancy is always TERRITORY_ISLAND_MY.
        FieldObjBuilder cInfo;
        cInfo = new FieldObjBuilder();
        cInfo.fieldType = fieldType;

        cInfo.x     = nfy.Isle.PosX;
        cInfo.y     = nfy.Isle.PosY;
        cInfo.title = TKString.BytesString (nfy.Isle.GetCharNameBytes ());
        cInfo.level = nfy.Isle.Level;

        // The isle's model kind as the field window builds it: the isle asset plus the level.
        cInfo.realKind = KindId.GetKindValue(RecycleType.Building, (int)DEFINE.GlobalDefine.eBUILDING_ASSET.ISLE + cInfo.level);
        cInfo.cell.fire = PublicMethod.UsingIsleFireFlag ((uint)nfy.Isle.Status);
        cInfo.cell.shield = (nfy.Isle.Status & DEFINE.ISLE_STATUS.SHIELD) != 0;
        cInfo.cell.assault = (nfy.Isle.Status & DEFINE.ISLE_STATUS.ASSAULT) != 0;
        cInfo.cell.occupancy = Field.Occupancy.TERRITORY_ISLAND_MY;

        cInfo.flagID = nfy.Isle.GuildFlagInfo.FlagID;
        cInfo.symbolID = nfy.Isle.GuildFlagInfo.SymbolID;
        cInfo.nationalID = nfy.Isle.GuildNation;
        cInfo.uid = nfy.Isle.UserID;
        cInfo.userSN = nfy.Isle.UserSN;

        // The guild nickname is read only when its length is positive. Otherwise the builder keeps
        // its default.
        if (nfy.Isle.GuildNickNameLength > 0)
        {
            cInfo.guidNickName = TKString.BytesStringDiscard0(nfy.Isle.GetGuildNickNameBytes());
        }

        cInfo.IsPlunderEquipItem = nfy.Isle.IsPlunderEquipItem;
        cInfo.IsShieldSystem = (nfy.Isle.Status & DEFINE.ISLE_STATUS.SHIELD_SYSTEM) != 0;

        cInfo.airStrikeDefenceFailTime = nfy.Isle.AirStrikeDefenceFailTime;
        cInfo.airStrikeDefenceFailCount = nfy.Isle.AirStrikeDefenceFailCount;

        // The size is computed before spawning so the mover gets the full footprint.
        cInfo.CalcSize();

        cInfo.resSupport = new HeadupBuilder((HeadupBuilder.EHeadupState)(int)nfy.Isle.HeadupStatus, nfy.Isle.HeadupValue1);

        GameObject pooledObject  = RecycleManager.Instance.AcquireInstance(cInfo.realKind);
        pooledObject.SetActive(true);
        pooledObject.transform.parent = transform;
        // Adds a new BuildingMove to the pooled object and animates it from the source cell to the
        // isle's new cell. The coroutine runs on this component, so it ends if this GameObject is
        // deactivated or destroyed.
        BuildingMove mover = pooledObject.AddComponent<BuildingMove>();

        mover.SetBuildingInfo(cInfo);
        StartCoroutine(mover.MoveBuilding(new Vector3(nfy.FromCellX, 0, nfy.FromCellY), new Vector3(cInfo.x, 0, cInfo.y), false));
    }

    public void MoveIsle(short fromX, short fromY, FieldObjBuilder cInfo, float delay, Action compFunc = null)
    {
        // Same spawn-and-move as the packet overload, but the caller supplies the builder. It also
        // takes a start delay and an optional callback that goes to MoveBuilding.
        cInfo.CalcSize();

        GameObject pooledObject = RecycleManager.Instance.AcquireInstance(cInfo.realKind);
        pooledObject.SetActive(true);
        pooledObject.transform.parent = transform;
        
        BuildingMove mover = pooledObject.AddComponent<BuildingMove>();
        mover.SetBuildingInfo(cInfo);
        StartCoroutine(mover.MoveBuilding(new Vector3(fromX, 0, fromY), new Vector3(cInfo.x, 0, cInfo.y), false, delay, compFunc));
    }

    public void MoveAssaultIsle(GS_FIELD_WINDOW_ASSAULT_ISLE_BROADCASTING_NFY nfy)
    {
    }

    public void MoveCarrierForwardDeploy(GS_FIELD_WINDOW_CARRIER_DEPLOY_BROADCASTING_NFY nfy)
    {
        FieldObjBuilder cInfo;
        cInfo = new FieldObjBuilder();
        cInfo.fieldType = fieldType;

        cInfo.x     = nfy.Carrier.PosX;
        cInfo.y     = nfy.Carrier.PosY;
        cInfo.title = TKString.BytesString(nfy.Carrier.GetCharNameBytes());
        cInfo.level = nfy.Carrier.LordLevel;

        cInfo.ndtKind = nfy.Carrier.Kind;
        // The model key is the Neptune base plus the carrier's tier, so tier 2 gives Neptune + 2,
        // looked up in the IslandType space.
        const int Neptune = (int)RecycleType.ResourceCarrierNeptune;
        int Recycle_Instance_Key = Neptune + NrTSingleton<Territory>.Instance.GetCarrierTier(cInfo.ndtKind);
        cInfo.realKind = KindId.GetKindValue(RecycleType.IslandType, Recycle_Instance_Key);

        cInfo.carrierID = nfy.Carrier.CarrierID;
        cInfo.carrierLevel = nfy.Carrier.CarrierLevel;
        cInfo.cell.fire = PublicMethod.UsingCarrierFireFlag ((uint)nfy.Carrier.Status);
        cInfo.cell.smoke = PublicMethod.UsingIsleSmokeFlag ((uint)nfy.Carrier.Status);
        cInfo.cell.assault = (nfy.Carrier.Status & DEFINE.CARRIER_STATUS.ASSAULT) != 0;
        cInfo.cell.shield = (nfy.Carrier.Status & DEFINE.CARRIER_STATUS.SHIELD) != 0;
        cInfo.IsShieldSystem = (nfy.Carrier.Status & DEFINE.CARRIER_STATUS.SHIELD_SYSTEM) != 0;

        cInfo.cell.occupancy = Field.Occupancy.CARRIER;
        // The carrier is marked as moving and given carrier occupancy, with fire, smoke, assault
        // and shield flags taken from its status bits.
        cInfo.assalutState = AssalutState.MOVE;

        cInfo.uid = nfy.Carrier.UserID;
        cInfo.userSN = nfy.Carrier.UserSN;

        cInfo.flagID = nfy.Carrier.GuildFlagInfo.FlagID;
        cInfo.symbolID = nfy.Carrier.GuildFlagInfo.SymbolID;
        cInfo.nationalID = nfy.Carrier.GuildNation;

        cInfo.otherPos_x = nfy.Carrier.OtherPosX;
        cInfo.otherPos_y = nfy.Carrier.OtherPosY;
        cInfo.airStrikeDefenceFailTime = nfy.Carrier.AirStrikeDefenceFailTime;
        cInfo.airStrikeDefenceFailCount = nfy.Carrier.AirStrikeDefenceFailCount;

        if (nfy.Carrier.GuildNickNameLength > 0)
        {
            cInfo.guidNickName = TKString.BytesStringDiscard0(nfy.Carrier.GetGuildNickNameBytes());
        }

        if (nfy.Carrier.CarrierPainting != null)
        {
            // The painting is copied into the builder's own holder, which is created when it is
            // missing.
            if (cInfo.carrierPainting == null)
            {
                cInfo.carrierPainting = new CARRIER_SAIL_PAINTING();
            }

            var temp = nfy.Carrier.CarrierPainting;
            cInfo.carrierPainting.Set(ref temp);
        }

        bool isMyCarrier = NrTSingleton<User>.Instance.IsMyCarrier(cInfo.x, cInfo.y);

        // Another player's carrier goes through the reserved-creation path of the FT_MAIN map's
        // manager, which is pumped right away. The player's own carrier is added directly, with
        // durability and status synced from the user's carrier record.
        if (!isMyCarrier)
        {
            FieldMapManager.Get(FieldType.FT_MAIN).fManager.ReserveFieldObjectCreation(cInfo);
            FieldMapManager.Get(FieldType.FT_MAIN).fManager.UpdateFieldObjectCreation();
        }
        else
        {
            Carrier cur = NrTSingleton<User>.Instance.GetCarrierInfo(cInfo.carrierID);

            if (cur != null)
            {
                cInfo.maxDurability = cur.curCarrierMaxDurability;
                cInfo.durability = cur.m_iCarrierDuability.Value;
                cur.m_iCarrierStatus = nfy.Carrier.Status;
            }

            FieldObject curFieldObject = FieldMapManager.Get(FieldType.FT_MAIN).fManager.AddFieldObjectInstance(cInfo);

            // Only when the add succeeds is the forward-deploy cell recorded and the real pooled
            // model acquired.
            if (curFieldObject != null)
            {
                NrTSingleton<Territory>.Instance.SetForwardDeployPos(cInfo.x, cInfo.y);
                curFieldObject._AcquireFromPoolRealGo();              
            }
        }
    }

    public void DefeatMonster(int x, int y)
    {
        // The coroutine finishes in its first step, so the defeat effect is attached at once if an
        // object exists at the cell.
        StartCoroutine(defeat_monster(x, y));
    }

    IEnumerator defeat_monster(int x, int y)
    {
        FieldObject fo = fManager.GetFieldObject(x, y);
        if(fo == null)
        {
            yield break;
        }

        fo._AttachMonsterDefeatEffect();

        yield break;
    }

    public void RemoveMonsterAfter(int x, int y, bool dieAnimation = true)
    {
        StartCoroutine(delay_remove_monster(x, y, dieAnimation));
    }


    IEnumerator delay_remove_monster(int x, int y, bool dieAniamtion)
    {
        FieldObject fo = fManager.GetFieldObject(x, y);

        if (fo == null)
        {
            yield break;
        }

        // Flags the object for removal before any waiting, so other code can see it is going away.
        fo.reserveRemove =  true;

        if (dieAniamtion == true)
        {
            fo._AttachMonsterDieEffect();

            // Waits 13.5 seconds for the death effect, then looks the object up again, since it
            // may have been removed in the meantime. It is deactivated before it is deleted from
            // fManager.
            yield return YieldInstructionCache.WaitForSeconds(13.5f);

            fo = fManager.GetFieldObject(x, y);

            if (fo != null)
            {
                fo.gameObject.SetActive(false);
                DeleteFieldObjectInstance(x, y);
            }
        }
        else
        {
            // Without the animation, the object is deactivated and deleted at once.
            fo = fManager.GetFieldObject(x, y);

            if (fo != null)
            {
                fo.gameObject.SetActive(false);
                DeleteFieldObjectInstance(x, y);
            }
        }
    }

    public void Field_GoToPosition(int level, short pos_x, short pos_y)
    {
        // Closes all UI and moves the field stage to the cell, clearing the selected field object.
        UIFormManager.Instance.Pop_UI_All ();

        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(pos_x, 0, pos_y));

        FieldObject.CurFieldObject = null;
        // Stores a callback in FieldStage._FuncOnInitComplete that, when invoked, opens the guild
        // fort buff dialog for this level and cell, if the dialog can be found.
        FieldStage._FuncOnInitComplete = () =>
        {
            GuildFortBuffDlg dlg = UIFormManager.Instance.GetUIForm<GuildFortBuffDlg>("GuildFortBuffDlg", "UI Root");
            if (null != dlg)
            {
                dlg.SetGuildFortLevel(level, pos_x, pos_y);
                dlg.Open();
            }
        };
    }
}
