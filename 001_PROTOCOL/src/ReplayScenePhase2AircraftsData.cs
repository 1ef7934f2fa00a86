/*
 * Stages the bombing run in the phase-2 battle. SetTransforms sorts the child points into aircraft
 * plates and water explosion points. SetAircraft mounts an aircraft model in a pooled animation
 * rig on a plate, and SetWaterExplosion spreads splash effects. StartAircraftAnimation turns the
 * object on and stores the turn data. OnExplodingShips passes that data on, and OnBombingEnd
 * clears it. Callbacks and the object manager come from ReplayManager when it exists, otherwise
 * from ManualBattleManager. Every frame, Update moves the object onto the enemy fleet and turns it
 * to face away from the player's fleet.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReplayScenePhase2AircraftsData : MonoBehaviour
{
    private Transform myTransform;
    // 폭격 비행기 포격 포인트 Transform
    public List<Transform> aircraftPlates;
    public List<Transform> waterExplosions;

    /// <summary>
    /// These start empty, so Update does nothing until SetShipsTransform supplies both lists.
    /// </summary>
    private List<Transform> m_enemyShipsTransform = new List<Transform>();
    private List<Transform> m_myShipsTransform = new List<Transform>();
    private BattleManager.Result.PerTurn m_CurTurnData;

    private void Awake()
    {
        myTransform = transform;
    }

    // 비행기, 폭발 위치 찾는 로직
    public void SetTransforms()
    {
        aircraftPlates = new List<Transform>();
        waterExplosions = new List<Transform>();

        // Child order sets the plate and explosion indexes. Children whose names match neither
        // prefix are ignored.
        foreach (var item in transform.GetChildren())
        {
            if (item.name.StartsWith("Bomb_Pos"))
            {
                aircraftPlates.Add(item);
            }
            else if (item.name.StartsWith("DM_FX_WaterExplosion"))
            {
                waterExplosions.Add(item);
            }
        }
    }

    /// <summary>
    /// 포격기 연출 끝났다고 호출 
    /// </summary>
    /// <param name="bombingSequence"></param>
    public void OnExplodingShips(int bombingSequence)
    {
        // A replay takes priority over a manual battle. If neither exists, the notice is dropped.
        if (ReplayManager.Instance != null)
        {
            ReplayManager.Instance.replayManager_2Phase.OnExplodingShips(bombingSequence, m_CurTurnData);
        }
        else if (ManualBattleManager.Instance != null)
        {
            ManualBattleManager.Instance.manualBattle.OnExplodingShips(bombingSequence, m_CurTurnData);
        }
    }

    public void OnBombingEnd()
    {
        if (ReplayManager.Instance != null)
        {
            ReplayManager.Instance.replayManager_2Phase.OnBombingEnd();
        }
        else if (ManualBattleManager.Instance != null)
        {
            ManualBattleManager.Instance.manualBattle.OnBombingEnd();
        }
        // After the end notice, the object hides itself and drops the turn data. Until the next
        // StartAircraftAnimation, OnExplodingShips would pass null.
        gameObject.SetActive(false);
        m_CurTurnData = null;
    }

    /// <summary>
    /// Returns false and places nothing when index is not below the plate count.
    /// </summary>
    public bool SetAircraft(bool bAlly, int index, Transform aircraft, bool isDestroy)
    {
        // 비행기 애니메이션 객체를 PlateTransform의 index번에 붙임
        // 배치되었으면 presentation에게 true반환
        if (index < aircraftPlates.Count)
        {
            ReplayObjectManager objectManager = null;
            if (ReplayManager.Instance != null)
            {
                objectManager = ReplayManager.Instance.objectManager;
            }
            else if (ManualBattleManager.Instance != null)
            {
                objectManager = ManualBattleManager.Instance.objectManager;
            }

            var pos = aircraftPlates[index];
            var ani = objectManager.GetPhase2AircraftAni(bAlly, isDestroy);
            // The aircraft goes under the rig's Plate/Object child, and the rig goes under the
            // plate. Both keep their local pose.
            aircraft.SetParent(ani.transform.GetChild("Plate").GetChild("Object"), false);
            ani.transform.SetParent(pos, false);

            var euler = pos.localEulerAngles;
            // The int overload of Random.Range excludes its upper bound, so the yaw changes by -3
            // to 2 degrees: a yaw of 90 becomes 87 to 92. The change is written back to the plate,
            // so it builds up over repeated calls.
            euler = new Vector3(euler.x, euler.y + UnityEngine.Random.Range(-3, 3), euler.z);
            pos.localEulerAngles = euler;

            return true;
        }
        return false;
    }

    // 수류탄 효과
    public void SetWaterExplosion(int count)
    {
        ReplayObjectManager objectManager = null;
        if (ReplayManager.Instance != null)
        {
            objectManager = ReplayManager.Instance.objectManager;
        }
        else if (ManualBattleManager.Instance != null)
        {
            objectManager = ManualBattleManager.Instance.objectManager;
        }

        // Index를 섞음
        List<int> indexes = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
        // The shuffle gives each splash a different point among the first nine.
        indexes.Shuffle();

        for (int i = 0; i < count; i++)
        {
            // 9 곳에 수류탄을 설치하고 이펙트를 소환한고 
            if (indexes.Count > i && indexes.Count <= waterExplosions.Count)
            {
                // A splash is placed only when there are at least nine explosion points, and count
                // is capped at nine. With count 4, the first four shuffled points are used.
                var pos = waterExplosions[indexes[i]];
                var e = pos.localPosition;
                // The point itself moves by -6 to 5 on x and -3 to 2 on z, so the offsets build up
                // over repeated calls.
                pos.localPosition = new Vector3(e.x + UnityEngine.Random.Range(-6, 6), e.y, e.z + UnityEngine.Random.Range(-3, 3));
                objectManager.GetPhase2WaterExplosionEffect().transform.SetParent(waterExplosions[indexes[i]], false);
            }
        }
    }
    

    // 비행기 보내기 시작에 관한 함수
    public void StartAircraftAnimation(BattleManager.Result.PerTurn turnData)
    {
        gameObject.SetActive(true);

        // Kept so that OnExplodingShips can pass it to the battle manager.
        m_CurTurnData = turnData;
    }

    public void SetShipsTransform(List<Transform> enemyShipsTransform, List<Transform> myShipsTransform)
    {
        m_enemyShipsTransform = enemyShipsTransform;
        m_myShipsTransform = myShipsTransform;
    }

    private void Update()
    {
        // Update runs only while the object is active, and only once both fleets have entries.
        if (m_myShipsTransform.Count <= 0 || m_enemyShipsTransform.Count <= 0)
        {
            return;
        }

        int count = 0;
        Vector3 enemyShipsPosition = new Vector3(0f, 0f, 0f);
        Vector3 myShipsPositon = Vector3.zero;

        //적 함선 위치
        for (int i = 0; i < m_enemyShipsTransform.Count; i++)
        {
            if (m_enemyShipsTransform[i] != null)
            {
                enemyShipsPosition += m_enemyShipsTransform[i].position;
                count++;
            }
        }
        // The sum is divided only when there are two or more ships, since with one ship the sum is
        // already its position. With no living enemy ship, the object stays where it is.
        if (count > 1)
        {
            enemyShipsPosition /= count;
        }
        // 적 함선이 있으면 적 함선의 위치로 Transfrom의 위치를 지정
        if (count > 0)
        {
            myTransform.position = enemyShipsPosition;
        }

        count = 0;
        // The same variable is reused to hold the sum for the player's own ships.
        enemyShipsPosition = Vector3.zero;
        Vector3 cameraLootAtPosition = Vector3.zero;
        //내 함선 위치
        for (int i = 0; i < m_myShipsTransform.Count; i++)
        {
            if (m_myShipsTransform[i] != null)
            {
                enemyShipsPosition += m_myShipsTransform[i].position;
                count++;
            }
        }

        if (count > 1)
        {
            enemyShipsPosition /= count;
        }

        // 내가 생존한 함선이 있다면 내 함선을 바라보게 forword
        if (count > 0)
        {
            cameraLootAtPosition = enemyShipsPosition;
        }
        // Forward points from the own-fleet centroid toward this object. With the object at
        // (10,0,0) and the own ships centred at the origin, it faces +x. If no own ship is alive,
        // the world origin is used instead.
        myTransform.forward = myTransform.position - cameraLootAtPosition;
    }
}
