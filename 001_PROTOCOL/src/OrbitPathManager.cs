/*
 * Moves two opposed groups of ships around this object's position in a timed orbit. SetShips
 * builds three layers for each side. The first is six markers that rotate around the centre. The
 * second is ten followers placed from those markers on a fixed row and column grid. The third is
 * one wrapper per ship, a crew, that chases its follower's drifting ambient point. After StartRun,
 * Update moves markers, then followers, then crews, and each layer reads the positions the layer
 * before it wrote that frame. Per-follower state lives in followerDatas, keyed by follower
 * transform, and a crew whose model goes inactive is passed along fixed swap chains.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrbitPathManager : MonoBehaviour
{
    /// <summary>
    /// playSpeed scales the rotation speed and, through PeriodTime, how fast the speed and range
    /// waves cycle.
    /// </summary>
    public float playSpeed = 1f;
    public bool useTestShips = false;

    public List<Transform> testAttackerShips = null;
    public List<Transform> testDefenderShips = null;

    public float rotateSpeedMin = 2f;
    public float rotateSpeedMax = 2f;

    /// <summary>
    /// Radius of row-0 followers; with the equal defaults it stays at 80.
    /// </summary>
    public float rangeMin = 80;
    public float rangeMax = 80;
    public float periodTime = 10f;

    /// <summary>
    /// Time offset between neighbouring first-side markers; crewGapTimeE widens the second side's
    /// spacing (see SetDefault).
    /// </summary>
    public float crewGapTime = 3.5f;
    public float crewGapTimeE = 7f;

    public Transform attackersRoot = null;
    public Transform defendersRoot = null;

    /// <summary>
    /// Extra radius per follower row, so with defaults row 3 sits 3 × 25 = 75 units further out.
    /// </summary>
    public float crewRawRange = 25f;
    public float crewTraceDistanceMin = 30f;
    public float crewTraceDistanceMax = 40f;

    /// <summary>
    /// Length of the offset, in follower local space, of the point each crew chases.
    /// </summary>
    public float ambientRange = 4f;
    public float ambientDurationMin = 5f;
    public float ambientDurationMax = 10f;
    public float swappingDuration = 10f;

    public float ambientRollDegree = 4f;
    public float ambientPitchDegree = 0.2f;

    public Transform defaultObject = null;

    public Transform follower1 = null;
    public Transform follower2 = null;

    public Transform crowd1 = null;
    public Transform crowd2 = null;

    /// <summary>
    /// Six orbit markers per side; followers take their direction from the centre and their facing
    /// from these.
    /// </summary>
    List<Transform> defaultList1 = null;
    List<Transform> defaultList2 = null;

    /// <summary>
    /// Ten followers per side, in the order the row, column and swap tables index.
    /// </summary>
    List<Transform> followerList1 = null;
    List<Transform> followerList2 = null;

    /// <summary>
    /// Ship wrappers in the order the ships were passed in.
    /// </summary>
    List<Transform> crewList1 = null;
    List<Transform> crewList2 = null;

    PlateData attackerPlateData = null;
    PlateData defenderPlateData = null;

    /// <summary>
    /// Exposes one side's ship wrappers (plates) and their zoom cameras. Index lookups check only
    /// the upper bound, and the lists stay null until SetCrewList fills them.
    /// </summary>
    private class PlateData : IReplayScenePhase2PlateData
    {
        public System.Collections.Generic.List<UnityEngine.Transform> plates;
        public System.Collections.Generic.List<UnityEngine.Transform> cameras;
        public int PlateTransformLength { get { return plates == null ? 0 : plates.Count; } }
        public int CameraTransformLength { get { return cameras == null ? 0 : cameras.Count; } }
        public Transform Root { get { return null; } }
        public Transform CameraTransform(int index)
        {
            if (index < cameras.Count)
            {
                return cameras[index];
            }
            return null;
        }
        public Transform PlateTransform(int index)
        {
            if (index < plates.Count)
            {
                return plates[index];
            }
            return null;
        }
    }

    /// <summary>
    /// Seconds since the last SetShips, advanced only while running; it drives every sine wave.
    /// </summary>
    float runTime = 0f;

    /// <summary>
    /// Returns sin((runTime - gapTime) / PeriodTime × π), in [-1, 1]. With periodTime 10 and
    /// playSpeed 1 a full cycle takes 20 s, and a gapTime of 3.5 delays the wave by 3.5 s, so at
    /// runTime 8.5 the value is sin(π/2) = 1.
    /// </summary>
    public float GetCrewPeriodValue(float gapTime)
    {
        return Mathf.Sin((runTime - gapTime) / PeriodTime * Mathf.PI);
    }

    /// <summary>
    /// periodTime divided by playSpeed, so doubling playSpeed halves the cycle.
    /// </summary>
    private float PeriodTime
    {
        get
        {
            return periodTime * (1f / playSpeed);
        }
    }

    /// <summary>
    /// Row of each follower, indexed by follower number; each row adds crewRawRange to the radius.
    /// </summary>
    float[] followerRaws = new float[]
    {
        0,1,0,1,0,1,2,3,2,3
    };

    /// <summary>
    /// Marker each follower is placed beside; for example follower 6 uses row 2 and marker 2.
    /// </summary>
    float[] followerColoumns = new float[]
    {
        0,1,2,3,4,5,2,3,4,5
    };

    /// <summary>
    /// Indexed by follower number i, not read as pairs: entry i is the follower that receives a
    /// crew whose model went inactive. Entries 5, 7 and 9 point to themselves, which ends a chain.
    /// Every partner index is at least i, so one CrewUpdate pass can carry a crew along a whole
    /// chain such as 1 → 6 → 7.
    /// </summary>
    int[] followerSwaps = new int[]
    {
        1, 6,
        3, 8,
        5, 5,
        7, 7,
        9, 9
    };

    public IReplayScenePhase2PlateData AttackerPlateData { get { return attackerPlateData; } }
    public IReplayScenePhase2PlateData DefenderPlateData { get { return defenderPlateData; } }

    /// <summary>
    /// Order matters: SetFollower places followers from the markers that SetDefault creates, and
    /// SetCrew needs the FollowerData and follower positions that SetFollower sets up.
    /// </summary>
    public void SetShips(List<Transform> attackerShips, List<Transform> defenderShips)
    {
        runTime = 0f;
        SetDefault();
        SetFollower();
        SetCrew(attackerShips, defenderShips);
    }

    bool isStart = false;
    /// <summary>
    /// Update does nothing until isStart is set here. Without useTestShips, SetShips has to run
    /// first, because Update reads the lists it builds.
    /// </summary>
    public void StartRun()
    {
        if (useTestShips)
        {
            SetShips(testAttackerShips, testDefenderShips);
        }
        isStart = true;
    }

    void Awake()
    {
        // Seeds Unity's random generator from the current UTC millisecond; Update reseeds the same
        // way on each running frame, before any ambient target is drawn.
        Random.InitState(System.DateTime.UtcNow.Millisecond);
        if (useTestShips)
        {
            StartRun();
        }
    }

    void Update () {
        if (isStart)
        {
            Random.InitState(System.DateTime.UtcNow.Millisecond);

            runTime += Time.deltaTime;

            // Markers move first, then followers are placed from the moved markers, then crews use
            // the followers' new move distances and ambient points.
            DefaultUpdate();
            FollowerUpdate();
            CrewUpdate();
        }
    }

    /// <summary>
    /// Creates six markers per side, each turned about this object's Y axis by -rotateSpeedMin ×
    /// gapTime degrees. For the first side gapTime = crewGapTime × i, so with defaults marker 2
    /// turns -14°. The second side adds (i - 2)(crewGapTimeE - crewGapTime) plus 180°. With
    /// defaults that gives gapTime = 7i - 7: marker 0 gets -7 (+14°), and marker 2 shares the first
    /// side's gap of 7.
    /// </summary>
    void SetDefault()
    {
        defaultList1 = new List<Transform>();
        defaultList2 = new List<Transform>();

        if (defaultObject != null)
        {
            for (int i = 0; i < 6; i++)
            {
                // Instantiate keeps defaultObject's own pose, so the orbit radius is wherever
                // defaultObject sits relative to this object.
                var t = Instantiate(defaultObject);
                float gapTime = crewGapTime * i;
                float rotateSpeed = rotateSpeedMin * (-gapTime);
                t.RotateAround(transform.position, Vector3.up, rotateSpeed);
                defaultList1.Add(t);
            }
            for (int i = 0; i < 6; i++)
            {
                var t = Instantiate(defaultObject);
                float gapTime = crewGapTime * i + (i - 2) * (crewGapTimeE - crewGapTime);
                float rotateSpeed = rotateSpeedMin * (-gapTime);
                t.RotateAround(transform.position, Vector3.up, rotateSpeed + 180f);
                defaultList2.Add(t);
            }
        }
        else
        {
            for (int i = 0; i < 6; i++)
            {
                // A new GameObject starts with identity rotation and SetParent keeps its world
                // pose, so t.right is world X and the marker starts 100 units along world X before
                // it is turned.
                var t = new GameObject(string.Format("default_{0}", i)).transform;
                t.SetParent(transform);
                t.position = t.right * 100f;
                float gapTime = crewGapTime * i;
                float rotateSpeed = rotateSpeedMin * (-gapTime);
                t.RotateAround(transform.position, Vector3.up, rotateSpeed);
                defaultList1.Add(t);
            }
            for (int i = 0; i < 6; i++)
            {
                var t = new GameObject(string.Format("defaultE_{0}", i)).transform;
                t.SetParent(transform);
                t.position = t.right * 100f;
                float gapTime = crewGapTime * i + (i - 2) * (crewGapTimeE - crewGapTime);
                float rotateSpeed = rotateSpeedMin * (-gapTime);
                t.RotateAround(transform.position, Vector3.up, rotateSpeed + 180f);
                defaultList2.Add(t);
            }
        }
    }

    /// <summary>
    /// Turns each marker by Lerp(rotateSpeedMin, rotateSpeedMax, (1 - sin)/2) × playSpeed degrees
    /// per second. It uses the same gapTime as SetDefault, so each marker's speed wave lags by its
    /// own gap. With the default min = max = 2 the speed is a constant 2 × playSpeed.
    /// </summary>
    void DefaultUpdate()
    {
        for (int i = 0; i < defaultList1.Count; i++)
        {
            var t = defaultList1[i];
            float gapTime = crewGapTime * i;
            float value = (1f - GetCrewPeriodValue(gapTime)) / 2f;
            float speed = Mathf.Lerp(rotateSpeedMin, rotateSpeedMax, value) * playSpeed;
            t.RotateAround(transform.position, Vector3.up, speed * Time.deltaTime);
        }
        for (int i = 0; i < defaultList2.Count; i++)
        {
            var t = defaultList2[i];
            float gapTime = crewGapTime * i + (i - 2) * (crewGapTimeE - crewGapTime);
            float value = (1f - GetCrewPeriodValue(gapTime)) / 2f;
            float speed = Mathf.Lerp(rotateSpeedMin, rotateSpeedMax, value) * playSpeed;
            t.RotateAround(transform.position, Vector3.up, speed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Creates ten followers per side under this object and registers a FollowerData for each. It
    /// then places them at once, so SetCrew has positions and traceRate to read.
    /// </summary>
    void SetFollower()
    {
        followerList1 = new List<Transform>();
        followerList2 = new List<Transform>();
        for (int i = 0; i < 10; i++)
        {
            var t = new GameObject(string.Format("follower_a_{0}", i)).transform;
            var t2 = new GameObject(string.Format("follower_d_{0}", i)).transform;
            t.SetParent(transform);
            t2.SetParent(transform);
            followerList1.Add(t);
            followerList2.Add(t2);
        }

        followerDatas = new Dictionary<Transform, FollowerData>();
        foreach (var f in followerList1)
        {
            followerDatas[f] = new FollowerData(f);
        }
        foreach (var f in followerList2)
        {
            followerDatas[f] = new FollowerData(f);
        }

        FollowerUpdate();
    }

    float followerMoveDistance = 0f;
    /// <summary>
    /// Places follower i along its marker's direction from the centre, at radius Lerp(rangeMin,
    /// rangeMax, (sin + 1)/2) + row × crewRawRange, facing opposite its marker's forward. With
    /// defaults follower 7 (row 3) lies at 80 + 75 = 155. The range wave uses (sin + 1)/2 while the
    /// speed wave uses (1 - sin)/2, so the range is widest when the speed is lowest.
    /// </summary>
    void FollowerUpdate()
    {
        for (int i = 0; i < 10; i++)
        {
            var d = defaultList1[(int)followerColoumns[i]];
            var vec = (d.position - transform.position).normalized;
            float def_gapTime = crewGapTime * followerColoumns[i];
            float def_value = (GetCrewPeriodValue(def_gapTime) + 1f) / 2f;
            float range = Mathf.Lerp(rangeMin, rangeMax, def_value) + followerRaws[i] * crewRawRange;

            var f = followerList1[i];

            FollowerUpdate(-d.forward, vec, range, f);

            // follower1 and follower2 are used without a null check, so both must be assigned
            // before SetShips; each copies follower 0's pose.
            if (i == 0)
            {
                follower1.position = f.position;
                follower1.forward = f.forward;
            }
        }

        for (int i = 0; i < 10; i++)
        {
            var d = defaultList2[(int)followerColoumns[i]];
            var vec = (d.position - transform.position).normalized;
            float def_gapTime = crewGapTime * followerColoumns[i] + (followerColoumns[i] - 2) * (crewGapTimeE - crewGapTime);
            float def_value = (GetCrewPeriodValue(def_gapTime) + 1f) / 2f;
            float range = Mathf.Lerp(rangeMin, rangeMax, def_value) + followerRaws[i] * crewRawRange;

            var f = followerList2[i];

            FollowerUpdate(-d.forward, vec, range, f);

            if (i == 0)
            {
                follower2.position = f.position;
                follower2.forward = f.forward;
            }
        }
    }

    /// <summary>
    /// Per-follower state: this frame's movement and trace scale, the ambient point the crew
    /// chases, its roll pulses, the crew currently attached, and the swap blend.
    /// </summary>
    class FollowerData
    {
        public float moveDistance;
        public float traceRate;

        public Vector3 lastAmbientDirection = Vector3.forward;
        public Vector3 ambientDirection;
        public Vector3 currentAmbientPosition;
        public float ambientDuration;
        public float currentAmbientTime;

        public AmbientRollDataManager ambientRollManager = new AmbientRollDataManager();

        public Transform crew;
        public Transform crewModel;
        public bool isNotSwapable;

        public bool isSwapping;
        public Vector3 lastSwappingDirection;

        public Transform follower;

        public FollowerData(Transform f)
        {
            follower = f;
        }
    }

    /// <summary>
    /// Holds overlapping roll pulses; Update sums every pulse's vector, then drops the pulses that
    /// marked themselves finished.
    /// </summary>
    class AmbientRollDataManager
    {
        public List<AmbientRollData> datas = new List<AmbientRollData>();

        public void AddData(Vector3 direction, float power, float cycleDuration)
        {
            AmbientRollData data = new AmbientRollData();
            data.direction = direction;
            data.power = power;
            data.cycleDuration = cycleDuration;
            data.currentTime = 0f;

            datas.Add(data);
        }

        public Vector3 Update()
        {
            Vector3 v = Vector3.zero;

            foreach (var d in datas)
            {
                v += d.Update();
            }

            datas.RemoveAll(p => !p.isActive);

            return v;
        }
    }

    /// <summary>
    /// One roll pulse with magnitude power × sin(currentTime / cycleDuration × π) × t. Here t rises
    /// linearly to 1 at 2 × cycleDuration, falls back, and ends the pulse once it drops below 0
    /// after 4 × cycleDuration. With cycleDuration 5, at 2.5 s the pulse gives 0.25 × power along
    /// its direction.
    /// </summary>
    class AmbientRollData
    {
        public Vector3 direction;
        public float power;
        public float cycleDuration;
        public float currentTime;

        public bool isActive = true;

        public Vector3 Update()
        {
            currentTime += Time.deltaTime;
            float t = currentTime / (cycleDuration * 2f);
            if (t > 1f)
            {
                t = 2f - t;
            }
            if (t < 0f)
            {
                // A finished pulse returns zero and is removed by the manager after this frame's
                // sum.
                isActive = false;
                return Vector3.zero;
            }

            float m = power * Mathf.Sin((currentTime / cycleDuration) * Mathf.PI) * t;

            return direction * m;
        }
    }

    /// <summary>
    /// Moves the follower and records how far it went this frame (moveDistance). It also sets
    /// traceRate = range / average range: with defaults a row-3 follower at 155 gets 155 × 2 / 160
    /// ≈ 1.94, and row 0 gets 1. CrewUpdate uses both values to pace the crew.
    /// </summary>
    void FollowerUpdate(Vector3 forward, Vector3 position, float range, Transform follower)
    {
        Vector3 pos = transform.position + position * range;

        var fd = followerDatas[follower];
        fd.moveDistance = Util.Distance(follower.position, pos);
        fd.traceRate = (range * 2f) / (rangeMin + rangeMax);

        follower.position = pos;
        follower.forward = forward;

        AmbientYawUpdate(follower, fd);
    }

    Dictionary<Transform, FollowerData> followerDatas;

    /// <summary>
    /// Updates the point the crew chases. While swapping, the point blends from the offset set by
    /// SetSwapFollwerData toward ambientDirection × ambientRange over ambientDuration, then holds
    /// until currentAmbientTime passes swappingDuration. In that same call it then falls into the
    /// normal branch, which blends between the last and current random directions in the follower's
    /// local frame. A new FollowerData starts with ambientDuration 0, so the first call whose
    /// elapsed time exceeds 0 draws the first target.
    /// </summary>
    void AmbientYawUpdate(Transform follower, FollowerData data)
    {
        if (data.isSwapping)
        {
            if (swappingDuration < data.currentAmbientTime)
            {
                data.isSwapping = false;
            }
            else
            {
                data.currentAmbientTime += Time.deltaTime;
                Vector3 v = Vector3.Lerp(data.lastSwappingDirection, data.ambientDirection * ambientRange, data.currentAmbientTime / data.ambientDuration);
                data.currentAmbientPosition = follower.position + follower.rotation * v;
            }
        }

        if (!data.isSwapping)
        {
            if (data.ambientDuration < data.currentAmbientTime)
            {// 시간이 끝나면 초기화 한다.
                SetNewAmbientData(data);
            }

            data.currentAmbientTime += Time.deltaTime;

            Vector3 v = Vector3.Lerp(data.lastAmbientDirection, data.ambientDirection, data.currentAmbientTime / data.ambientDuration);
            data.currentAmbientPosition = follower.position + follower.rotation * v * ambientRange;
        }
    }

    /// <summary>
    /// Attackers first, then defenders; each pass can swap crews before it moves them.
    /// </summary>
    void CrewUpdate()
    {
        CrewUpdate(followerList1);
        CrewUpdate(followerList2);
    }

    /// <summary>
    /// Each call creates fresh attacker and defender roots and plate data, then places each ship
    /// wrapper behind the follower with the same index.
    /// </summary>
    void SetCrew(List<Transform> attackerShips, List<Transform> defenderShips)
    {
        crewList1 = new List<Transform>();
        attackersRoot = new GameObject("attackers").transform;
        attackerPlateData = new PlateData();
        SetCrewList(attackerShips, crewList1, attackersRoot, attackerPlateData);

        crewList2 = new List<Transform>();
        defendersRoot = new GameObject("defenders").transform;
        defenderPlateData = new PlateData();
        SetCrewList(defenderShips, crewList2, defendersRoot, defenderPlateData);

        SetCrewPosition(followerList1, crewList1);
        SetCrewPosition(followerList2, crewList2);
    }

    /// <summary>
    /// Wraps up to ten ships. Each Ship_i wrapper has an Object child, raised 0.43 and scaled 0.7,
    /// that holds the ship, and a Zoom_Cam child at a fixed pose. Poses are set while the wrapper
    /// still sits at the world origin with no rotation, so every camera and Object gets the same
    /// offset from its wrapper. The crew logic moves the wrapper, not the ship.
    /// </summary>
    void SetCrewList(List<Transform> ships, List<Transform> crewList, Transform root, PlateData plateData)
    {
        plateData.plates = new List<Transform>();
        plateData.cameras = new List<Transform>();
        if (ships != null)
        {
            for (int i = 0; i < ships.Count; i++)
            {
                // Activation runs before the cap check, so index 10 is activated but gets no
                // wrapper, and the loop stops there.
                ships[i].gameObject.SetActive(true);
                if (10 <= i)
                {
                    break;
                }
                var t = new GameObject(string.Format("Ship_{0}", i)).transform;
                var o = new GameObject("Object").transform;
                var c = new GameObject("Zoom_Cam").transform;
                t.SetParent(root);
                c.SetParent(t);
                c.position = new Vector3(-12f, 28.9f, -16.83f);
                c.rotation = Quaternion.Euler(51f, 36f, -3.64f);
                o.SetParent(t);
                // The ship keeps its world pose when parented, then moves with Object's offset and
                // scale.
                ships[i].SetParent(o);
                o.position = new Vector3(0f, 0.43f, 0f);
                o.rotation = Quaternion.Euler(0f, 00f, 0f);
                o.localScale = Vector3.one * 0.7f;
                crewList.Add(t);
                plateData.cameras.Add(c);
                plateData.plates.Add(t);

                // Records the slot index on the ship component, when it has one.
                var ps = ships[i].GetComponent<ReplayScenePhase2Ship>();
                if (ps != null)
                {
                    ps.CurPosIndex = i;
                }
            }
        }
    }

    /// <summary>
    /// crewList holds at most ten entries, so followerList[i] is always in range.
    /// </summary>
    void SetCrewPosition(List<Transform> followerList, List<Transform> crewList)
    {
        for (int i = 0; i < crewList.Count; i++)
        {
            SetCrewPosition(followerList[i], crewList[i]);
        }
    }

    /// <summary>
    /// Puts the crew behind the follower by the mean trace distance (35 with defaults) times
    /// traceRate and aims it at the follower. It then shifts the crew along its right by the
    /// difference between its distance from the centre and the follower's. Setting data.crew is
    /// what lets CrewUpdate move this crew; followers without a ship keep crew null and are
    /// skipped.
    /// </summary>
    void SetCrewPosition(Transform follower, Transform crew)
    {
        var data = followerDatas[follower];
        float traceDistance = (crewTraceDistanceMin + crewTraceDistanceMax) / 2f;
        traceDistance *= data.traceRate;
        crew.position = follower.position - follower.forward * traceDistance;

        traceDistance = Util.Distance(follower.position, transform.position);

        crew.LookAt(follower);

        crew.position = crew.position + crew.right * (Util.Distance(crew.position, transform.position) - traceDistance);

        data.crew = crew;
        // crewModel is dereferenced in CrewUpdate without a null check, so this lookup has to find
        // a transform.
        data.crewModel = crew.FindChildRecursive("Ship_Root");
    }

    /// <summary>
    /// A crew whose model is inactive is handed along the swap chain before it moves. Partners have
    /// equal or higher indices, so the chain can complete within this same loop.
    /// </summary>
    void CrewUpdate(List<Transform> followerList)
    {
        for (int i = 0; i < followerList.Count; i++)
        {
            var f = followerList[i];
            var data = followerDatas[f];
            if (data.crew != null)
            {
                if(!data.crewModel.gameObject.activeSelf)
                {// 크루가 없으면 후지로 민다.
                    SwapCrew(followerList, i, data);
                }
                CrewUpdate(data, data.crew);
            }
        }
    }

    /// <summary>
    /// Exchanges crews with follower followerSwaps[i]. A self-pointing entry, a partner with no
    /// crew, or a partner already marked unswappable marks this follower unswappable for good. If
    /// the partner's model is also inactive, nothing happens and the check repeats next frame.
    /// Example with three ships: follower 0's inactive crew moves to follower 1, then follower 1
    /// finds that partner 6 has no crew and stops there.
    /// </summary>
    void SwapCrew(List<Transform> followerList, int i, FollowerData data)
    {
        if (data.isNotSwapable)
        {
            return;
        }
        int swapIndex = followerSwaps[i];
        var swappper = followerDatas[followerList[swapIndex]];
        if (swapIndex == i || swappper.crew == null || swappper.isNotSwapable)
        {
            data.isNotSwapable = true;
            return;
        }
        if (!swappper.crewModel.gameObject.activeSelf)
        {// 팔로어 모델이 없어서 나중에 계산해줌.
            return;
        }

        var crew = data.crew;
        data.crew = swappper.crew;
        swappper.crew = crew;

        var model = data.crewModel;
        data.crewModel = swappper.crewModel;
        swappper.crewModel = model;

        // Both offsets are computed before either ambient point is refreshed, so each one reads
        // the other's point from before the swap.
        SetSwapFollwerData(data, swappper);
        SetSwapFollwerData(swappper, data);

        AmbientYawUpdate(data.follower, data);
        AmbientYawUpdate(swappper.follower, swappper);
    }

    void SetSwapFollwerData(FollowerData from, FollowerData to)
    {
        // The blend start is from's ambient point minus to's own, turned into to's follower local
        // frame; the blend clock restarts at zero.
        Vector3 dir = Quaternion.Inverse(to.follower.rotation) * (from.currentAmbientPosition - to.currentAmbientPosition);
        to.lastSwappingDirection = dir;
        to.currentAmbientTime = 0f;
        to.isSwapping = true;
    }

    /// <summary>
    /// Aims the crew at its ambient point and steps it forward by Lerp(0.7, 1.3, param) × the
    /// follower's move this frame. param maps the distance to that point (minus this frame's move,
    /// divided by traceRate) from crewTraceDistanceMin..Max onto 0..1. With defaults a distance of
    /// 35 gives param 0.5 and a step equal to the follower's move. Beyond 40 the step clamps at
    /// 1.3×, and below 30 at 0.7×.
    /// </summary>
    void CrewUpdate(FollowerData data, Transform crew)
    {
        float tracemeter = data.moveDistance;

        crew.LookAt(data.currentAmbientPosition);

        float traceDistance = Util.Distance(crew.position, data.currentAmbientPosition);
        traceDistance = (traceDistance - tracemeter) / data.traceRate;

        float param = (traceDistance - crewTraceDistanceMin) / (crewTraceDistanceMax - crewTraceDistanceMin);

        crew.position = crew.position + crew.forward * Mathf.Lerp(tracemeter * 0.7f, tracemeter * 1.3f, param);

        CrewAmbientRollUpdate(data.crewModel, data);
    }

    /// <summary>
    /// Scales the summed roll pulses per axis, x by ambientRollDegree and z by ambientPitchDegree.
    /// It then re-aims the model at the ambient point and tilts it by the vector's length in
    /// degrees, about that vector turned 90° around Y.
    /// </summary>
    void CrewAmbientRollUpdate(Transform crewModel, FollowerData data)
    {
        Vector3 dir = data.ambientRollManager.Update();
        dir = new Vector3(dir.x * ambientRollDegree, dir.y, dir.z * ambientPitchDegree);
        Vector3 axis = (Quaternion.AngleAxis(90f, Vector3.up) * dir);
        crewModel.LookAt(data.currentAmbientPosition);
        crewModel.Rotate(axis, dir.magnitude);
    }

    /// <summary>
    /// Moves the old target into lastAmbientDirection and adds a roll pulse along the change. The
    /// pulse's power is the change's length, up to 2 for opposite unit directions, and its cycle is
    /// the new duration, so each change produces a lean lasting four durations.
    /// </summary>
    void SetNewAmbientData(FollowerData data)
    {
        data.currentAmbientTime = 0f;
        data.lastAmbientDirection = data.ambientDirection;
        data.ambientDirection = GetRandomDirection();
        data.ambientDuration = Random.Range(ambientDurationMin, ambientDurationMax);
        Vector3 gap = data.ambientDirection - data.lastAmbientDirection;

        data.ambientRollManager.AddData(gap.normalized, gap.magnitude, data.ambientDuration);
    }

    /// <summary>
    /// Integer angle 0-359 about Y, giving a unit vector in the XZ plane.
    /// </summary>
    Vector3 GetRandomDirection()
    {
        int angle = Random.Range(0, 360);
        var q = Quaternion.AngleAxis(angle, Vector3.up);
        var v = q * Vector3.forward;

        return v;
    }
}
