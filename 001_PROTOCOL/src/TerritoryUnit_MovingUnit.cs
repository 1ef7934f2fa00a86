/*
 * Spawns pooled moving markers, either troops or items, that travel along named territory paths
 * and report back when they finish. Begin takes an instance from the recycle pool, parents it,
 * wires the movement component's callbacks to this unit and shows it. BeginItem and BeginUnit then
 * configure speed, offset and payload on that movement component before starting playback.
 * BeginUnitTroops turns a troop count into a staggered group of markers. The route helpers join
 * one or more TerritoryPath waypoint lists into a single route and pass a completion callback,
 * which usually hides the unit and refreshes the troop or war-item display.
 */
using DG.Tweening;
using UnityEngine;
using System;
using System.Collections.Generic;
using DEFINE;
using Datas;

[RequireComponent(typeof(TerritoryUnitMovementEx))]
public class TerritoryUnit_MovingUnit : TerritoryUnit
{
    /// <summary>
    /// Movement driver found through SetComponent; every setting and the route playback go through
    /// it, and it is null-checked before each use.
    /// </summary>
    TerritoryUnitMovementEx unitMovement;
    /// <summary>
    /// Raised once the movement reports that the route is complete; each static Begin helper
    /// overwrites it with its own callback.
    /// </summary>
    public Action<TerritoryUnit_MovingUnit> onComplete;
    /// <summary>
    /// Raised with the waypoint index each time the movement reports reaching a new waypoint.
    /// </summary>
    public Action<TerritoryUnit_MovingUnit, int> onWaypointChange;
    public GameObject initWaypointPrefab;

    private void Awake()
    {
        BindComponents();
    }

    protected override void BindComponents()
    {
        // The movement component's own callbacks are replaced here, so whichever unit bound it
        // last receives its completion and waypoint events.
        unitMovement = gameObject.SetComponent<TerritoryUnitMovementEx>();
        if (unitMovement != null)
        {
            unitMovement.onComplete = OnCompleteWaypoint;
            unitMovement.onWaypointChange = OnWaypointChange;
        }
    }

    public override void Show()
    {
        if (unitMovement != null)
        {
            // Fades in over 0.3 seconds with no delay.
            unitMovement.Show(0.3f, 0f, false);
        }
    }

    public override void Hide()
    {
        if (unitMovement != null)
        {
            // Fades out over 0.3 seconds with no delay; units from BeginItem and BeginUnit also
            // have destroyWhenComplete set on their movement.
            unitMovement.Hide(0.3f, 0f);
        }
    }

    void OnCompleteWaypoint()
    {
        // Relays the movement's completion event and adds this unit, so one shared callback can
        // tell which marker finished.
        if (onComplete != null) onComplete(this);
    }

    void OnWaypointChange(int waypointIndex)
    {
        if (onWaypointChange != null) onWaypointChange(this, waypointIndex);
    }

    /// <summary>
    /// 기본 시작
    /// </summary>
    /// <param name="kindObj">오브젝트 종류</param>
    /// <param name="parent">부모</param>
    public static TerritoryUnit_MovingUnit Begin(Recycler.KIND_OBJ kindObj, Transform parent)
    {
        // Spawning is refused outside the territory stage, so every helper in this file becomes a
        // no-op there and returns null or nothing.
        if (GameMain.Instance.mainStage != "TerritoryStage")
        {
            return null;
        }
        int id = (int)kindObj;
        // The object kind enum is translated into the recycle pool's key; that same key is stored
        // on the unit and on the movement below.
        int kind_value = Recycler.KindId.GetKindValue(Recycler.RecycleType.GameObjects, id);

        var clone = RecycleManager.Instance.AcquireInstance(kind_value);
        if (clone != null)
        {
            clone.SetActive(true);
            clone.transform.SetParent(parent);

            TerritoryUnit_MovingUnit unit = clone.SetComponent<TerritoryUnit_MovingUnit>();
            // Called explicitly on a pooled clone so the movement callbacks point at this instance
            // whether or not Awake has already run for it.
            unit.BindComponents();

            unit.recycleKind = kind_value;

            // The movement component also records the pool kind, so either object knows which pool
            // the GameObject came from.
            unit.unitMovement.recycleKind = kind_value;

            unit.Show();

            return unit;
        }

        return null;
    }

    public static TerritoryUnit_MovingUnit BeginItem(Recycler.KIND_OBJ kindObj, Transform[] waypoints, int itemKind, int itemCount, float delay = 0f, float offset = 0f, LoopType loopType = LoopType.Restart, int loopCount = 0, Action<TerritoryUnit_MovingUnit> onComplete = null)
    {
        TerritoryUnit_MovingUnit unit = Begin(kindObj, TerritoryController.Instance.territoryUnitRoot);
        if (unit == null) return null;

        unit.onComplete = onComplete;

        if (unit.unitMovement != null)
        {
            unit.unitMovement.itemKind = itemKind;
            unit.unitMovement.itemCount = itemCount;

            // Items move at 1.2, slower than the 3.0 used for troop markers in BeginUnit.
            unit.unitMovement.moveSpeed = 1.2f;
            unit.unitMovement.animatorSpeed = 1.0f;
            unit.unitMovement.Offset = offset;
            unit.unitMovement.enableCurveRotation = true;

            unit.unitMovement.loopType = loopType;
            unit.unitMovement.loopCount = loopCount;

            // The marker is torn down by its movement once the route finishes, so callers do not
            // need to destroy it themselves.
            unit.unitMovement.destroyWhenComplete = true;

            // Starts along the waypoints after the given delay; onComplete was set above so the
            // first completion event reaches the caller's callback.
            unit.unitMovement.Play(waypoints, true, delay);
        }

        return unit;
    }

    public static TerritoryUnit_MovingUnit BeginUnit(Recycler.KIND_OBJ kindObj, Transform[] waypoints, GameDefine.eUNIT_CLASS_TYPE unitClassType, int unitCount, float delay = 0f, float offset = 0f, Action<TerritoryUnit_MovingUnit> onComplete = null)
    {
        TerritoryUnit_MovingUnit unit = Begin(kindObj, TerritoryController.Instance.territoryUnitRoot);
        if (unit == null) return null;

        unit.onComplete = onComplete;

        if (unit.unitMovement != null)
        {
            // The class is stored as its integer value and the count is the number of soldiers
            // this one marker represents, which can be zero for extra markers in a group.
            unit.unitMovement.unitClass = (int)unitClassType;
            unit.unitMovement.unitCount = unitCount;

            unit.unitMovement.moveSpeed = 3.0f;
            unit.unitMovement.animatorSpeed = 1.0f;
            unit.unitMovement.Offset = offset;
            unit.unitMovement.enableCurveRotation = true;

            unit.unitMovement.destroyWhenComplete = true;

            unit.unitMovement.Play(waypoints, true, delay);
        }

        return unit;
    }

    /// <summary>
    /// Picks the troop prefab from the unit class; any class other than Infantry, Cavalry or Archer
    /// falls through with TROOP_NONE and is passed on unchanged.
    /// </summary>
    public static TerritoryUnit_MovingUnit BeginUnit(Transform[] waypoints, GameDefine.eUNIT_CLASS_TYPE unitClassType, int unitCount, float delay = 0f, float offset = 0f, Action<TerritoryUnit_MovingUnit> onComplete = null)
    {
        Recycler.KIND_OBJ kind = Recycler.KIND_OBJ.TROOP_NONE;
        switch (unitClassType)
        {
            case GameDefine.eUNIT_CLASS_TYPE.Infantry: kind = Recycler.KIND_OBJ.TROOP_INFANTRY; break;
            case GameDefine.eUNIT_CLASS_TYPE.Cavalry: kind = Recycler.KIND_OBJ.TROOP_CAVALRY; break;
            case GameDefine.eUNIT_CLASS_TYPE.Archer: kind = Recycler.KIND_OBJ.TROOP_ARCHER; break;
        }
        return BeginUnit(kind, waypoints, unitClassType, unitCount, delay, offset, onComplete);
    }

    /// <summary>
    /// Splits a troop count into visible markers and launches them in pairs along the same route.
    /// Worked example: if BarrackUnitPerObject were 10, a count of 25 gives 2 whole groups plus a
    /// remainder, so 3 markers, and that number is then capped at BarrackUnitMaxObject.
    /// </summary>
    public static void BeginUnitTroops(int kind, int count, Transform[] waypoints, float delay = 0f, Action<TerritoryUnit_MovingUnit> onComplete = null)
    {
        if ( count <= 0 ) return ;

        // Ceiling division: the integer quotient, plus one more marker when there is a remainder.
        int totalCount = count / Datas.ConstInfo.BarrackUnitPerObject;
        if (count % Datas.ConstInfo.BarrackUnitPerObject > 0)
        {
            totalCount++;
        }
        totalCount = Math.Min(totalCount, Datas.ConstInfo.BarrackUnitMaxObject);

        // An unknown army kind spawns nothing, because its unit class is needed to choose the
        // prefab.
        ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(kind);
        if (armyInfoData == null)
        {
            return;
        }

        float offset = 0f;
        // Each pass handles one rank of two markers. With totalCount 3, pass i=0 spawns two
        // markers at offsets +0.2 and -0.2 with delay+0, and pass i=2 is the last index, so one
        // centred marker spawns with delay+0.2. With totalCount 1, only the single centred marker
        // with the full count is spawned.
        for ( int i = 0; i < totalCount; i += 2 )
        {
            float dealtTime = 0.2f;
            
            if ( i == totalCount - 1 )
            {
                // Only markers spawned on the first pass carry the troop count; later markers
                // carry 0.
                int tempCount = i == 0 ? count : 0;
                BeginUnit( waypoints, (GameDefine.eUNIT_CLASS_TYPE)armyInfoData.ArmyClass, tempCount, (delay + offset), 0f, onComplete);
            }
            else
            {
                int tempCount = i == 0 ? count : 0;
                BeginUnit( waypoints, (GameDefine.eUNIT_CLASS_TYPE)armyInfoData.ArmyClass, tempCount, (delay + offset), dealtTime, onComplete);

                tempCount = i == 0 ? count : 0;
                BeginUnit( waypoints, (GameDefine.eUNIT_CLASS_TYPE)armyInfoData.ArmyClass, tempCount, (delay + offset), -dealtTime, onComplete);
            }

            // Each later rank starts 0.2 seconds after the previous one, so the column leaves in
            // sequence.
            offset += 0.2f;
        }
    }

    public static void BeginBarrackToTroopsPlace(int kind, int count)
    {
        List<Transform> waypoints = new List<Transform>();
        // The route is the barrack exit path followed by the class-specific troops-place path; a
        // missing path is skipped, and the remaining waypoints are still used.
        TerritoryPath path = TerritoryPath.GetPath("Path_01");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        int unitClass = 0;
        ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(kind);
        if (armyInfoData != null)
        {
            // An unknown kind leaves the class at 0, so the route falls back to
            // Path_TroopsPlace_0.
            unitClass = armyInfoData.ArmyClass;
        }
        path = TerritoryPath.GetPath(string.Format("Path_TroopsPlace_{0}", unitClass));
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            // On arrival the marker fades out and the troops-place display is refreshed to include
            // the new soldiers.
            unit.Hide();

            TerritoryTroopsEmptyDummy.UpdateTroops();
        };

        // The training sound plays once per call, not once per spawned marker.
        PublicSoundMethod.PlayBarrackTrainSound(kind);

        BeginUnitTroops(kind, count, waypoints.ToArray(), 0, onComplete);
    }

    public static void BeginCaveToTroopsPlace(int kind, int count)
    {
        List<Transform> waypoints = new List<Transform>();
        // Same two-part route as the barrack version, but it starts from the cave path and no
        // sound is played.
        TerritoryPath path = TerritoryPath.GetPath("Path_Cave");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        int unitClass = 0;
        ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(kind);
        if (armyInfoData != null)
        {
            unitClass = armyInfoData.ArmyClass;
        }
        path = TerritoryPath.GetPath(string.Format("Path_TroopsPlace_{0}", unitClass));
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            TerritoryTroopsEmptyDummy.UpdateTroops();

            unit.Hide();
        };

        BeginUnitTroops(kind, count, waypoints.ToArray(), 0, onComplete);
    }

    public static void BeginHospitalToTroopsPlace(int kind, int count, int hospitalSeq = 0)
    {
        // A non-positive count returns before any path lookup; BeginUnitTroops applies the same
        // check.
        if ( count <= 0 ) return;

        List<Transform> waypoints = new List<Transform>();
        TerritoryPath path = TerritoryPath.GetPath("Path_Hospital_TroopsPlace");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(kind);
        path = TerritoryPath.GetPath(string.Format("Path_TroopsPlace_{0}", armyInfoData != null ? armyInfoData.ArmyClass : 0));
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        // Each hospital sequence number adds one second of delay, for example seq 2 starts 2
        // seconds later, so several hospital batches do not overlap.
        float delay = hospitalSeq * 1.0f;

        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            TerritoryTroopsEmptyDummy.UpdateTroops();

            unit.Hide();
        };

        BeginUnitTroops(kind, count, waypoints.ToArray(), delay, onComplete);
    }

    public static void BeginPOWCampToTroopsPlace(int kind, int count)
    {
        List<Transform> waypoints = new List<Transform>();
        // Route from the prisoner camp path into the class-specific troops-place path, started
        // without delay.
        TerritoryPath path = TerritoryPath.GetPath("Path_Powcamp_TroopsPlace");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(kind);
        path = TerritoryPath.GetPath(string.Format("Path_TroopsPlace_{0}", armyInfoData != null ? armyInfoData.ArmyClass : 0));
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            TerritoryTroopsEmptyDummy.UpdateTroops();

            unit.Hide();
        };

        BeginUnitTroops(kind, count, waypoints.ToArray(), 0, onComplete);
    }

    public static void BeginTroopsPlaceToDock(int kind, int count, int posIndex, int delayIndex = 0)
    {
        int dockIndex = 0;
        // Maps a troops-place slot to a dock route: slots 0 and 1 share dock 1, slots 8 and 9
        // share dock 8, and 2 to 7 map to themselves. Any other value leaves the index at 0 and
        // looks up Path_Dock_0.
        switch (posIndex)
        {
            case 0: dockIndex = 1; break;
            case 1: dockIndex = 1; break;
            case 2: dockIndex = 2; break;
            case 3: dockIndex = 3; break;
            case 4: dockIndex = 4; break;
            case 5: dockIndex = 5; break;    
            case 6: dockIndex = 6; break;
            case 7: dockIndex = 7; break;
            case 8: dockIndex = 8; break;
            case 9: dockIndex = 8; break;
        }

        TerritoryPath path = TerritoryPath.GetPath(string.Format("Path_Dock_{0}", dockIndex));
        // Without a dock path nothing is spawned, unlike the other helpers, which continue with
        // whatever waypoints they found.
        if (path == null)
        {
            return;
        }

        List<Transform> waypoints = new List<Transform>(path.Waypoints);
        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            TerritoryTroopsEmptyDummy.UpdateTroops();
            unit.Hide();
        };
        // delayIndex is treated as whole seconds, so index 3 starts 3 seconds later.
        BeginUnitTroops(kind, count, waypoints.ToArray(), delayIndex * 1.0f, onComplete);
    }


    public static void BeginForgeToWeaponPlace(int itemKind, int itemCount)
    {
        List<Transform> waypoints = new List<Transform>();
        // Looks up the first war-supplies path and builds a completion callback that refreshes the
        // war-item display.
        TerritoryPath path = TerritoryPath.GetPath("Path_Warsupplies1");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            TerritoryWarItemEmptyDummy.UpdateWarItem();
            unit.Hide();
        };
    }

    public static void BeginBoomHouseToWeaponPlace(int itemKind, int itemCount)
    {
        List<Transform> waypoints = new List<Transform>();
        // Same as the forge helper, but it uses the second war-supplies path.
        TerritoryPath path = TerritoryPath.GetPath("Path_Warsupplies2");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            TerritoryWarItemEmptyDummy.UpdateWarItem();
            unit.Hide();
        };
    }

    public static void BeginDockToHospital(float delay = 0f)
    {
        List<Transform> waypoints = new List<Transform>();
        TerritoryPath path = TerritoryPath.GetPath("Path_Dock_Hospital");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            unit.Hide();
        };
        // Sends a single item icon with item kind 0 and count 0 along the dock-to-hospital path,
        // after the given delay, with zero offset, restart loop type and loop count 0.
        Recycler.KIND_OBJ iconKind = Recycler.KIND_OBJ.ITEM_MISSING;
        BeginItem(iconKind, waypoints.ToArray(), 0, 0, delay, 0, LoopType.Restart, 0, onComplete);
    }

    public static void BeginDockToPOWCamp(float delay = 0f)
    {
        List<Transform> waypoints = new List<Transform>();
        // Looks up the dock-to-prisoner-camp route and builds a completion callback that hides the
        // unit.
        TerritoryPath path = TerritoryPath.GetPath("Path_Dock_Powcamp");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        Action<TerritoryUnit_MovingUnit> onComplete = delegate (TerritoryUnit_MovingUnit unit)
        {
            unit.Hide();
        };
    }

    public static void BeginTroopsPlaceToMealPlace(int kind, int count, float delay = 0f, Action<TerritoryUnit_MovingUnit> onComplete = null)
    {
        List<Transform> waypoints = new List<Transform>();
        TerritoryPath path = TerritoryPath.GetPath("Path_Foodservices");
        if (path != null)
        {
            waypoints.AddRange(path.Waypoints);
        }

        // Wraps the caller's callback so that it runs first and the marker is hidden afterwards,
        // even when no callback was given.
        Action<TerritoryUnit_MovingUnit> _onComplete = delegate (TerritoryUnit_MovingUnit territoryUnit)
        {
            if (onComplete != null)
                onComplete(territoryUnit);
            territoryUnit.Hide();
        };

        BeginUnitTroops(kind, count, waypoints.ToArray(), delay, _onComplete);
    }
}
