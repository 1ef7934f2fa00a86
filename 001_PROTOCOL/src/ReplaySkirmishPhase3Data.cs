/*
 * Lays out one replay skirmish scene from prepared slots. CollectObjects sorts the children by
 * name and files each child's nested "Object" transform into slot lists by name prefix. When the
 * component is enabled, SetData parents the spawned aircraft, army and ship objects into those
 * slots and hides the turret, missile and explosion effects the skirmish data leaves unused. The
 * data and objects come from ReplayManager when one exists; otherwise OnEnable builds them itself
 * and plays test BGM, so the scene can run alone. Start and OnCutSceneEnd call ReplayManager's
 * static callbacks to report scene progress.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class ReplaySkirmishPhase3Data : ObjectCollector
{
    //교전 정보
    public ReplayManager_3Phase.SkirmishData data;

    //교전에 필요한 객체
    public ReplayManager_3Phase.SkirmishObject objects;

    //객체 부모 리스트
    public ParentObject parentObjects = new ParentObject();

    /// <summary>
    /// Used only when no ReplayManager exists, as the BGM volume for standalone playback.
    /// </summary>
    [Range(0.0f, 1.0f)]
    public float testBGMVolume = 0.5f;

    //################################################################################################################
    [Serializable]
    public class ParentObject
    {
        public List<Transform> aircrafts;
        public List<Transform> aircraftExplosions;
        public List<Transform> attackerArmy;
        public List<Transform> attackerArmyCenter;
        public List<Transform> defenderArmy;
        public List<Transform> defenderArmyCenter;
        public List<Transform> ships;

        public List<GameObject> landingCrafts;
        public List<GameObject> turrets;
        public List<GameObject> turretAirMissiles;
        public List<GameObject> turretGroundMissiles;
        public List<GameObject> turretAirExplosions;
        public List<GameObject> turretGroundExplosions;

        public List<GameObject> bombExplosions;
        public List<GameObject> shipMissiles;

        /// <summary>
        /// Parents gList[gIndex] under tList[tIndex] and shows both. If either list is null or
        /// either index is out of range, nothing happens, so objects beyond the slot count are left
        /// unplaced. worldPositionStays false makes the object take the slot's position and
        /// rotation.
        /// </summary>
        public void AddObject(List<Transform> tList, int tIndex, List<GameObject> gList, int gIndex)
        {
            if (tList == null || tList.Count <= tIndex || gList == null || gList.Count <= gIndex)
                return;

            Transform t = tList[tIndex];
            GameObject g = gList[gIndex];

            g.transform.SetParent(tList[tIndex], false);

            t.gameObject.SetActive(true);
            g.SetActive(true);
        }

        public void Inactive(List<Transform> targets, int index)
        {
            // IsInRange guards the index, so an out-of-range slot is silently ignored.
            if (targets == null || !targets.IsInRange(index))
                return;

            targets[index].gameObject.SetActive(false);
        }

        public void Inactive(List<GameObject> targets)
        {
            if (targets == null)
                return;

            targets.ForEach(p => p.SetActive(false));
        }

        /// <summary>
        /// Enables the first count objects and disables the rest; the default int.MaxValue enables
        /// all of them.
        /// </summary>
        public void Active(List<GameObject> targets, int count = int.MaxValue)
        {
            if (targets == null)
                return;

            for (int i = 0; i < targets.Count; i++)
            {
                targets[i].SetActive(i < count);
            }
        }

        public void SetData(ReplayManager_3Phase.SkirmishData data, ReplayManager_3Phase.SkirmishObject objects)
        {
            // Two aircraft objects fill slots 0 and 1. If all are crushed, both go to explosion
            // slots and bomb effects are hidden. Otherwise an even crushed count shows slot 0
            // intact and slot 1 exploding, and an odd count the reverse. For example, 5 aircraft
            // with 2 crushed give aircrafts[0] and aircraftExplosions[1], while 3 crushed give
            // aircraftExplosions[0] and aircrafts[1].
            if (data.aircraftCount > 0)
            {
                var acs = objects.GetList(ReplayManager_3Phase.SkirmishObject.Type.Aircraft);
                if (data.aircraftCrushed > 0)
                {
                    if (data.aircraftCount == data.aircraftCrushed)
                    {
                        AddObject(this.aircraftExplosions, 0, acs, 0);
                        AddObject(this.aircraftExplosions, 1, acs, 1);

                        Inactive(this.bombExplosions);
                    }
                    else if (data.aircraftCrushed % 2 == 0)
                    {
                        AddObject(this.aircrafts, 0, acs, 0);
                        AddObject(this.aircraftExplosions, 1, acs, 1);
                    }
                    else
                    {
                        AddObject(this.aircraftExplosions, 0, acs, 0);
                        AddObject(this.aircrafts, 1, acs, 1);
                    }
                }
                else
                {
                    AddObject(this.aircrafts, 0, acs, 0);
                    AddObject(this.aircrafts, 1, acs, 1);
                }
            }
            else
            {
                // With no aircraft there are no bombs either, so their effects are hidden.
                Inactive(this.bombExplosions);
            }

            // The first attackerUnitCenterCount objects take center slots with the same index, and
            // the rest take regular slots counted from 0. With 2 centers and 5 objects, objects 0
            // to 1 go to center slots 0 to 1 and objects 2 to 4 go to army slots 0 to 2.
            var ameObjects = objects.GetList(ReplayManager_3Phase.SkirmishObject.Type.AttackerArmy);
            for (int i = 0; i < ameObjects.Count; i++)
            {
                if (i < data.attackerUnitCenterCount)
                {
                    AddObject(attackerArmyCenter, i, ameObjects, i);
                }
                else
                {
                    AddObject(attackerArmy, i - data.attackerUnitCenterCount, ameObjects, i);
                }
            }

            // Defenders are split the same way using defenderUnitCenterCount.
            var defObjects = objects.GetList(ReplayManager_3Phase.SkirmishObject.Type.DefenderArmy);
            for (int i = 0; i < defObjects.Count; i++)
            {
                if (i < data.defenderUnitCenterCount)
                {
                    AddObject(defenderArmyCenter, i, defObjects, i);
                }
                else
                {
                    AddObject(defenderArmy, i - data.defenderUnitCenterCount, defObjects, i);
                }
            }

            var shipObjects = objects.GetList(ReplayManager_3Phase.SkirmishObject.Type.Ship);
            for (int i = 0; i < shipObjects.Count; i++)
            {
                AddObject(ships, i, shipObjects, i);
            }

            // No ATGM missiles hides the ground missiles and their explosions, and hides turrets
            // only if there are no SA missiles either. Air missiles and air explosions need both
            // SA missiles and aircraft.
            if (data.missileATGMCount == 0)
            {
                Inactive(turretGroundMissiles);
                Inactive(turretGroundExplosions);

                if (data.missileSACount == 0)
                {
                    Inactive(turrets);
                }
            }

            if (data.missileSACount == 0 || data.aircraftCount == 0)
            {
                Inactive(turretAirMissiles);
                Inactive(turretAirExplosions);
            }
        }

        public void Collect(List<Transform> children)
        {
            // 버전 4에서는 이름순으로 정렬이 필요
            children.Sort((Transform p, Transform q) => p.name.CompareTo(q.name));

            // Children without a nested "Object" transform are skipped.
            foreach (var child in children)
            {
                var name = child.name;
                var slotObject = child.FindChildRecursive("Object");

                if (slotObject == null)
                    continue;

                // Prefix order matters: "Vehicle_Plate_C_" and "Vehicle_R_Plate_C_" must be tested
                // before "Vehicle_Plate_" and "Vehicle_R_Plate_", which they also start with.
                if (name.StartsWith("AC_Plate_A_"))
                {
                    // Transform slots are hidden as they are collected and shown again only by
                    // AddObject. GameObject entries below keep their current active state.
                    aircrafts.Add(slotObject.Do(p => p.gameObject.SetActive(false)));
                }
                else if (name.StartsWith("AC_Plate_B_"))
                {
                    aircraftExplosions.Add(slotObject.Do(p => p.gameObject.SetActive(false)));
                }
                else if (name.StartsWith("Vehicle_Plate_C_"))
                {
                    attackerArmyCenter.Add(slotObject.Do(p => p.gameObject.SetActive(false)));
                }
                else if (name.StartsWith("Vehicle_Plate_"))
                {
                    attackerArmy.Add(slotObject.Do(p => p.gameObject.SetActive(false)));
                }
                else if (name.StartsWith("Vehicle_R_Plate_C_"))
                {
                    defenderArmyCenter.Add(slotObject.Do(p => p.gameObject.SetActive(false)));
                }
                else if (name.StartsWith("Vehicle_R_Plate_"))
                {
                    defenderArmy.Add(slotObject.Do(p => p.gameObject.SetActive(false)));
                }
                else if (name.StartsWith("Ship_Plate_"))
                {
                    ships.Add(slotObject.Do(p => p.gameObject.SetActive(false)));
                }
                else if (name.StartsWith("Lcac_Plate_"))
                {
                    landingCrafts.Add(slotObject.gameObject);
                }
                else if (name.StartsWith("Turret_Plate_"))
                {
                    turrets.Add(slotObject.gameObject);
                }
                else if (name.StartsWith("FX_Turret_A_"))
                {
                    turretAirExplosions.Add(slotObject.gameObject);
                }
                else if (name.StartsWith("FX_Turret_G_"))
                {
                    turretGroundExplosions.Add(slotObject.gameObject);
                }
                else if (name.StartsWith("Missile_Plate_A_"))
                {
                    turretAirMissiles.Add(slotObject.gameObject);
                }
                else if (name.StartsWith("Missile_Plate_G_"))
                {
                    turretGroundMissiles.Add(slotObject.gameObject);
                }
                else if (name.StartsWith("Missile_Plate_S_"))
                {
                    shipMissiles.Add(slotObject.gameObject);
                }
                else if (name.StartsWith("FX_Bomb_"))
                {
                    bombExplosions.Add(slotObject.gameObject);
                }
            }
        }
    }
    //################################################################################################################

    private void Awake()
    {
        // Registers the scene object with the 3-phase replay manager as soon as it wakes.
        if(ReplayManager.Instance != null)
            ReplayManager.Instance.replayManager_3Phase.EnqueueSceneObject(gameObject);
    }

    void OnEnable()
    {
        if (ReplayManager.Instance != null)
        {
            // With a ReplayManager present, the skirmish data and spawned objects are taken from
            // it.
            this.data = ReplayManager.Instance.replayManager_3Phase.skirmishData;
            this.objects = ReplayManager.Instance.replayManager_3Phase.skirmishObjects;
        }
        else
        {
            // Standalone: the serialized data drives the object requests, resources are loaded and
            // the objects are instantiated under this transform before SetData runs.
            var reqObject = new ReplaySkirmishObjectManager();

            ReplayManager_3Phase.AddSkirmishObjectRequests(this.data, reqObject);
            reqObject.LoadResources();
            this.objects = ReplayManager_3Phase.InitiateSkirmishObjects(transform, this.data, reqObject);

            // 단독 테스트시 BGM 재생
            var audioManager = AudioManager.Instance;                                                  // 오디오 매니저 인스턴스 참조

            if (!audioManager.IsPlayingBGM())
            {
                audioManager.PlayBGM("bgm_replay", testBGMVolume);
            }
        }
        
        // Runs on every enable, so the slots are reassigned each time the scene is shown.
        parentObjects.SetData(this.data, this.objects);
    }

    void Start()
    {
        // The static callbacks are null-checked because they may be unassigned.
        if (ReplayManager.SceneChangeComplete != null)
            ReplayManager.SceneChangeComplete();
    }

    public void LensEffectActivationOff()
    {
        ReplayEnvironmentManager.lensEfxObject.SetActive(false);
    }

    public void OnCutSceneEnd()
    {
        // Signals the manager first, then hides this scene.
        if (ReplayManager.ReadyNextScene != null)
            ReplayManager.ReadyNextScene();

        gameObject.SetActive(false);
    }

    public override void CollectObjects()
    {
        // The child list is copied with ToList so Collect can sort it.
        var children = transform.GetChildren().ToList();
        parentObjects.Collect(children);
    }
}
