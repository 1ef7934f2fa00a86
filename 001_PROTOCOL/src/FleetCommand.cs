/*
 * Shows one fleet command on the field map. It builds pooled ship, aircraft-group, reconnoiter and
 * carrier models from sorted ship and aircraft info lists, lays them out in formation along a
 * Bezier path line, and moves them each frame as the fleet's time-remaining ratio advances. Update
 * calls _FixedUpdate, which advances the FieldFleetBuilder timer and passes the ratio to a
 * FleetAction; its swappable delegates move followTarget along the path and steer every
 * FleetCombatObject toward a formation slot or an attack slot. The CoFSM then runs whichever state
 * object change_fleet_state chose. CreateFromRecycler must run first, because every other step
 * reads the ffBuild, positions, paths and line renderer it stores. ReleaseToPool hands every
 * model, effect and the command itself back to the recyclers.
 */
using Framework.CFSM;

using GameLogic.Field;

using NDream;

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class FleetCommand : MonoBehaviour {

    /// <summary>
    /// One ship entry from a fleet list. Lists of these are sorted with KindCompare, stored in
    /// keepingShips, and read slot by slot when models, damage effects and sail dyes are applied.
    /// </summary>
    public struct ShipsInfo {
        public int lvKind;
        /// <summary>
        /// Compared against 0.1 and 0.6 wherever a damage level is picked: at or below 0.1 gives
        /// FIRE, at or below 0.6 gives SMOKE, anything higher gives OFF. For example, 0.5 shows
        /// smoke.
        /// </summary>
        public float durability;
        /// <summary>
        /// Passed on to SetShipSailColor. A null painting or a ship id of zero or less leaves the
        /// model's dye untouched.
        /// </summary>
        public PROTOCOL.COMMON.SHIP_SAIL_PAINTING _ShipSailInfo;

        public ShipsInfo(int k, float d, PROTOCOL.COMMON.SHIP_SAIL_PAINTING ShipSailInfo) {
            lvKind = k;
            durability = d;
            _ShipSailInfo = ShipSailInfo;
        }

        /// <summary>
        /// Orders ascending by lvKind only. Ships of equal kind compare as 0, and List.Sort is not
        /// stable, so their relative order, and therefore their durabilities, can swap between two
        /// sorts of the same data.
        /// </summary>
        public static int KindCompare(ShipsInfo a, ShipsInfo b) {
            if (a.lvKind < b.lvKind)
                return -1;
            else if (a.lvKind > b.lvKind)
                return 1;
            else
                return 0;
        }
    }

    /// <summary>
    /// One aircraft kind in a fleet, with how many planes it has and a health rate.
    /// SetAircraftsList compares hpRate against 1000 and 6000 to choose FIRE, SMOKE or OFF.
    /// </summary>
    public struct AircraftsInfo {
        public int lvKind;
        public int aircraftCount;
        public int hpRate;

        public AircraftsInfo(int iKind, int iAircraftCount, int iHPRate) {
            lvKind = iKind;
            aircraftCount = iAircraftCount;
            hpRate = iHPRate;
        }

        /// <summary>
        /// Orders by lvKind first, then by aircraftCount, both ascending. hpRate plays no part in
        /// the order, so entries that differ only in hpRate compare equal.
        /// </summary>
        public static int Compare(AircraftsInfo a, AircraftsInfo b) {
            if (a.lvKind < b.lvKind)
                return -1;
            else if (a.lvKind > b.lvKind)
                return 1;
            else {
                if (a.aircraftCount < b.aircraftCount)
                    return -1;
                else if (a.aircraftCount > b.aircraftCount)
                    return 1;
                else
                    return 0;
            }
        }
    }

    /// <summary>
    /// State used while the fleet heads out. OnStart shows every root and the follow target, builds
    /// the path line, rebuilds the vehicles with GOTO, and starts the reveal coroutines.
    /// </summary>
    private class FleetStateGoto : CoState {
        public FleetCommand fcmd;

        public FleetStateGoto()
        { }

        public override void OnStart() {
            SetCoUpdater(OnUpdate());
            fcmd.shipsRoot.SetActive(true);
            fcmd.aircraftsRoot.SetActive(true);
            fcmd.CarrierRoot.SetActive(true);
            fcmd.followTarget.SetActive(true);

            // The line is generated before initialize_ships because the FleetAction created there
            // samples this same renderer through GetTargetData to place the follow target and
            // every vehicle.
            fcmd._lineRenderer.GenerateLines(fcmd._path, 0.1f, 0.1f);
            fcmd.SetLineSpeed();
            fcmd.initialize_ships(fcmd.vEndPos, FleetState.GOTO);

            // 타이밍 보정
            if (fcmd.isActiveAndEnabled) {
                // dist_v1 was just refreshed by initialize_ships through set_main_target_position
                // and _update_goto. If the follow target already lies inside the attack-start
                // radius, the models are revealed at once rather than when they cross the start
                // line.
                if (fcmd.fltAction.IsGoToAttackStart()) {
                    fcmd.StartCoroutine(fcmd.show_fleet_ships(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                    fcmd.StartCoroutine(fcmd.show_fleet_aircrafts(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                    fcmd.StartCoroutine(fcmd.show_fleet_carrier(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                } else {
                    fcmd.StartCoroutine(fcmd.show_fleet_ships(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, false));
                    fcmd.StartCoroutine(fcmd.show_fleet_aircrafts(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, false));
                    fcmd.StartCoroutine(fcmd.show_fleet_carrier(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, false));
                }
                // The reconnoiter is always revealed on the delayed path and measured from
                // vStartPos, whatever the attack-start check decided.
                fcmd.StartCoroutine(fcmd.show_fleet_reconnoiter(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, false));
            }

            // A carrier-move command also gets its own path line. The battle target marker is
            // moved to the last carrier path point, whose x and y become world x and z.
            if (fcmd.ffBuild.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.SHIP_GROUP_CARRIER_MOVE) {
                fcmd._lineRendererCarrier.GenerateLines(fcmd._pathCarrier, 0.1f, 0.1f);
                fcmd.SetLineSpeedCarrier();
                // After SwapCarrierPaths, _pathCarrier holds at least two points, so the
                // last-element access is valid.
                Vector2 v1 = fcmd._pathCarrier[fcmd._pathCarrier.Count - 1];
                if (fcmd._BattleTargetPointObject != null) {
                    fcmd._BattleTargetPointObject.transform.position = new Vector3(v1.x, 0f, v1.y);
                }
            }
        }

        public override void OnClear() {
        }

        /// <summary>
        /// Waits one frame before deciding which line to show. change_fleet_state hides the main
        /// line just before entering this state.
        /// </summary>
        public override IEnumerator OnUpdate() {
            yield return null;

            if (fcmd.ffBuild.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.SHIP_GROUP_CARRIER_MOVE) {
                fcmd.set_line_render(false);
                // Only the client whose user owns the carrier command sees the carrier path line;
                // the main line stays hidden for carrier moves.
                if (fcmd.ffBuild.UserId == NrTSingleton<User>.Instance.UID)
                    fcmd.set_line_render_Carrier(true);
            }
            else
                fcmd.set_line_render(true);

            // Idles until fsManager moves to another state; all motion comes from _FixedUpdate,
            // not from this loop.
            while (true) {
                yield return null;
            }
        }
    }
    /// <summary>
    /// State for GATHERING. Both lines are hidden. Models are rebuilt only when reshowShips is set,
    /// that is, when the previous state was not GOTO.
    /// </summary>
    private class FleetStateWait : CoState {
        public FleetCommand fcmd;

        public FleetStateWait()
        { }

        public override void OnStart() {
            SetCoUpdater(OnUpdate());
            fcmd.shipsRoot.SetActive(true);
            fcmd.aircraftsRoot.SetActive(true);
            fcmd.followTarget.SetActive(true);

            fcmd.set_line_render(false);
            fcmd.set_line_render_Carrier(false);
            // Coming straight from GOTO needs no rebuild, because _update_goto itself reacts to
            // GATHERING by snapping the vehicles to their attack slots and switching to the fanout
            // delegates.
            if (fcmd.reshowShips) {
                // With GATHERING, set_main_target_position picks FANOUT, so set_fleet_action
                // installs the fanout delegates. init_cur_posdir places ships on the path
                // formation, not on attack slots, since only BATTLE snaps.
                fcmd.initialize_ships(fcmd.vEndPos, FleetState.GATHERING);
                fcmd.StartCoroutine(fcmd.show_fleet_ships(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_aircrafts(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_carrier(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_reconnoiter(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, false));
            }
        }

        public override void OnClear() {
        }

        public override IEnumerator OnUpdate() {
            yield return null;
            // Hides the line again one frame after entry, matching the frame delay the other
            // states use before touching their lines.
            fcmd.set_line_render(false);

            while (true) {
                yield return null;
            }
        }
    }
    /// <summary>
    /// State for the way home. OnStart flips the path, rebuilds the line, and rebuilds and reshows
    /// every model with RETURN.
    /// </summary>
    private class FleetStateReturn : CoState {
        public FleetCommand fcmd;

        public FleetStateReturn() { }

        public override void OnStart() {
            SetCoUpdater(OnUpdate());
            fcmd.shipsRoot.SetActive(true);
            fcmd.aircraftsRoot.SetActive(true);
            fcmd.CarrierRoot.SetActive(true);
            fcmd.followTarget.SetActive(true);

            // Reverse changes the shared _path in place. SetTank, run inside initialize_ships,
            // then takes its attack direction from the last two points of the reversed list.
            fcmd._path.Reverse();
            fcmd._lineRenderer.GenerateLines(fcmd._path, 0.1f, 0.1f);
            fcmd.SetLineSpeed();
            // Negates the lateral offsets of the vehicles that exist at this moment, before
            // initialize_ships rebuilds the list.
            fcmd.revert_path_follow_targets();

            if (fcmd.reshowShips) {
                fcmd.initialize_ships(fcmd.vEndPos, FleetState.RETURN);
                fcmd.StartCoroutine(fcmd.show_fleet_ships(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_aircrafts(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_carrier(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_reconnoiter(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, false));
            }
            else {
                fcmd.initialize_ships(fcmd.vEndPos, FleetState.RETURN);
                fcmd.StartCoroutine(fcmd.show_fleet_ships(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_aircrafts(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_carrier(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_reconnoiter(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, false));
            }
        }

        /// <summary>
        /// Leaving RETURN hides both lines, the target marker through set_line_render_Carrier, and
        /// the follow target.
        /// </summary>
        public override void OnClear() {
            fcmd.set_line_render(false);
            fcmd.set_line_render_Carrier(false);
            fcmd.followTarget.SetActive(false);
        }

        public override IEnumerator OnUpdate() {
            yield return null;
            fcmd.set_line_render(true);

            while (true) {
                // A remaining ratio above 0.999 counts as arrival and requests fsNone, which hides
                // every root and both lines.
                if (fcmd.ffBuild.GetTimeRemainRatio() > 0.999f) {
                    SetNextState(fcmd.fsNone);
                }
                yield return null;
            }
        }
    }
    /// <summary>
    /// Terminal display state: hides every root, the follow target and both lines, then idles.
    /// </summary>
    private class FleetStateNone : CoState {
        public FleetCommand fcmd;

        public FleetStateNone() { }
        public override void OnStart() {
            SetCoUpdater(OnUpdate());
            fcmd.shipsRoot.SetActive(false);
            fcmd.aircraftsRoot.SetActive(false);
            fcmd.CarrierRoot.SetActive(false);
            fcmd.followTarget.SetActive(false);
            fcmd.set_line_render(false);
            fcmd.set_line_render_Carrier(false);
        }
        public override void OnClear() {
        }

        public override IEnumerator OnUpdate() {
            while (true) {
                yield return null;
            }
        }
    }
    /// <summary>
    /// State for BATTLE. Lines are hidden, and the models are rebuilt only when reshowShips says
    /// the fleet did not arrive through GOTO or GATHERING.
    /// </summary>
    private class FleetStateCombat : CoState {
        public FleetCommand fcmd;

        public FleetStateCombat() { }

        public override void OnStart() {
            SetCoUpdater(OnUpdate());
            fcmd.shipsRoot.SetActive(true);
            fcmd.aircraftsRoot.SetActive(true);
            fcmd.CarrierRoot.SetActive(true);
            fcmd.followTarget.SetActive(true);
            fcmd.set_line_render(false);
            fcmd.set_line_render_Carrier(false);
            if (fcmd.reshowShips) {
                // Rebuilding with BATTLE makes init_cur_posdir place each ship directly on its
                // attack slot.
                fcmd.initialize_ships(fcmd.vEndPos, FleetState.BATTLE);
                fcmd.StartCoroutine(fcmd.show_fleet_ships(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_aircrafts(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_carrier(fcmd.vEndPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, true));
                fcmd.StartCoroutine(fcmd.show_fleet_reconnoiter(fcmd.vStartPos, fcmd.followTarget.transform.position, fcmd.followTarget.transform.forward, false));
            }
        }

        public override void OnClear() {
            // Clears the attack effect on every ship that has a controller, so leaving combat
            // stops the firing visuals.
            fcmd.reset_battle_anim();
        }

        public override IEnumerator OnUpdate() {
            yield return null;

            while (true) {
                // Attack effects run only while the builder still reports time remaining; at zero
                // the loop just idles.
                if (fcmd.ffBuild.timeRemains > 0f) {
                    fcmd.update_battle_attack();
                }

                yield return null;
            }
        }
    }

    /// <summary>
    /// Holds how the fleet moves. Two delegates are kept: one moves the follow target (the main
    /// target), and one steers a single vehicle. The delegates replace themselves as the server
    /// state changes, for example goto to fanout on arrival and fanout to normal on RETURN.
    /// </summary>
    private class FleetAction {
        internal FleetCommand fcmd;

        /// <summary>
        /// tgt_center is the end position. tgt_radius is half the target size plus 0.25, and
        /// tgt_radius_beg adds 0.15 more. For example, a target of size 2 gives 1 + 0.25 = 1.25 and
        /// then 1.4.
        /// </summary>
        internal Vector3 tgt_center;
        internal float tgt_radius_beg;
        internal float tgt_radius;
        Transform tgt_main;
        ArrivingAction arv_act;
        BezierPathRenderer pathline;
        internal List<FleetCombatObject> vehicles;

        /// <summary>
        /// Squared distance from the follow target to tgt_center, stored squared so
        /// IsGoToAttackStart can avoid a square root.
        /// </summary>
        internal float dist_v1 { get; private set; }

        public FleetAction() { }

        /// <summary>
        /// Compares squared values. With tgt_radius_beg at 1.4 the threshold is 1.96, so a follow
        /// target 1.3 away (1.69) counts as having reached the attack start.
        /// </summary>
        public bool IsGoToAttackStart() {
            return (dist_v1 <= tgt_radius_beg * tgt_radius_beg);
        }

        /// <summary>
        /// Picks the starting delegates from the state and arrival action. A null main transform,
        /// as ReleaseToPool passes, clears both delegates so fixed_update_fleet returns early.
        /// </summary>
        internal void set_fleet_action(ArrivingAction aact, Transform main, Vector3 v1,
        float radius, BezierPathRenderer pline, List<FleetCombatObject> vcls, FleetState stt) {
            arv_act = aact;
            tgt_main = main;
            tgt_center = v1;
            tgt_radius = radius + 0.25f;
            pathline = pline;
            vehicles = vcls;
            tgt_radius_beg = tgt_radius + 0.15f;

            // 기본 이동 중 상태
            transition_time = transition_timeout = 0f;

            if (main == null) {
                cur_main_target_update = null;
                cur_vehicle_update = null;
            }
            else {
                // GOTO always starts with _update_goto whatever the arrival action; the switch to
                // a battle delegate happens inside it once the radius is reached.
                if (stt == FleetState.GOTO) {

                    if (fcmd.ffBuild.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.SHIP_GROUP_CARRIER_MOVE) {
                        cur_main_target_update = new System.Action<float, FleetState>(_update_goto);
                        cur_vehicle_update = new TargetCalculator(_update_vehicle_normal_carrier);
                    }
                    else {
                        cur_main_target_update = new System.Action<float, FleetState>(_update_goto);
                        cur_vehicle_update = new TargetCalculator(_update_vehicle_normal);
                    }
                }
                else if (stt == FleetState.RETURN) {
                    cur_main_target_update = new System.Action<float, FleetState>(_update_normal);
                    cur_vehicle_update = new TargetCalculator(_update_vehicle_normal);
                }
                else if (arv_act == ArrivingAction.FANOUT) {
                    cur_main_target_update = new System.Action<float, FleetState>(_update_battle_fanout);
                    cur_vehicle_update = new TargetCalculator(_update_vehicle_battle_fanout);
                }
                else if (arv_act == ArrivingAction.CIRCLE) {
                    cur_main_target_update = new System.Action<float, FleetState>(_update_battle_circle);
                    cur_vehicle_update = new TargetCalculator(_get_cur_target_battle_circle);
                }
                else {
                    cur_main_target_update = new System.Action<float, FleetState>(_update_normal);
                    cur_vehicle_update = new TargetCalculator(_update_vehicle_normal);
                }
            }
        }

        float transition_timeout;
        float transition_time;

        internal System.Action<float, FleetState> cur_main_target_update;
        internal delegate void TargetCalculator(float ratio, FleetCombatObject vcl);
        internal TargetCalculator cur_vehicle_update;

        /// <summary>
        /// Has no null check. It is called only from set_main_target_position right after
        /// set_fleet_action with followTarget, so a delegate is in place.
        /// </summary>
        internal void update_target(float ratio, FleetState stt) {
            cur_main_target_update(ratio, stt);
        }

        /// <summary>
        /// Returns early when the fleet has not been set up or has been cleared. After the main
        /// target moves, each vehicle is stepped. An exception in one vehicle is logged and the
        /// loop carries on with the next.
        /// </summary>
        internal void fixed_update_fleet(float ratio, FleetState stt) {
            if (vehicles == null || pathline == null || cur_main_target_update == null)
                return;

            if (cur_main_target_update != null) {
                cur_main_target_update(ratio, stt);
            }

            for (int i = 0; i < vehicles.Count; i++) {
                try {
                    FleetCombatObject vcl = vehicles[i];
                    cur_vehicle_update(ratio, vcl);
                }
                catch (Exception e) {
                    WDebug.FLogError(e);
                }
            }
        }

        /// <summary>
        /// Teleports every vehicle to its precomputed attack slot and heading and zeroes its
        /// velocity and acceleration, so the fanout step starts from rest at the slot.
        /// </summary>
        internal void _init_vcl_battle_start() {
            for (int i = 0; i < vehicles.Count; i++) {
                FleetCombatObject vcl = vehicles[i];
                vcl.clear_force();
                vcl.mainTransform.position = vcl.atkPos;
                vcl.mainTransform.forward = vcl.atkDir;
            }
        }

        /* normal
         * NORMAL      : GOTO - RETURN     => normal only
         * BATTLE BEG  : GOTO - BATTLE     => normal .. switch(1)
         * BATTLE FIN  : BATTLE - RETURN   => normal .. switch(0)
         * RETURNED    : RETURN - NONE     => n/a
         */
        internal void _update_normal(float ratio, FleetState stt) {
            // 본선 위치 업데이트.
            Vector3 pp = Vector3.zero, pd = Vector3.zero;
            // Samples the path line at ratio with no formation offset. That gives the follow
            // target's position and heading, which every vehicle's formation offset is relative
            // to.
            pathline.GetTargetData(ratio, Vector3.zero, ref pp, ref pd);			// 무조건 이쪽.
            tgt_main.position = pp;
            tgt_main.forward = pd;

            // 전투 중일 때 가공된 좌표, 방향을 반영.
            Vector3 dist = tgt_center - pp;
            // Refreshed on every call, so IsGoToAttackStart always reflects the latest position of
            // the follow target.
            dist_v1 = dist.sqrMagnitude;
        }

        /// <summary>
        /// Moves the follow target while the fleet is outbound. If the server already reports
        /// BATTLE or GATHERING, the target is pinned to the path end (ratio 1), the vehicles snap
        /// to their slots, and fanout begins with a 1.5 transition timeout. Otherwise the target
        /// follows the path and changes delegates once it enters the attack-start radius.
        /// </summary>
        internal void _update_goto(float ratio, FleetState stt) {
            if (stt == FleetState.BATTLE || stt == FleetState.GATHERING) {
                _update_normal(1f, stt);
                transition_timeout = 1.5f;
                transition_time = 0f;

                // 강제로 공격지점에서 배치가 시작되도록 조정.
                _init_vcl_battle_start();

                // fanout 일괄전투 모드.
                cur_main_target_update = new System.Action<float, FleetState>(_update_battle_fanout);
                cur_vehicle_update = new TargetCalculator(_update_vehicle_battle_fanout);
            }
            else {
                _update_normal(ratio, stt);

                // battle 진입 체크.
                if (arv_act != ArrivingAction.NONE && IsGoToAttackStart()) {
                    // Both branches end up in the fanout vehicle logic, because the circle
                    // delegates forward to it. They differ only in the timeout that paces each
                    // ship's lerp toward its slot: 9 for circle and 2 for fanout.
                    if (arv_act == ArrivingAction.CIRCLE) {
                        // 개별 진영전투 모드.
                        transition_timeout = 9;
                        cur_main_target_update = new System.Action<float, FleetState>(_update_battle_circle);
                        cur_vehicle_update = new TargetCalculator(_get_cur_target_battle_circle);
                    }
                    else {
                        // fanout 일괄전투 모드.
                        transition_timeout = 2;
                        cur_main_target_update = new System.Action<float, FleetState>(_update_battle_fanout);
                        cur_vehicle_update = new TargetCalculator(_update_vehicle_battle_fanout);
                    }

                    transition_time = 0f;
                }
            }
        }

        /// <summary>
        /// During fanout the follow target is not moved. Only a RETURN state changes anything: the
        /// normal delegates come back and transition_time is reset.
        /// </summary>
        internal void _update_battle_fanout(float ratio, FleetState stt) {
            if (stt == FleetState.RETURN) {
                cur_main_target_update = new System.Action<float, FleetState>(_update_normal);
                transition_time = 0f;

                // 전투가 끝났으면, 비행진에 원래 좌표에서 본선의 좌표/방향으로 복귀.
                cur_vehicle_update = new TargetCalculator(_update_vehicle_normal);
            }
        }

        internal void _update_battle_fanout_return(float ratio, FleetState stt) {
            _update_normal(ratio, stt);
            Vector3 dist = tgt_center - tgt_main.position;
            dist_v1 = dist.sqrMagnitude;

            if (!IsGoToAttackStart()) {
                cur_main_target_update = new System.Action<float, FleetState>(_update_normal);
                cur_vehicle_update = new TargetCalculator(_update_vehicle_normal);
            }
        }

        /// <summary>
        /// Forwards to the fanout handler, so circle arrival differs from fanout only in the
        /// timeout chosen in _update_goto.
        /// </summary>
        internal void _update_battle_circle(float ratio, FleetState stt) {
            _update_battle_fanout(ratio, stt);
        }

        /// <summary>
        /// Samples the path at ratio with this vehicle's formation offset into its target position
        /// and heading. calc_force then computes the steering acceleration and fixed_update applies
        /// it.
        /// </summary>
        internal void _update_vehicle_normal(float ratio, FleetCombatObject vcl) {
            // 비행대의 개별 목표 좌표 업데이트.
            pathline.GetTargetData(ratio, vcl.fmt_offset, ref vcl.tgt_pos, ref vcl.tgt_dir);

            // forward vector
            vcl.calc_force();
            vcl.fixed_update(false);
        }

        /// <summary>
        /// Same sampling as _update_vehicle_normal. fixed_update_carrier(true) allows the
        /// snap-follow branch and sets the heading directly instead of smoothing it.
        /// </summary>
        internal void _update_vehicle_normal_carrier(float ratio, FleetCombatObject vcl) {
            // 비행대의 개별 목표 좌표 업데이트.
            pathline.GetTargetData(ratio, vcl.fmt_offset, ref vcl.tgt_pos, ref vcl.tgt_dir);

            // forward vector
            vcl.calc_force();
            vcl.fixed_update_carrier(true);
        }

        /// <summary>
        /// Aircraft groups never move in fanout; they only trigger the squadron attack effect, and
        /// not during RETURN, TWINKLE or GATHERING, a VISIT goto, or a HOLD battle. Carriers keep
        /// following the path, and ships close on their attack slots.
        /// </summary>
        internal void _update_vehicle_battle_fanout(float ratio, FleetCombatObject vcl) {
            if (vcl.m_eObjectType == FleetCombatObject.eObjectType.eTypeAircraft) {
                if (fcmd.aircraftGroupTranform != null && fcmd.squadronAniController != null) {
                    if (fcmd.fleetState != FleetState.RETURN && fcmd.fleetState != FleetState.TWINKLE && fcmd.fleetState != FleetState.GATHERING) {
                        if (fcmd.fleetState == FleetState.GOTO) {
                            if (fcmd.ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.VISIT) {
                                return;
                            }
                        }
                        if (fcmd.fleetState == FleetState.BATTLE && fcmd.ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_HOLDING.HOLD) {
                            return;
                        }
                        fcmd.squadronAniController.SetAttackEffect(FSquadronAniController.AttackState.ATTACK, fcmd);
                    }
                }
                return;
            }

            if (vcl.m_eObjectType == FleetCombatObject.eObjectType.eTypeCarrier) {
                _update_vehicle_normal(ratio, vcl);
                return;
            }

            // transition_time is shared by all vehicles and advanced once per ship call. With 4
            // ships and a fixedDeltaTime of 0.02 it grows by 0.08 per update, so a timeout of 2
            // reaches a ratio of 1 after 25 updates. Vector3.Lerp clamps ratios above 1.
            transition_time += Time.fixedDeltaTime;
            ratio = transition_time / transition_timeout;
            vcl.tgt_dir = vcl.atkDir;
            // Lerps from the vehicle's current position each update, so the target pulls steadily
            // toward atkPos rather than following a fixed line.
            vcl.tgt_pos = Vector3.Lerp(vcl.mainTransform.position, vcl.atkPos, ratio);

            // forward vector
            vcl.calc_force();
            vcl.fixed_update_fanout();
        }

        internal void _update_vehicle_battle_fanout_return(float ratio, FleetCombatObject vcl) {
            // forward vector
            transition_time += Time.fixedDeltaTime;
            bool xxx = false;
            if (transition_time >= transition_timeout)
                xxx = true;

            if (xxx) {
                Vector3 pp = Vector3.zero, pd = Vector3.zero;
                pathline.GetTargetData(ratio, vcl.fmt_offset, ref pp, ref pd);

                vcl.clear_force();
                vcl.tgt_dir = pd;
                vcl.tgt_pos = pp;
                vcl.mainTransform.forward = pd;
                vcl.mainTransform.position = pp - pd * 0.02f;

                cur_vehicle_update = new TargetCalculator(_update_vehicle_normal);
            }
        }

        /// <summary>
        /// Forwards to the fanout vehicle step; circle and fanout vehicles behave the same.
        /// </summary>
        internal void _get_cur_target_battle_circle(float ratio, FleetCombatObject vcl) {
            _update_vehicle_battle_fanout(ratio, vcl);
        }
    }

    /// <summary>
    /// Decides what the fleet does when it reaches the target radius. NONE keeps following the
    /// path, while CIRCLE and FANOUT switch FleetAction to its battle delegates.
    /// </summary>
    enum ArrivingAction {
        NONE,
        CIRCLE,
        FANOUT,
    }

    /// <summary>
    /// One steerable unit: a ship slot, the aircraft group, the carrier group or the reconnoiter.
    /// It holds a formation offset relative to the follow target, an attack slot around the target,
    /// the current goal, and a simple velocity and acceleration model.
    /// </summary>
    class FleetCombatObject {
        /// <summary>
        /// Caps speed and also sets the distance beyond which calc_force asks for full speed.
        /// </summary>
        const float MAX_VELOCITY = 1.75f;

        /// <summary>
        /// Yaw angles in degrees for attack slots. The row is the fleet size minus one, clamped to
        /// 0..9, and the column is fmt_idx. For example, 3 ships use row 2, {0, 30, -30}: ship 0 is
        /// straight on and ships 1 and 2 are swung 30 degrees to either side. Row r has r+1
        /// entries, so fmt_idx must not exceed r.
        /// </summary>
        static float[][] AtkAngles = {
            new float[]{0},
            new float[]{-20f, 20f},
            new float[]{0, 30f, -30f},
            new float[]{-30f, 30f, -10f, 10f},
            new float[]{0, 40f, -40f, 20f, -20f},
            new float[]{0, 50f, -50f, 35f, -35f, 0},
            new float[]{0, 50f, -50f, 55f, -55f, 23f, -23f},
            new float[]{0, 50f, -50f, 55f, -55f, 23f, -23f, 0},
            new float[]{0, 50f, -50f, 55f, -55f, 23f, -23f, 20f, -20f},
            new float[]{0, 50f, -50f, 55f, -55f, 23f, -23f, 40f, -40f, 0}
        };
        /// <summary>
        /// Indexed like AtkAngles. Each layer pushes the slot 0.5 further from the target. For
        /// example, with 4 ships, indices 2 and 3 sit at tgt_radius_beg + 0.5.
        /// </summary>
        static float[][] AtkLayers = {
            new float[]{0},
            new float[]{0, 0},
            new float[]{0, 0, 0},
            new float[]{0, 0, 1, 1},
            new float[]{0, 0, 0, 1, 1},
            new float[]{0, 0, 0, 1, 1, 1},
            new float[]{0, 0, 0, 1, 1, 1, 1},
            new float[]{0, 0, 0, 1, 1, 1, 1, 2},
            new float[]{0, 0, 0, 1, 1, 1, 1, 2, 2},
            new float[]{0, 0, 0, 1, 1, 1, 1, 2, 2, 2},
        };
        internal FleetAction flt_info;
        internal Transform mainTransform; // 모든 움직임은 메인에 적용
        internal Transform subTransform;  // 메인이 아닌 곳은 서브의 회전으로 적용.
        internal Vector3 tgt_dir;
        internal Vector3 tgt_pos;
        /// <summary>
        /// Local offset from the follow target, rotated by the follow target's yaw in
        /// init_cur_posdir and applied along the path by GetTargetData.
        /// </summary>
        internal Vector3 fmt_offset;
        internal int fmt_idx;
        /// <summary>
        /// World-space attack slot and facing, set by the init_attack_formation variants. They are
        /// read by the fanout step, by init_cur_posdir in BATTLE, and by the gizmos.
        /// </summary>
        internal Vector3 atkPos;
        internal Vector3 atkDir;

        internal Vector3 vel_body; // velocity
        internal Vector3 acc_body; // acceleration

        internal eObjectType m_eObjectType;

        public enum eObjectType {
            eTypeShip,
            eTypeAircraft,
            eTypeCarrier,
            eTypeMax
        }

        public FleetCombatObject() { }

        /// <summary>
        /// Index 0 leads at z 0.1. The others fall back in pairs with depth -0.85 × ((idx+1)/2)
        /// using integer division; odd indices go left, even go right, and the offset widens every
        /// second pair. Trace: idx 1 gives (-0.22, -0.75), idx 2 gives (0.22, -0.75), idx 3 gives
        /// (-0.44, -1.6), idx 4 gives (0.44, -1.6), and idx 5 gives (-0.22, -2.45).
        /// </summary>
        internal void init_path_follow_formation_ship(int idx, Transform s, int cntShips) {
            fmt_idx = idx;
            mainTransform = s;

            Vector3 ofs = new Vector3(0f, 0f, 0.1f);
            if (fmt_idx == 0)
                fmt_offset = ofs;
            else {
                // configuration singleton의 초기화 시점 문제로, 전개함을 생성할 때 Kind가 안 잡히는 경우가 있더라..
                // 그래서, 일단 2척인 경우라고 대충 예외처리해서 넘어가자..
                // 그렇지 않으면 Level 1 함대의 2번함이 전함 중심으로 가는 정렬진법대로 중심으로 들어오는 정렬을 하고 있다. 
                if (cntShips == 2 && fmt_idx == 1) {
                    // With two ships the second sits straight behind the leader at z = 0.1 - 1.275
                    // = -1.175 and x 0.
                    ofs.z = 0.1f + -0.85f * 1.5f;
                    fmt_offset = ofs;
                }
                else {
                    ofs.z = 0.1f + -0.85f * ((fmt_idx + 1) / 2);
                    if (fmt_idx % 2 == 1) {
                        if ((fmt_idx - 1) / 2 % 2 == 0) ofs.x = -0.22f;
                        else ofs.x = -0.44f;
                    }
                    else {
                        if ((fmt_idx - 1) / 2 % 2 == 0) ofs.x = 0.22f;
                        else ofs.x = 0.44f;
                    }

                    // In a fleet with an even number of ships, the last one closes the formation
                    // on the centre line. For example, with 4 ships idx 3 sits at (0, -1.6).
                    if (cntShips % 2 == 0 && fmt_idx == cntShips - 1)
                        ofs.x = 0;
                }

                fmt_offset = ofs;
            }

            m_eObjectType = eObjectType.eTypeShip;
        }

        /// <summary>
        /// Same pairing as ships but with depth steps of 0.75 and a lateral step of 0.2 per pair.
        /// SetTank passes index 0 for both the aircraft group and the reconnoiter, so both end up
        /// at (0, 0, -0.01).
        /// </summary>
        internal void init_path_follow_formation_aircraft(int idx, Transform s, int cntShips) {
            fmt_idx = idx;
            mainTransform = s;

            Vector3 ofs = new Vector3(0f, 0f, -0.01f);
            if (fmt_idx == 0)
                fmt_offset = ofs;
            else {
                // configuration singleton의 초기화 시점 문제로, 전개함을 생성할 때 Kind가 안 잡히는 경우가 있더라..
                // 그래서, 일단 2척인 경우라고 대충 예외처리해서 넘어가자..
                if (cntShips == 2 && fmt_idx == 1) {
                    // Integer division makes (1+1)/2 equal 1, so the second unit sits at z -0.76
                    // on the centre line.
                    ofs.z = -0.01f + -0.75f * ((1 + 1) / 2);
                    fmt_offset = ofs;
                }
                else {
                    ofs.z = -0.01f + -0.75f * ((fmt_idx + 1) / 2);
                    if (fmt_idx % 2 == 1)
                        ofs.x = -0.2f * ((fmt_idx + 1) / 2);
                    else
                        ofs.x = 0.2f * ((fmt_idx + 1) / 2);

                    if (cntShips % 2 == 0 && fmt_idx == cntShips - 1)
                        ofs.x = 0;
                }

                fmt_offset = ofs;
            }

            m_eObjectType = eObjectType.eTypeAircraft;
        }

        /// <summary>
        /// The carrier uses a zero offset. mainTransform is the group's parent, which gets moved,
        /// and subTransform is its "Center" child, which takes the heading in fixed_update_carrier.
        /// </summary>
        internal void init_path_follow_formation_carrier(int idx, Transform transformMain, Transform TransformSub, int cntShips) {
            fmt_idx = idx;
            mainTransform = transformMain;
            subTransform = TransformSub;

            Vector3 ofs = new Vector3(0f, 0f, 0f);
            fmt_offset = ofs;

            m_eObjectType = eObjectType.eTypeCarrier;
        }

        /// <summary>
        /// Places the slot at tgt_center plus vdir, swung by the row's angle and pushed out to
        /// tgt_radius_beg + 0.5 × layer. The facing is the outward radial turned ±170°, so ships
        /// face almost back at the target, slightly across it. Example: centre (10,0,10), vdir
        /// (0,0,-1), radius 1.4, angle 0 and layer 0 give (10,0,8.6).
        /// </summary>
        internal void init_attack_formation(Vector3 vdir, int cntShips, FleetAction fltinfo) {
            flt_info = fltinfo;
            cntShips = Mathf.Clamp(cntShips - 1, 0, 9);
            float tgt_angle = AtkAngles[cntShips][fmt_idx];
            float tgt_layer = AtkLayers[cntShips][fmt_idx];
            atkPos = flt_info.tgt_center + Quaternion.Euler(0f, tgt_angle, 0f) * vdir * (flt_info.tgt_radius_beg + tgt_layer * 0.5f);
            if (tgt_angle < 0) {
                atkDir = Quaternion.AngleAxis(-170f, Vector3.up) * (atkPos - flt_info.tgt_center).normalized;
            }
            else {
                atkDir = Quaternion.AngleAxis(170f, Vector3.up) * (atkPos - flt_info.tgt_center).normalized;
            }
        }

        /// <summary>
        /// Same slot placement as ships, but the facing is the radial turned ±90°, tangent to the
        /// circle around the target.
        /// </summary>
        internal void init_attack_formation_aircraft(Vector3 vdir, int cntShips, FleetAction fltinfo) {
            flt_info = fltinfo;
            cntShips = Mathf.Clamp(cntShips - 1, 0, 9);
            float tgt_angle = AtkAngles[cntShips][fmt_idx];
            float tgt_layer = AtkLayers[cntShips][fmt_idx];
            atkPos = flt_info.tgt_center + Quaternion.Euler(0f, tgt_angle, 0f) * vdir * (flt_info.tgt_radius_beg + tgt_layer * 0.5f);
            if (tgt_angle < 0) {
                atkDir = Quaternion.AngleAxis(-90f, Vector3.up) * (atkPos - flt_info.tgt_center).normalized;
            }
            else {
                atkDir = Quaternion.AngleAxis(90f, Vector3.up) * (atkPos - flt_info.tgt_center).normalized;
            }
        }

        /// <summary>
        /// Same slot and tangent facing as the aircraft version.
        /// </summary>
        internal void init_attack_formation_carrier(Vector3 vdir, int cntShips, FleetAction fltinfo) {
            flt_info = fltinfo;
            cntShips = Mathf.Clamp(cntShips - 1, 0, 9);
            float tgt_angle = AtkAngles[cntShips][fmt_idx];
            float tgt_layer = AtkLayers[cntShips][fmt_idx];
            atkPos = flt_info.tgt_center + Quaternion.Euler(0f, tgt_angle, 0f) * vdir * (flt_info.tgt_radius_beg + tgt_layer * 0.5f);

            if (tgt_angle < 0) {
                atkDir = Quaternion.AngleAxis(-90f, Vector3.up) * (atkPos - flt_info.tgt_center).normalized;
            }
            else {
                atkDir = Quaternion.AngleAxis(90f, Vector3.up) * (atkPos - flt_info.tgt_center).normalized;
            }
        }

        /// <summary>
        /// In BATTLE the unit snaps to its attack slot. Otherwise it is placed at the follow target
        /// plus fmt_offset rotated by the follow target's yaw and given the same heading. atkPos
        /// must already be set, so init_attack_formation runs first.
        /// </summary>
        internal void init_cur_posdir(Transform target, FleetState stt) {
            if (stt == FleetState.BATTLE) {
                mainTransform.position = tgt_pos = atkPos;
                mainTransform.forward = tgt_dir = atkDir;
                return;
            }

            float angle = UMath3d.SignedVectorAngle(Vector3.forward, target.forward, Vector3.up);

            mainTransform.position = tgt_pos = target.position + Quaternion.Euler(0f, angle, 0f) * fmt_offset;
            mainTransform.forward = tgt_dir = target.forward;
        }

        /// <summary>
        /// Ignores the state, so aircraft and reconnoiter always start in path formation, even in
        /// BATTLE.
        /// </summary>
        internal void init_cur_posdir_aircraft(Transform target, FleetState stt) {
            float angle = UMath3d.SignedVectorAngle(Vector3.forward, target.forward, Vector3.up);

            mainTransform.position = tgt_pos = target.position + Quaternion.Euler(0f, angle, 0f) * fmt_offset;
            mainTransform.forward = tgt_dir = target.forward;
        }

        /// <summary>
        /// Leaves the transforms alone; SetCarrierGroupList already placed the carrier group at its
        /// start position.
        /// </summary>
        internal void init_cur_posdir_carrier(Transform target, FleetState stt) {
        }

        internal void clear_force() {
            vel_body = acc_body = Vector3.zero;
        }

        /// <summary>
        /// Asks for a horizontal velocity toward tgt_pos and sets acceleration to that minus the
        /// current velocity. Closer than MAX_VELOCITY, the requested speed is distance / 1.75, so
        /// 0.875 away asks for 0.5. Farther away it asks for the full 1.75. At zero distance
        /// Normalize yields zero, so the result only brakes.
        /// </summary>
        internal void calc_force() {
            Vector3 dist = tgt_pos - mainTransform.position;
            dist.y = 0f;
            float mm = dist.magnitude;
            acc_body.y = 0;
            dist.Normalize();

            if (mm < MAX_VELOCITY) {
                acc_body = (mm / MAX_VELOCITY) * dist - vel_body;
            }
            else {
                acc_body = Mathf.Clamp(mm, 0, MAX_VELOCITY) * dist - vel_body;
            }
        }

        /// <summary>
        /// Farther than 0.35 (squared 0.1225), the unit jumps part of the way with t = (smag -
        /// 0.1225) / smag. For example, 0.7 away gives smag 0.49 and t 0.75, leaving 0.175 to go.
        /// Nearer than that, velocity integrates, is clamped to MAX_VELOCITY, and the heading eases
        /// 3.5% per call. The heading goes to subTransform when one is set.
        /// </summary>
        internal void fixed_update(bool fastfollow) {
            Vector3 p1 = mainTransform.position;
            Vector3 dist = p1 - tgt_pos;
            float smag = dist.sqrMagnitude;
            if (smag > 0.35f * 0.35f) {
                float t = (smag - 0.1225f) / smag;
                mainTransform.position = Vector3.Lerp(p1, tgt_pos, t);
                if (subTransform != null) {
                    subTransform.forward = Vector3.Lerp(subTransform.forward, tgt_dir, t);
                }
                else {
                    mainTransform.forward = Vector3.Lerp(mainTransform.forward, tgt_dir, t);
                }

                // After a jump the velocity is set to the gap still left, so the smooth branch
                // continues in the same direction on later calls.
                vel_body = tgt_pos - mainTransform.position;
                acc_body = tgt_dir * 0.05f;
            }
            else {
                vel_body = vel_body + acc_body * Time.fixedDeltaTime;
                vel_body = Vector3.ClampMagnitude(vel_body, MAX_VELOCITY);
                vel_body.y = 0;
                mainTransform.position += vel_body * Time.fixedDeltaTime;

                if (subTransform != null) {
                    subTransform.forward = Vector3.Lerp(subTransform.forward, tgt_dir, 0.035f);
                }
                else {
                    mainTransform.forward = Vector3.Lerp(mainTransform.forward, tgt_dir, 0.035f);
                }
            }
        }

        /// <summary>
        /// Like fixed_update, but the jump happens only when fastfollow is true, and the heading is
        /// set exactly rather than blended. A t of 0.01 or below becomes 0.1: at 0.3505 away, smag
        /// is 0.12285, raw t is about 0.003, and it becomes 0.1.
        /// </summary>
        internal void fixed_update_carrier(bool fastfollow) {
            Vector3 p1 = mainTransform.position;
            Vector3 dist = p1 - tgt_pos;
            float smag = dist.sqrMagnitude;
            if (fastfollow && smag > 0.35f * 0.35f) {
                float t = (smag - 0.1225f) / smag;
                if (t <= 0.01f)
                    t = 0.1f;
                mainTransform.position = Vector3.Lerp(p1, tgt_pos, t);
                if (subTransform != null) {
                    subTransform.forward = tgt_dir;
                }
                else {
                    mainTransform.forward = tgt_dir;
                }

                vel_body = tgt_pos - mainTransform.position;
                acc_body = tgt_dir * 0.05f;
            }
            else {
                vel_body = vel_body + acc_body * Time.fixedDeltaTime;
                vel_body = Vector3.ClampMagnitude(vel_body, MAX_VELOCITY);
                vel_body.y = 0;
                mainTransform.position += vel_body * Time.fixedDeltaTime;

                if (subTransform != null) {
                    subTransform.forward = tgt_dir;
                }
                else {
                    mainTransform.forward = tgt_dir;
                }
            }
        }

        /// <summary>
        /// Pure integration toward the attack slot. Within 0.2 of atkPos (squared 0.04), the
        /// heading turns 2% per call toward atkDir; otherwise it turns 7% per call toward the
        /// direction of travel.
        /// </summary>
        internal void fixed_update_fanout() {
            vel_body = vel_body + acc_body * Time.fixedDeltaTime;
            vel_body = Vector3.ClampMagnitude(vel_body, MAX_VELOCITY);
            vel_body.y = 0;
            mainTransform.position += vel_body * Time.fixedDeltaTime;

            if ((mainTransform.position - atkPos).sqrMagnitude < 0.04f) {
                mainTransform.forward = Vector3.Lerp(mainTransform.forward, atkDir, 0.02f);
            }
            else {
                mainTransform.forward = Vector3.Lerp(mainTransform.forward, vel_body, 0.07f);
            }
        }
    }

    /// <summary>
    /// followTarget is the object FleetAction moves along the path; every vehicle's formation and
    /// the reveal checks are measured from it.
    /// </summary>
    public GameObject followTarget;
    public GameObject shipsRoot;
    public GameObject aircraftsRoot;
    public GameObject CarrierRoot;
    public GameObject uiDummy;
    public GameObject uiDummyRecon;			// recon

    public Transform aircraftGroupTranform;
    public FSquadronAniController squadronAniController;
    public Transform reconnoiterTransform;
    public FSquadronAniController reconnoiterAniController;
    public Transform carrierGroupTransform;
    public Transform carrierCenterTransform;
    public FCarrierGroupMoveAniController carrierGroupMoveAniController;
    public Transform m_CloudTransfrom;
    /// <summary>
    /// Ten fixed ship slots, matching m_ciMaxShipCount. They are indexed in step with
    /// shipsAniController, and a slot counts as occupied when it has a child.
    /// </summary>
    public Transform[] shipsTransform = new Transform[10];
    public ShipAniController[] shipsAniController = new ShipAniController[10];
    public Transform[] cubeTransform = new Transform[10];
    public Transform[] cube1Transform = new Transform[10];
    public Transform[] aircraftsTransform = new Transform[10];
    const int m_ciMaxShipCount = 10;
    /// <summary>
    /// SetAircraftsList gives each aircraft kind 4 slots and stops filling after 12 models.
    /// </summary>
    public const int m_ciMaxAircraftCount = 12;
    public const int m_ciMaxAircraftMissileCount = 3;
    public const int m_ciMaxCarrierShipCount = 5;
    public const int m_ciMaxCarrierAircraftCount = 7;
    /// <summary>
    /// Builder for the current command: state, timing, target, command type and move type.
    /// CreateFromRecycler sets it, _FixedUpdate advances its timer, and ReleaseToPool resets it to
    /// default.
    /// </summary>
    GameLogic.Field.FieldFleetBuilder ffBuild;
    BezierPathRenderer _lineRenderer;
    BezierPathRenderer _lineRendererCarrier;

    /// <summary>
    /// -1 means no colour has been picked yet. get_line_color stores 0, 1 or 2 here, and releasing
    /// a line renderer resets it.
    /// </summary>
    int lineColorIdx = -1;

    /// <summary>
    /// World positions on the x/z plane. For a RESERVE command arriving in RETURN they are swapped,
    /// so the path still runs from vStartPos to vEndPos.
    /// </summary>
    Vector3 vStartPos;
    Vector3 vEndPos;
    /// <summary>
    /// Path points with x and y standing for world x and z. _path feeds the main line and SetTank's
    /// attack direction; _pathCarrier feeds the carrier line.
    /// </summary>
    List<Vector2> _path = new List<Vector2>();
    List<Vector2> _pathCarrier = new List<Vector2>();
    bool keepingReconnoiter = false;
    /// <summary>
    /// Handles for the carrier show coroutines, kept so StopCarrierShowCoroutines can stop them
    /// before a new carrier setup or release.
    /// </summary>
    Coroutine m_coCarrierMoveIn;
    Coroutine m_coCarrierMoveOut;
    Coroutine m_coCarrierNearMoveOut;

    /// <summary>
    /// The last lists applied to the models, sorted ascending. Their counts set the formation size,
    /// drive the reveal loops and decide IsStrike.
    /// </summary>
    List<ShipsInfo> keepingShips = new List<ShipsInfo>();
    List<AircraftsInfo> keepingAircrafts = new List<AircraftsInfo>();

    /// <summary>
    /// When true, Update skips the off-camera culling and the carrier camera helpers move the
    /// camera.
    /// </summary>
    public bool myCommand = false;

    /// <summary>
    /// Always NONE. ReleaseToPool uses it as part of the recycle kind this object goes back under.
    /// </summary>
    public GameLogic.Field.Field.Occupancy occupancy {
        get {
            return GameLogic.Field.Field.Occupancy.NONE;
        }
    }

    /* command as display object(line render, ...) */
    public long fleetId {
        get { return ffBuild.fleetIId; }
    }


    public Vector3 GetCarrierStartPos() {
        return vStartPos;
    }
    public Vector3 GetCarrierEndPos() {
        return vEndPos;
    }
    public GameLogic.Field.FieldFleetBuilder GetFieldFleetBuilder() {
        return ffBuild;
    }

    /* command state update methods */

    List<FleetCombatObject> vehicles = new List<FleetCombatObject>(22);
    /// <summary>
    /// Created once with the component; CreateFromRecycler assigns its fcmd back-reference before
    /// any delegate can read it.
    /// </summary>
    FleetAction fltAction = new FleetAction();
    FleetState fleetState;

    // State Machine
    CoFSM fsManager = new CoFSM(false);
    FleetStateGoto fsGoto = new FleetStateGoto();
    FleetStateCombat fsCombat = new FleetStateCombat();
    FleetStateReturn fsReturn = new FleetStateReturn();
    FleetStateNone fsNone = new FleetStateNone();
    FleetStateWait fsWait = new FleetStateWait();

    /// <summary>
    /// Set by change_fleet_state from the previous state just before entering the new one; the
    /// states read it in OnStart to decide whether to rebuild and reveal the models.
    /// </summary>
    bool reshowShips = false;
    /// <summary>
    /// True only for a fleet with no ships and at least one aircraft kind.
    /// </summary>
    public bool IsStrike() {
        if (keepingShips.Count <= 0 && keepingAircrafts.Count > 0)
            return true;
        else
            return false;
    }

    public FleetStateDlg stateDlg;

    /* Only Basic Actions */
    public void SwapPaths(ref List<Vector2> paths) {
        _path.Clear();

        if (paths.Count < 2) {
            _path.Add(new Vector2(vStartPos.x, vStartPos.z));
            _path.Add(new Vector2(vEndPos.x, vEndPos.z));
        }
        else if (paths[0].x < 0 || paths[0].y < 0) {
            WDebug.FLogErrorFormat("PATH[i] Invalid: {0}", paths[0]);

            _path.Add(new Vector2(vStartPos.x, vStartPos.z));
            _path.Add(new Vector2(vEndPos.x, vEndPos.z));
        }
        else {
            _path.AddRange(paths);
        }
    }

    /// <summary>
    /// Replaces the path with the straight segment from vStartPos to vEndPos, on the x/z plane.
    /// </summary>
    public void SetPaths() {
        _path.Clear();

        _path.Add(new Vector2(vStartPos.x, vStartPos.z));
        _path.Add(new Vector2(vEndPos.x, vEndPos.z));
    }

    /// <summary>
    /// Same rules as SwapPaths, applied to the carrier path.
    /// </summary>
    public void SwapCarrierPaths(ref List<Vector2> paths) {
        _pathCarrier.Clear();

        if (paths.Count < 2) {
            _pathCarrier.Add(new Vector2(vStartPos.x, vStartPos.z));
            _pathCarrier.Add(new Vector2(vEndPos.x, vEndPos.z));
        }
        else if (paths[0].x < 0 || paths[0].y < 0) {
            WDebug.FLogErrorFormat("PATH[i] Invalid: {0}", paths[0]);

            _pathCarrier.Add(new Vector2(vStartPos.x, vStartPos.z));
            _pathCarrier.Add(new Vector2(vEndPos.x, vEndPos.z));
        }
        else {
            _pathCarrier.AddRange(paths);
        }
    }

    /// <summary>
    /// The paths and vehicles are cleared and FleetAction is reset with a null main transform
    /// first, so a late update does nothing. Then the child models go back to their pools (the
    /// carrier release also stops its coroutines), followed by the line renderers and marker. Last,
    /// this object returns to the recycler and ffBuild is reset.
    /// </summary>
    public void ReleaseToPool() {
        _path.Clear();
        _pathCarrier.Clear();

        vehicles.Clear();
        fltAction.set_fleet_action(ArrivingAction.NONE, null, Vector3.zero, 0f, null, null, FleetState.NONE);

        ReleaseShipToPool();
        ReleaseAircraftToPool();
        ReleaseCarrierGroupMoveToPool();
        ReleaseReconnoiterToPool();

        if (_lineRenderer != null) {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.EFF_LINERENDER, _lineRenderer.gameObject);
            _lineRenderer = null;
            lineColorIdx = -1;
        }

        if (_lineRendererCarrier != null) {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.EFF_LINERENDER, _lineRendererCarrier.gameObject);
            _lineRendererCarrier = null;
            lineColorIdx = -1;
        }

        if (_BattleTargetPointObject != null) {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.EFF_BATTLETARGETPOINT, _BattleTargetPointObject);
            _BattleTargetPointObject = null;
        }

        RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDFLEETMODEL, (int)this.occupancy), this.gameObject);

        ffBuild = default(GameLogic.Field.FieldFleetBuilder);
    }

    /// <summary>
    /// Children are detached from each slot first, so the pooled ship model is no longer parented
    /// to this fleet. Dye is reset to pattern 0 and effects on the model are released before it
    /// returns under its own RecycleProp kind.
    /// </summary>
    private void ReleaseShipToPool() {
        for (int i = 0; i < shipsTransform.Length; i++) {
            if (shipsTransform[i] != null) {
                shipsTransform[i].transform.DetachChildren();
                shipsTransform[i].rotation = Quaternion.Euler(0f, 0f, 0f);

                ShipAniController sac = shipsAniController[i];
                if (sac != null) {
                    sac.ReleaseAllEffect();
                    shipsAniController[i] = null;
                    ShipDyeController sdc = sac.GetComponent<ShipDyeController>();
                    if (sdc != null)
                        sdc.InitShipDye(0);
                    AircraftAniController fac = sac.GetComponent<AircraftAniController>();
                    if (fac)
                        fac.ReleaseAllEffect();
                    RecycleManager.Instance.ReleaseInstance(sac.GetComponent<RecycleProp>().kind, sac.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Releases the aircraft group only when both its transform and its controller are set, then
    /// clears both references so SetAircraftsList acquires a new group next time.
    /// </summary>
    private void ReleaseAircraftToPool() {
        if (aircraftGroupTranform != null && squadronAniController != null) {
            squadronAniController.ReleaseAllEffect();
            RecycleManager.Instance.ReleaseInstance(aircraftGroupTranform.GetComponent<RecycleProp>().kind, aircraftGroupTranform.gameObject);
            squadronAniController = null;
            aircraftGroupTranform = null;
        }
    }

    private void ReleaseReconnoiterToPool() {
        if (reconnoiterTransform != null && reconnoiterAniController != null) {
            reconnoiterAniController.ReleaseAllEffect();
            RecycleManager.Instance.ReleaseInstance(reconnoiterTransform.GetComponent<RecycleProp>().kind, reconnoiterTransform.gameObject);
            reconnoiterTransform = null;
            reconnoiterAniController = null;
        }
    }

    /// <summary>
    /// Carrier coroutines are stopped first so none of them touches the controller after release.
    /// Only plates holding a pooled object with a positive kind are released. The deployment cloud
    /// is disabled before it goes back to the pool.
    /// </summary>
    private void ReleaseCarrierGroupMoveToPool() {
        if (carrierGroupTransform != null && carrierGroupMoveAniController != null) {
            StopCarrierShowCoroutines();
            for (int i = 0; i < m_ciMaxCarrierShipCount; i++) {
                if (carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[i] != null && carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[i].kind > 0) {
                    RecycleManager.Instance.ReleaseInstance(carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[i].kind, carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[i].gameObject);
                    carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[i] = null;
                    carrierGroupMoveAniController.m_CarrierGroupShipAniController[i] = null;
                }
            }

            for (int i = 0; i < m_ciMaxCarrierAircraftCount; i++) {
                if (carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i] != null && carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i].kind > 0) {
                    RecycleManager.Instance.ReleaseInstance(carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i].kind, carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i].gameObject);
                    carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i] = null;
                }
            }

            if (carrierGroupMoveAniController.m_CloudObjectRecycle != null) {
                if (carrierGroupMoveAniController.m_CarrierDeploymentCloud != null) {
                    carrierGroupMoveAniController.m_CarrierDeploymentCloud.SetDisable();
                }
                RecycleManager.Instance.ReleaseInstance(carrierGroupMoveAniController.m_CloudObjectRecycle.kind, carrierGroupMoveAniController.m_CloudObjectRecycle.gameObject);
                carrierGroupMoveAniController.m_CloudObjectRecycle = null;
            }

            carrierGroupMoveAniController.ReleaseAllEffect();
            RecycleManager.Instance.ReleaseInstance(carrierGroupTransform.GetComponent<RecycleProp>().kind, carrierGroupTransform.gameObject);
            carrierGroupTransform = null;
            carrierGroupMoveAniController = null;
        }
    }

    /// <summary>
    /// Stops every coroutine on this component, including the reveal and carrier ones, then runs
    /// the NONE transition, which hides everything and disables the state machine.
    /// </summary>
    void OnDisable() {
        StopAllCoroutines();
        change_fleet_state(FleetState.NONE);
    }

    /* State update */
    void Update() {
        // Every 13th frame per fleet, offset by fleet id so fleets do not all check on the same
        // frame, a fleet that is not the user's own is deleted when its start-to-end segment
        // misses the camera sphere. Example: fleet id 5 checks when the frame count is 8, 21, 34
        // and so on. Deletion returns at once, skipping this frame's movement.
        FieldMapMono fmapMono = FieldMapManager.Get(ffBuild.fieldType);
        if ((ffBuild.fleetIId + Time.frameCount) % 13 == 0 && GameCameraController.Instance != null && !myCommand) {
            if (!UMath3d.LineSphereIntersection(vStartPos, vEndPos, GameCameraController.Instance.sphereCollider.bounds.center, GameCameraController.Instance.sphereCollider.radius)) {
                fmapMono.DeleteFleetCommandInstance(ffBuild.fleetIId);
                fmapMono.DeleteFieldResourceData(ffBuild.xTarget, ffBuild.yTarget, ffBuild.fleetIId);
                return;
            }
        }

        // Movement runs before the state update, so the state coroutines see positions and ratios
        // from this frame.
        _FixedUpdate();
        fsManager.UpdateCoState();
    }
    /// <summary>
    /// Runs the full Update, including the culling check.
    /// </summary>
    public void ForceUpdate() {
        Update();
    }

    public void SetLineSpeed() {
        if (_lineRenderer != null) {
            _lineRenderer.SetLineSpeed(ffBuild.acceleration);
        }
    }
    public void SetLineSpeedCarrier() {
        if (_lineRendererCarrier != null) {
            _lineRendererCarrier.SetLineSpeed(ffBuild.acceleration);
        }
    }

    public void SetLineSpeed(GameLogic.Field.FieldFleetBuilder fleetinfo) {
        if (_lineRenderer != null) {
            _lineRenderer.SetLineSpeed(fleetinfo.acceleration);
        }
    }

    /// <summary>
    /// Time data is taken only when the incoming acceleration is strictly higher; equal or lower
    /// values are ignored. After the merge, the line speed and the ships' wind effects are
    /// refreshed.
    /// </summary>
    public void UpdateTimeData(GameLogic.Field.FieldFleetBuilder fleetinfo) {
        bool accelChanged = ffBuild.acceleration < fleetinfo.acceleration;

        if (accelChanged) {
            ffBuild.UpdateTimeData(ref fleetinfo);

            SetLineSpeed(fleetinfo);
            SetShipSpeedWind(fleetinfo);
        }
    }

    public void CreateFromRecycler(GameLogic.Field.FieldFleetBuilder fleetinfo, int fixLineColorIndex = -1) {
        fltAction.fcmd = this;
        // stateChanged is true when the incoming state equals the stored one. In that case only
        // the time data is merged and the rest of the setup is skipped.
        bool stateChanged = ffBuild.state == fleetinfo.state;
        UpdateTimeData(fleetinfo);

        if (stateChanged) {
            return;
        }

        ffBuild = fleetinfo;
        FieldMapMono fmapMono = FieldMapManager.Get(ffBuild.fieldType);
        // The fleet is parented under the field map of its own field type.
        transform.parent = fmapMono.transform;

        followTarget.SetActive(true);
        gameObject.SetActive(true);

        // The start uses a fixed footprint of 2 for the cell-centre adjustment. The end uses the
        // target's size, except for carrier moves, where the raw target coordinates are used and
        // the carrier line and end marker are created here.
        vStartPos = _get_pos_adjust_tradecity(ffBuild.xOrigin, ffBuild.yOrigin, 2, fmapMono);
        if (fleetinfo.fieldCommand != DEFINE.GameDefine.eFIELD_COMMAND_TYPE.SHIP_GROUP_CARRIER_MOVE)
            vEndPos = _get_pos_adjust_tradecity(ffBuild.xTarget, ffBuild.yTarget, ffBuild.sizeTarget, fmapMono);
        else {
            vEndPos = new Vector3(ffBuild.xTarget, 0f, ffBuild.yTarget);
            create_line_render_Carrier(fixLineColorIndex);
            CreateCarrierLineEndPointEffect((DEFINE.GameDefine.eFIELD_CARRIER_MOVE)fleetinfo.fieldMoveType, vEndPos);
        }

        if (fleetinfo.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RESERVE) {
            if (fleetinfo.state == FleetState.RETURN) {
                Vector3 v1 = this.vEndPos;
                vEndPos = vStartPos;
                vStartPos = v1;
            }
        }

        // Created after ffBuild is assigned, because get_line_type and get_line_width read its
        // move type.
        create_line_render(fixLineColorIndex);

        // TWINKLE is entered as RETURN, so the state machine never receives TWINKLE from here.
        if (ffBuild.state == FleetState.TWINKLE) {
            ffBuild.state = FleetState.RETURN;
        }

        change_fleet_state(ffBuild.state);
    }

    /// <summary>
    /// A cell that belongs to a trade port snaps to the port's position. Any other cell uses its
    /// centre: x=10, y=20 and size 2 give (11, 0, 21).
    /// </summary>
    Vector3 _get_pos_adjust_tradecity(int x, int y, float sizefo, FieldMapMono fmapMono) {
        Vector3 retPos;
        int tradeID = fmapMono.fMap.GetTradePortID(new Vector3(x, 0f, y));
        if (tradeID >= 0) {
            Vector2 city = fmapMono.fMap.GetTradePortPosition(tradeID);
            retPos = new Vector3(city.x, 0f, city.y);
        }
        else {
            retPos = new Vector3(x + sizefo * 0.5f, 0f, y + sizefo * 0.5f);
        }

        return retPos;
    }

    /// <summary>
    /// Sends the camera to a point offset by fixed x and z amounts from uiDummy.
    /// </summary>
    public void Focus() {
        Vector3 focusPos = new Vector3(this.uiDummy.gameObject.transform.position.x - 1.0907f, 0f, this.uiDummy.gameObject.transform.position.z - 1.0606f);
        GameCameraController.Instance.SetTargetPos(focusPos, true, true);

    }

    /// <summary>
    /// Returns 0 for a null list or an identical one, 1 when the count or any kind differs (the
    /// models must be rebuilt), and -1 when only a durability differs (only effects change). The
    /// caller's list is sorted in place so it lines up with keepingShips.
    /// </summary>
    public int CompareShipList(List<ShipsInfo> shipInfos) {
        if (shipInfos == null)
            return 0;

        if (keepingShips.Count != shipInfos.Count)
            return 1;

        shipInfos.Sort(ShipsInfo.KindCompare);
        for (int i = 0; i < keepingShips.Count; i++) {
            if (keepingShips[i].lvKind != shipInfos[i].lvKind)
                return 1;
            if (keepingShips[i].durability != shipInfos[i].durability)
                return -1;
        }

        return 0;
    }

    /// <summary>
    /// Same scheme as CompareShipList: 1 for a different count or kind, -1 when only aircraftCount
    /// or hpRate differs, and 0 otherwise. The caller's list is sorted in place.
    /// </summary>
    public int CompareAircraftList(List<AircraftsInfo> aircraftsInfos) {
        if (aircraftsInfos == null)
            return 0;

        if (keepingAircrafts.Count != aircraftsInfos.Count)
            return 1;

        aircraftsInfos.Sort(AircraftsInfo.Compare);
        for (int i = 0; i < keepingAircrafts.Count; i++) {
            if (keepingAircrafts[i].lvKind != aircraftsInfos[i].lvKind)
                return 1;

            if (keepingAircrafts[i].aircraftCount != aircraftsInfos[i].aircraftCount)
                return -1;

            if (keepingAircrafts[i].hpRate != aircraftsInfos[i].hpRate)
                return -1;
        }

        return 0;
    }

    /// <summary>
    /// Stores a sorted copy without touching any model. A null or empty list is ignored, so the
    /// previous data stays.
    /// </summary>
    public void UpdateShipList(List<ShipsInfo> shipInfos) {
        if (shipInfos == null || shipInfos.Count == 0)
            return;

        shipInfos.Sort(ShipsInfo.KindCompare);
        keepingShips.Clear();
        keepingShips.AddRange(shipInfos);
    }

    public void UpdateShipAnimation(float fAccRate) {
        for (int i = 0; i < shipsAniController.Length; i++) {
            if (shipsAniController[i] != null)
                shipsAniController[i].ShipAccelAnimation(fAccRate);
        }
    }

    /// <summary>
    /// Stores the list and makes every squadron slot active again. squadronAniController must
    /// already exist, which SetAircraftsList ensures. When the fleet also has ships, the aircraft
    /// are hidden again.
    /// </summary>
    public void UpdateAircraftList(List<AircraftsInfo> aircraftsInfos) {
        if (aircraftsInfos == null || aircraftsInfos.Count == 0)
            return;

        aircraftsInfos.Sort(AircraftsInfo.Compare);
        keepingAircrafts.Clear();
        keepingAircrafts.AddRange(aircraftsInfos);

        for (int i = 0; i < squadronAniController.m_AircraftTransform.Length; i++) {
            if (squadronAniController.m_AircraftTransform[i] != null) {
                squadronAniController.m_AircraftTransform[i].gameObject.SetActive(true);
            }
        }

        if (keepingShips.Count > 0)
            VisibleAirCraft(false);
    }

    /// <summary>
    /// Walks the list from the last entry, the highest kind after sorting, into slot 0 onward. This
    /// is the same mapping SetShipList uses, so each damage level and dye lands on the model built
    /// from the same entry. Entries past slot 10 are skipped.
    /// </summary>
    public void SetShipEffect(List<ShipsInfo> shipInfos) {
        int i = 0;
        for (int j = shipInfos.Count - 1; j >= 0; j--, i++) {
            if (i >= m_ciMaxShipCount)
                continue;

            if (shipsTransform[i] == null) {
                continue;
            }

            ShipAniController shipAnimController = shipsAniController[i];
            if (shipAnimController != null) {
                ShipDyeController sdc = shipAnimController.GetComponent<ShipDyeController>();
                if (shipInfos.Count > j) {
                    if (shipInfos[j].durability <= 0.1f) {
                        shipAnimController.SetDamageLevel(ShipAniController.DamageState.FIRE);
                    }
                    else if (shipInfos[j].durability <= 0.6f) {
                        shipAnimController.SetDamageLevel(ShipAniController.DamageState.SMOKE);
                    }
                    else {
                        shipAnimController.SetDamageLevel(ShipAniController.DamageState.OFF);
                    }
                }

                SetShipSailColor(shipInfos[j], sdc);
            }
        }
    }

    /// <summary>
    /// A null or empty list releases the existing ship models. Otherwise the root moves to the
    /// origin, the list is sorted, and one of three paths applies: a single fixed model, no models,
    /// or one model per entry. Every path that continues stores the list in keepingShips.
    /// </summary>
    public void SetShipList(List<ShipsInfo> shipInfos) {
        if (shipInfos == null || shipInfos.Count == 0) {
            if (keepingShips.Count > 0) {
                keepingShips.Clear();
                ReleaseShipToPool();
            }

            return;
        }

        this.transform.position = Vector3.zero;

        shipInfos.Sort(ShipsInfo.KindCompare);
        int i = 0;
        // Scout moves show one ship model of a fixed kind in slot 0, whatever the fleet size.
        // shipsAniController[0] is not set here; initialize_ships later finds it with
        // GetComponentInChildren.
        if (GetFieldFleetBuilder().fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_DURATION.SCOUT) {
            //kind를 임의로 지정돼 적용시킴, 정찰시 출전하는 함대크기에 관계 없이 1척만 출발 시킬껀데
            //파라미터로넘어오는 fleetKindKind값은 초전동번개 관련되서 넘어오는 값이기때문에 관련 수정 하려다가,
            //초전동번개쪽 영향을 줄것 같아서 임의의 값으로 처리함.
            int fleetKindKind = 1952;
            fleetKindKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDFLEET, fleetKindKind);
            GameObject goShip = RecycleManager.Instance.AcquireInstance(fleetKindKind);
            if (goShip == null) {
                WDebug.FLogErrorFormat("Not found field ship kid{0}", fleetKindKind);
            }
            else {
                shipsTransform[i].position = Vector3.zero;
                shipsTransform[i].rotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.transform.parent = shipsTransform[i];
                goShip.transform.position = Vector3.zero;
                goShip.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.gameObject.SetActive(true);
            }

            keepingShips.Clear();
            keepingShips.AddRange(shipInfos);
            return;
        }
        // MOVE and RESERVE commands build no ship models and leave keepingShips as it was.
        if (GetFieldFleetBuilder().fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.MOVE) {
            return;
        }
        else if (GetFieldFleetBuilder().fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RESERVE) {
            return;
        }
        else if(GetFieldFleetBuilder().fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GSCORPSIDLE.TWINKLE){
            int fleetKindKind = 1953;
            fleetKindKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDFLEET, fleetKindKind);
            GameObject goShip = RecycleManager.Instance.AcquireInstance(fleetKindKind);
            if (goShip == null) {
                WDebug.FLogErrorFormat("Not found field ship kid{0}", fleetKindKind);
            }
            else {
                shipsTransform[i].position = Vector3.zero;
                shipsTransform[i].rotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.transform.parent = shipsTransform[i];
                goShip.transform.position = Vector3.zero;
                goShip.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.gameObject.SetActive(true);
            }

            keepingShips.Clear();
            keepingShips.AddRange(shipInfos);
            return;
        }
        else if (GetFieldFleetBuilder().fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GSCORPSIDLE.PATROL
            || GetFieldFleetBuilder().fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GSCORPSIDLE.PATROL_RETURN
            || GetFieldFleetBuilder().fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GSCORPSIDLE.PATROL_RETURN_JUMP
            || GetFieldFleetBuilder().fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GSCORPSIDLE.PATROL_RETURN_PROPERLY
            || GetFieldFleetBuilder().fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_GSCORPSIDLE.PATROL_RETURN_COMPONENT) {

            //kind를 임의로 지정돼 적용시킴, 정찰시 출전하는 함대크기에 관계 없이 1척만 출발 시킬껀데
            //파라미터로넘어오는 fleetKindKind값은 초전동번개 관련되서 넘어오는 값이기때문에 관련 수정 하려다가,
            //초전동번개쪽 영향을 줄것 같아서 임의의 값으로 처리함.
            int fleetKindKind = 1953;
            fleetKindKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDFLEET, fleetKindKind);
            GameObject goShip = RecycleManager.Instance.AcquireInstance(fleetKindKind);
            if (goShip == null) {
                WDebug.FLogErrorFormat("Not found field ship kid{0}", fleetKindKind);
            }
            else {
                shipsTransform[i].position = Vector3.zero;
                shipsTransform[i].rotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.transform.parent = shipsTransform[i];
                goShip.transform.position = Vector3.zero;
                goShip.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.gameObject.SetActive(true);
            }

            keepingShips.Clear();
            keepingShips.AddRange(shipInfos);
            return;
        }

        // The highest kind goes into slot 0, the lead formation position. A slot whose current
        // model already has the wanted recycle kind is kept. Otherwise the old model is released
        // and a new one is made, parented at the slot origin, and given damage, dye, wave and
        // wind.
        for (int j = shipInfos.Count - 1; j >= 0; j--, i++) {
            if (i >= m_ciMaxShipCount)
                continue;

            if (shipsTransform[i] == null) {
                continue;
            }

            int fleetKindKind = ShipInfoDataExtensions.GetShipRecycleKind(Recycler.KIND_OBJ.FIELD_SHIP, shipInfos[j].lvKind);
            if (shipsAniController[i] != null) {
                int curKind = shipsAniController[i].GetComponent<RecycleProp>().kind;
                if (curKind != fleetKindKind) {
                    RecycleManager.Instance.ReleaseInstance(curKind, shipsAniController[i].gameObject);
                }
                else {
                    continue;
                }
            }

            GameObject goShip = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ.FIELD_SHIP, shipInfos[j].lvKind, ref fleetKindKind);
            if (goShip == null) {
                WDebug.FLogErrorFormat("Not found field ship kid{0}", fleetKindKind);
            }
            else {
                shipsTransform[i].position = Vector3.zero;
                shipsTransform[i].rotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.transform.parent = shipsTransform[i];
                goShip.transform.position = Vector3.zero;
                goShip.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.gameObject.SetActive(true);

                shipsAniController[i] = goShip.GetComponent<ShipAniController>();
                ShipDyeController sdc = goShip.GetComponent<ShipDyeController>();
                if (shipsAniController[i] != null) {
                    if (shipInfos.Count > j) {
                        if (shipInfos[j].durability <= 0.1f) {
                            shipsAniController[i].SetDamageLevel(ShipAniController.DamageState.FIRE);
                        }
                        else if (shipInfos[j].durability <= 0.6f) {
                            shipsAniController[i].SetDamageLevel(ShipAniController.DamageState.SMOKE);
                        }
                        else {
                            shipsAniController[i].SetDamageLevel(ShipAniController.DamageState.OFF);
                        }
                    }

                    SetShipSailColor(shipInfos[j], sdc);
                    shipsAniController[i].MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_FIELD_IDLE);
                    shipsAniController[i].MakeWindObject(ffBuild.acceleration);
                }
            }
        }

        // Releases the models in slots beyond the list's length, so a shrinking fleet does not
        // keep stale ships.
        for (; i < m_ciMaxShipCount; i++) {
            if (shipsAniController[i] != null) {
                int curKind = shipsAniController[i].GetComponent<RecycleProp>().kind;
                RecycleManager.Instance.ReleaseInstance(curKind, shipsAniController[i].gameObject);
                shipsAniController[i] = null;
                continue;
            }
        }

        keepingShips.Clear();
        keepingShips.AddRange(shipInfos);
    }

    /// <summary>
    /// A null or empty list releases the squadron. Otherwise the group model is acquired once. Each
    /// kind owns slots kind*4 to kind*4+3; slots beyond its aircraftCount are released, and the
    /// rest are reused when the recycle kind already matches or refilled otherwise. At most 12
    /// models are placed.
    /// </summary>
    public void SetAircraftsList(List<AircraftsInfo> aircraftsInfos) {
        if (aircraftsInfos == null || aircraftsInfos.Count == 0) {
            if (keepingAircrafts.Count > 0) {
                ReleaseAircraftToPool();
                keepingAircrafts.Clear();
            }

            return;
        }

        this.transform.position = Vector3.zero;

        aircraftsInfos.Sort(AircraftsInfo.Compare);

        if (aircraftsInfos.Count > 0 && aircraftGroupTranform == null) {
            int aircraftKind = 2234;
            aircraftKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDAIRCRAFT, aircraftKind);
            GameObject aircraftGroupObject = RecycleManager.Instance.AcquireInstance(aircraftKind);
            if (aircraftGroupObject == null) {
                WDebug.FLogErrorFormat("Not found field aircraftGroupKind{0}", aircraftKind);
                return;
            }
            aircraftGroupTranform = aircraftGroupObject.transform;
            aircraftGroupTranform.parent = aircraftsRoot.transform;
            aircraftGroupObject.SetActive(true);
        }

        // A group without an FSquadronAniController stops here, leaving keepingAircrafts
        // unchanged.
        squadronAniController = aircraftGroupTranform.GetComponent<FSquadronAniController>();
        if (squadronAniController == null) {
            return;
        }

        aircraftGroupTranform.localPosition = Vector3.zero;
        aircraftGroupTranform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        List<AircraftsInfo> keepingAircraftInfos = new List<AircraftsInfo>();

        int aircraftIdx = 0;
        for (int kind = 0; kind < aircraftsInfos.Count; kind++) {
            for (int i = 0; i < 4; i++) {
                if (aircraftIdx >= m_ciMaxAircraftCount)
                    break;

                int slotIdx = kind * 4 + i;
                if (i >= aircraftsInfos[kind].aircraftCount) {
                    if (squadronAniController.m_AircraftObjectRecycle[slotIdx] != null && squadronAniController.m_AircraftObjectRecycle[slotIdx].kind > 0) {
                        int curKind = squadronAniController.m_AircraftObjectRecycle[slotIdx].kind;
                        RecycleManager.Instance.ReleaseInstance(curKind, squadronAniController.m_AircraftObjectRecycle[slotIdx].gameObject);
                        squadronAniController.m_AircraftObjectRecycle[slotIdx] = null;
                    }

                    continue;
                }

                int fleetKindKind = 0;
                int baseAircraftKind = (int)Recycler.KIND_OBJ.FIELDAIRCRAFT;

                // consider last 1 => 1~10
                baseAircraftKind++;
                // lvKind is clamped to 1..18, so out-of-range kinds fall back to the first or last
                // model. For example, lvKind 3 gives the adjusted base plus 2.
                fleetKindKind = baseAircraftKind + Mathf.Clamp(aircraftsInfos[kind].lvKind, 1, 18) - 1;
                fleetKindKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDFLEET, fleetKindKind);

                if (squadronAniController.m_AircraftObjectRecycle[slotIdx] != null && squadronAniController.m_AircraftObjectRecycle[slotIdx].kind > 0) {
                    int curKind = squadronAniController.m_AircraftObjectRecycle[slotIdx].kind;
                    if (curKind != fleetKindKind) {
                        RecycleManager.Instance.ReleaseInstance(curKind, squadronAniController.m_AircraftObjectRecycle[slotIdx].gameObject);
                        squadronAniController.m_AircraftObjectRecycle[slotIdx] = null;
                    }
                    else {
                        aircraftIdx++;
                        continue;
                    }
                }


                GameObject goAircraft = RecycleManager.Instance.AcquireInstance(fleetKindKind);
                if (goAircraft == null) {
                    WDebug.FLogErrorFormat("Not found field aircraft kind{0}", fleetKindKind);
                }
                else {
                    squadronAniController.m_AircraftObjectRecycle[slotIdx] = goAircraft.GetComponent<RecycleProp>();
                    goAircraft.transform.parent = squadronAniController.m_AircraftTransform[slotIdx];
                    goAircraft.transform.localPosition = Vector3.zero;
                    goAircraft.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    goAircraft.transform.localScale = Vector3.one;
                    goAircraft.gameObject.SetActive(true);

                    if (aircraftsInfos.Count > i) {
                        if (aircraftsInfos[i].hpRate <= 1000) {
                            squadronAniController.SetDamageLevel(goAircraft, FSquadronAniController.DamageState.FIRE);
                        }
                        else if (aircraftsInfos[i].hpRate <= 6000) {
                            squadronAniController.SetDamageLevel(goAircraft, FSquadronAniController.DamageState.SMOKE);
                        }
                        else {
                            squadronAniController.SetDamageLevel(goAircraft, FSquadronAniController.DamageState.OFF);
                        }
                    }

                    aircraftIdx++;
                }
            }

            keepingAircraftInfos.Add(aircraftsInfos[kind]);
        }

        // Every slot transform is made active. The aircraft are then hidden again for fleets with
        // ships, so they stay visible only for strike fleets.
        for (int i = 0; i < squadronAniController.m_AircraftTransform.Length; i++) {
            if (squadronAniController.m_AircraftTransform[i] != null) {
                squadronAniController.m_AircraftTransform[i].gameObject.SetActive(true);
            }
        }

        keepingAircrafts.Clear();
        keepingAircrafts.AddRange(keepingAircraftInfos);

        if (keepingShips.Count > 0)
            VisibleAirCraft(false);
    }

    /// <summary>
    /// Disabling releases the reconnoiter. Enabling acquires the group and its single model only
    /// when none exists, so a later call with a different recycle kind keeps the first model.
    /// </summary>
    public void SetReconnoiter(bool enable, Recycler.KIND_OBJ eRecycleKind = Recycler.KIND_OBJ.FIELD_AIRCRAFT_NEARMISSILE) {
        if (!enable) {
            ReleaseReconnoiterToPool();
            keepingReconnoiter = false;
            return;
        }

        if (reconnoiterTransform == null) {
            int aircraftKind = 2234;
            aircraftKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDAIRCRAFT, aircraftKind);
            GameObject aircraftGroupObject = RecycleManager.Instance.AcquireInstance(aircraftKind);
            if (aircraftGroupObject == null) {
                WDebug.FLogErrorFormat("Not found field aircraftGroupKind{0}", aircraftKind);
                return;
            }
            reconnoiterTransform = aircraftGroupObject.transform;
            reconnoiterTransform.parent = aircraftsRoot.transform;
            aircraftGroupObject.SetActive(true);

            reconnoiterAniController = reconnoiterTransform.GetComponent<FSquadronAniController>();
            if (reconnoiterAniController == null) {
                return;
            }

            int fleetKindKind = (int)eRecycleKind;
            fleetKindKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDFLEET, fleetKindKind);
            GameObject goAircraft = RecycleManager.Instance.AcquireInstance(fleetKindKind);
            if (goAircraft == null) {
                WDebug.FLogErrorFormat("Not found field aircraft kind{0}", fleetKindKind);
            }
            else {
                reconnoiterAniController.m_AircraftObjectRecycle[0] = goAircraft.GetComponent<RecycleProp>();
                goAircraft.transform.parent = reconnoiterAniController.m_AircraftTransform[0];
                goAircraft.transform.localPosition = Vector3.zero;
                goAircraft.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                goAircraft.transform.localScale = Vector3.one;
                goAircraft.gameObject.SetActive(true);
            }
        }

        keepingReconnoiter = true;
    }

    /// <summary>
    /// Toggles each squadron slot and the squadron Animator together, so hidden aircraft do not
    /// keep animating.
    /// </summary>
    public void VisibleAirCraft(bool isVisible) {
        if (squadronAniController == null) {
            return;
        }

        for (int i = 0; i < squadronAniController.m_AircraftTransform.Length; i++) {
            if (squadronAniController.m_AircraftTransform[i] != null) {
                squadronAniController.m_AircraftTransform[i].gameObject.SetActive(isVisible);
            }
        }
        squadronAniController.AircraftAnimator.enabled = isVisible;
    }

    /// <summary>
    /// Sets up the carrier group. An empty ship list or an empty aircraft list releases the whole
    /// group when one was kept. The carrier model is acquired once, with a kind derived from the
    /// carrier tier, then dyed, placed at startPos and turned toward targetPos. Up to 5 escort
    /// ships fill the group's plates, and the show coroutine that matches the move type is started.
    /// </summary>
    public void SetCarrierGroupList(List<ShipsInfo> shipInfos, List<AircraftsInfo> aircraftsInfos, PROTOCOL.COMMON.CARRIER_SAIL_PAINTING carrierPaintInfo, GameLogic.Field.FieldFleetBuilder cInfo, Vector2 startPos, Vector2 targetPos) {
        if (shipInfos == null || shipInfos.Count == 0) {
            if (keepingShips.Count > 0) {
                ReleaseCarrierGroupMoveToPool();
                keepingShips.Clear();
            }
        }
        if (aircraftsInfos == null || aircraftsInfos.Count == 0) {
            if (keepingAircrafts.Count > 0) {
                ReleaseCarrierGroupMoveToPool();
                keepingAircrafts.Clear();
            }
        }
        if (shipInfos == null)
            shipInfos = new List<ShipsInfo>();
        if (aircraftsInfos == null)
            aircraftsInfos = new List<AircraftsInfo>();

        this.transform.position = Vector3.zero;

        keepingShips.Sort(ShipsInfo.KindCompare);
        if (carrierGroupTransform == null) {
            int carrierKind = 2500 + NrTSingleton<Territory>.Instance.GetCarrierTier(cInfo.m_CarrierKind);
            carrierKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELDFLEET, carrierKind);
            GameObject carrierGroupMoveObject = RecycleManager.Instance.AcquireInstance(carrierKind);
            if (carrierGroupMoveObject == null) {
                WDebug.FLogErrorFormat("Not found field aircraftGroupKind{0}", carrierKind);
                return;
            }
            carrierGroupTransform = carrierGroupMoveObject.transform;
            carrierGroupTransform.parent = CarrierRoot.transform;
            carrierGroupMoveObject.SetActive(true);

            // 클래스 변경에 따른 함선 구조변경으로 인한 정비 전까지 비행함 이펙트가 동작하지 않는다.
            CarrierDyeController cdc = carrierGroupMoveObject.GetComponent<CarrierDyeController>();
            if (cdc != null) {
                cdc.SetPattern(ref carrierPaintInfo);
                // The user's own carrier shows the user's carrier id; any other fleet shows the id
                // carried in the paint info.
                cdc.ShowCarrierOnAircraft((cInfo.UserId == NrTSingleton<User>.Instance.UID) ? NrTSingleton<User>.Instance.CARRIERID : carrierPaintInfo.i64CarrierID);
            }

            FleetCommandEvent fce = carrierGroupTransform.parent.GetComponent<FleetCommandEvent>();
            if (fce) {
                fce.SetFleetCommandEvent(cInfo.fleetIId);
            }
        }

        // Old show coroutines are stopped before the controller is fetched again, so none of them
        // keeps running against an outdated setup.
        StopCarrierShowCoroutines();
        carrierGroupMoveAniController = carrierGroupTransform.GetComponent<FCarrierGroupMoveAniController>();
        if (carrierGroupMoveAniController == null) {
            return;
        }
        RecycleProp rp = carrierGroupTransform.GetComponent<RecycleProp>();
        if (rp != null && rp.CastleInfoDlg != null) {
            rp.CastleInfoDlg.SetActive(false);
        }
        byte eCarrierMoveType = cInfo.fieldMoveType;
        carrierGroupMoveAniController.m_eCarrierFieldMoveType = eCarrierMoveType;
        // Both the parent, which moves as a vehicle, and the group are reset and placed at
        // startPos on the x/z plane.
        carrierGroupTransform.parent.localPosition = Vector3.zero;
        carrierGroupTransform.parent.localRotation = Quaternion.Euler(0f, 0f, 0f);
        carrierGroupTransform.parent.position = new Vector3(startPos.x, 0f, startPos.y);
        carrierGroupTransform.localPosition = Vector3.zero;
        carrierGroupTransform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        carrierGroupTransform.position = new Vector3(startPos.x, 0f, startPos.y);
        Vector3 calcLookatPos = new Vector3(targetPos.x - startPos.x, 0f, targetPos.y - startPos.y);

        // The "Center" child faces the target. SetTank later uses it as the carrier vehicle's
        // subTransform, which receives the heading.
        carrierCenterTransform = carrierGroupTransform.FindChildRecursive("Center");
        if (carrierCenterTransform != null) {
            carrierCenterTransform.localPosition = Vector3.zero;
            carrierCenterTransform.forward = calcLookatPos;
        }
        carrierGroupTransform.SetLayersRecursively("C2");
        if (carrierGroupTransform.FindChildRecursive("DM_CastleInfo") != null) {
            carrierGroupTransform.FindChildRecursive("DM_CastleInfo").SetLayersRecursively("C4");
        }
        bool bIsFire = PublicMethod.UsingCarrierFireFlag(cInfo.m_CarrierStatus);
        bool bIsIsle = PublicMethod.UsingIsleSmokeFlag(cInfo.m_CarrierStatus);
        FCarrierGroupMoveAniController.DamageState eDamageState = FCarrierGroupMoveAniController.DamageState.OFF;
        // Isle smoke takes priority over fire when both status flags are set.
        if (bIsIsle) {
            eDamageState = FCarrierGroupMoveAniController.DamageState.SMOKE;
        }
        else if (bIsFire) {
            eDamageState = FCarrierGroupMoveAniController.DamageState.FIRE;
        }
        carrierGroupMoveAniController.SetCarrierFireEffect(eDamageState);

        int j = 0;
        // Escort ships are taken from the end of the list into plate 0 onward, like SetShipList,
        // at most 5 of them. Matching kinds are kept. New models have their BoxCollider disabled,
        // and their plate is hidden until the group's effect shows it. Their controllers are also
        // written into shipsAniController slots 0 to 4.
        for (int i = shipInfos.Count - 1; i >= 0; i--, j++) {
            if (j >= m_ciMaxCarrierShipCount)
                continue;

            if (carrierGroupMoveAniController.m_CarrierGroupShipPlateTransform[j] == null) {
                continue;
            }

            int fleetKindKind = ShipInfoDataExtensions.GetShipRecycleKind(Recycler.KIND_OBJ.FIELD_SHIP, shipInfos[i].lvKind);
            if (carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j] != null && carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j].kind > 0) {
                int curKind = carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j].kind;
                if (curKind != fleetKindKind) {
                    RecycleManager.Instance.ReleaseInstance(curKind, carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j].gameObject);
                    carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j] = null;
                    carrierGroupMoveAniController.m_CarrierGroupShipAniController[j] = null;
                }
                else {
                    continue;
                }
            }

            GameObject goShip = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ.FIELD_SHIP, shipInfos[i].lvKind, ref fleetKindKind);
            if (goShip == null) {
                WDebug.FLogErrorFormat("Not found field ship kid{0}", fleetKindKind);
            }
            else {
                goShip.GetComponent<BoxCollider>().enabled = false;
                carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j] = goShip.GetComponent<RecycleProp>();
                carrierGroupMoveAniController.m_CarrierGroupShipAniController[j] = goShip.GetComponent<ShipAniController>();
                goShip.transform.parent = carrierGroupMoveAniController.m_CarrierGroupShipPlateTransform[j];
                goShip.transform.localPosition = Vector3.zero;
                goShip.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                goShip.transform.localScale = Vector3.one;
                goShip.gameObject.SetActive(true);
                carrierGroupMoveAniController.m_CarrierGroupShipPlateTransform[j].gameObject.SetActive(false);
                shipsAniController[j] = goShip.GetComponent<ShipAniController>();
                if (shipsAniController[j] != null) {
                    ShipDyeController sdc = shipsAniController[j].GetComponent<ShipDyeController>();
                    shipsAniController[j].SetShipKind(shipInfos[i].lvKind);
                    if (shipInfos.Count > i) {
                        if (shipInfos[i].durability <= 0.1f) {
                            shipsAniController[j].SetDamageLevel(ShipAniController.DamageState.FIRE);
                        }
                        else if (shipInfos[i].durability <= 0.6f) {
                            shipsAniController[j].SetDamageLevel(ShipAniController.DamageState.SMOKE);
                        }
                        else {
                            shipsAniController[j].SetDamageLevel(ShipAniController.DamageState.OFF);
                        }
                    }

                    SetShipSailColor(shipInfos[i], sdc);
                    shipsAniController[j].MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_FIELD_IDLE);
                    shipsAniController[j].MakeWindObject(ffBuild.acceleration);
                }
            }
        }

        // Releases plate models beyond the current list.
        for (; j < m_ciMaxCarrierShipCount; j++) {
            if (carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j] != null && carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j].kind > 0) {
                int curKind = carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j].kind;
                RecycleManager.Instance.ReleaseInstance(curKind, carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j].gameObject);
                carrierGroupMoveAniController.m_CarrierGroupShipObjectRecycle[j] = null;
                carrierGroupMoveAniController.m_CarrierGroupShipAniController[j] = null;
            }
        }

        // Every carrier aircraft model is released on each call; none is recreated here.
        for (int i = 0; i < m_ciMaxCarrierAircraftCount; i++) {
            if (carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i] != null && carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i].kind > 0) {
                int curKind = carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i].kind;
                RecycleManager.Instance.ReleaseInstance(curKind, carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i].gameObject);
                carrierGroupMoveAniController.m_CarrierGroupAircraftObjectRecycle[i] = null;
            }
        }

        keepingShips.Clear();
        keepingShips.AddRange(shipInfos);
        keepingAircrafts.Clear();
        keepingAircrafts.AddRange(aircraftsInfos);
        if (carrierGroupMoveAniController != null) {
            // Coroutines start only while this component is active and enabled, since Unity
            // refuses to start a coroutine on an inactive object.
            if (eCarrierMoveType == (int)DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_IN
                || eCarrierMoveType == (int)DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_WAR_IN) {
                carrierGroupTransform.gameObject.SetActive(true);
                if (isActiveAndEnabled) {
                    m_coCarrierMoveIn = StartCoroutine(CheckShowCarrierMoveIn());
                }
            }
            else if (eCarrierMoveType == (int)DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_OUT
                || eCarrierMoveType == (int)DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_WAR_OUT) {
                carrierGroupTransform.gameObject.SetActive(false);
                if (isActiveAndEnabled) {
                    m_coCarrierMoveOut = StartCoroutine(CheckShowCarrierMoveOut());
                }
            }
            else if (eCarrierMoveType == (int)DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_NEARMOVE_OUT) {
                if (isActiveAndEnabled) {
                    m_coCarrierNearMoveOut = StartCoroutine(CheckShowCarrierNearMoveOut());
                }
            }
        }
    }

    /// <summary>
    /// Gives the carrier controller a back-reference and the cloud and next camera positions;
    /// nothing happens when no carrier group exists.
    /// </summary>
    public void SetCloudPosition(Vector3 cloudPos, Vector3 nextCameraPos) {
        if (carrierGroupMoveAniController != null) {
            carrierGroupMoveAniController.m_FleetCommand = this;
            carrierGroupMoveAniController.m_CloudPosition = cloudPos;
            carrierGroupMoveAniController.m_NextCameraPos = nextCameraPos;
        }
    }
    /// <summary>
    /// Needs carrierGroupMoveAniController to be set, which SetCarrierGroupList does.
    /// </summary>
    public void SetCarrierFleetCommand() {
        carrierGroupMoveAniController.m_FleetCommand = this;
    }

    /// <summary>
    /// Acquires the path line from the FX pool only once per command, then sets colour, type and
    /// width and applies the current speed. ReleaseToPool returns it and clears the field.
    /// </summary>
    void create_line_render(int fixLineColorIndex = -1) {
        if (_lineRenderer == null) {
            GameObject eff =
            FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.EFF_LINERENDER,
            FXManager.Instance.gameObject);
            eff.transform.position = Vector3.zero;
            _lineRenderer = eff.GetComponent<BezierPathRenderer>();
            _lineRenderer.SetLineTypes(get_line_color(fixLineColorIndex), get_line_type(), get_line_width());
            SetLineSpeed();
        }
    }

    /// <summary>
    /// Same as create_line_render, for the separate carrier path line, which is also activated
    /// here.
    /// </summary>
    void create_line_render_Carrier(int fixLineColorIndex = -1) {
        if (_lineRendererCarrier == null) {
            GameObject eff =
            FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.EFF_LINERENDER,
            FXManager.Instance.gameObject);
            eff.transform.position = Vector3.zero;
            _lineRendererCarrier = eff.GetComponent<BezierPathRenderer>();
            _lineRendererCarrier.SetLineTypes(get_line_color(fixLineColorIndex), get_line_type(), get_line_width());
            _lineRendererCarrier.gameObject.SetActive(true);
            SetLineSpeedCarrier();
        }
    }

    GameObject _BattleTargetPointObject;    // 항공전략 이펙트
    /// <summary>
    /// The end marker exists only for BATTLE_BEGIN, CARRIERMOVE_IN and CARRIERMOVE_OUT; any other
    /// move type releases it. The colour is recomputed without the fixed index: own and guild
    /// colours (0 and 1) play clip 01, and other fleets play clip 02.
    /// </summary>
    void CreateCarrierLineEndPointEffect(DEFINE.GameDefine.eFIELD_CARRIER_MOVE eFieldCarrierMove, Vector3 endPos) {
        if (eFieldCarrierMove == DEFINE.GameDefine.eFIELD_CARRIER_MOVE.BATTLE_BEGIN ||
            eFieldCarrierMove == DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_IN ||
            eFieldCarrierMove == DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_OUT) {
            if (_BattleTargetPointObject == null) {
                _BattleTargetPointObject = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.EFF_BATTLETARGETPOINT, FXManager.Instance.gameObject);
            }
            if (_BattleTargetPointObject == null) {
                return;
            }
            Animator anim = _BattleTargetPointObject.GetComponent<Animator>();
            if (anim != null) {
                int idx = get_line_color(-1);
                if (idx == 0 || idx == 1)
                    anim.Play("FX_Field_BattleTargetPoint_01");
                else
                    anim.Play("FX_Field_BattleTargetPoint_02");
            }
            _BattleTargetPointObject.transform.position = endPos;
        }
        else if (_BattleTargetPointObject != null) {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.EFF_BATTLETARGETPOINT, _BattleTargetPointObject);
            _BattleTargetPointObject = null;
        }
    }

    /// <summary>
    /// Does nothing for MOVETRAIL. For an OCCUPY command that is HOLDING_BUILD with value[1] at 0,
    /// it redraws the main line with a constant speed of 2.5 and shows it. _lineRenderer must
    /// already exist.
    /// </summary>
    public void EnableRallyOccupancyLineRenderer() {
        if (ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_ABILITY.MOVETRAIL)
            return;

        if (ffBuild.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.OCCUPY && ffBuild.state == FleetState.HOLDING_BUILD && ffBuild.value[1] == 0) {
            _lineRenderer.GenerateLines(_path, 0f, 0f);
            _lineRenderer.SetLineSpeedConst(2.5f);
            set_line_render(true);
        }
    }

    /// <summary>
    /// Turns both the component and its GameObject on or off, so a hidden line neither draws nor
    /// updates.
    /// </summary>
    void set_line_render(bool activate) {
        if (_lineRenderer != null) {
            _lineRenderer.enabled = activate;
            _lineRenderer.gameObject.SetActive(activate);
        }
    }
    /// <summary>
    /// Also shows or hides the battle target marker, so the marker always follows the carrier
    /// line's visibility.
    /// </summary>
    void set_line_render_Carrier(bool activate) {
        if (_lineRendererCarrier != null) {
            _lineRendererCarrier.enabled = activate;
            _lineRendererCarrier.gameObject.SetActive(activate);
        }
        if (_BattleTargetPointObject != null) {
            _BattleTargetPointObject.SetActive(activate);
        }
    }

    /// <summary>
    /// A non-negative fixed index wins. Otherwise the colour is 0 when the field work belongs to
    /// the current user and 1 when its owner is a guild member; every other case, including no
    /// field work at all, gives 2. The result is also cached in lineColorIdx.
    /// </summary>
    int get_line_color(int fixLineColorIndex = -1) {
        if (fixLineColorIndex >= 0) {
            return fixLineColorIndex;
        }

        // FindMember.. and Guild Check 
        FieldWorkInfo fwi = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX(fleetId);
        GuildMember gd = null;
        if (fwi != null) {
            gd = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(fwi.userID);
        }

        if (fwi != null && fwi.userID == NrTSingleton<User>.Instance.UID)
            lineColorIdx = 0;
        else if (gd != null)
            lineColorIdx = 1;
        else {
            // 개인 섬멸전은 적으로 처리
            if (fwi != null && fwi.commandType == DEFINE.GameDefine.COMMAND_TYPE.PERSONALDEFENSE)
                lineColorIdx = 2;
            else
                lineColorIdx = 2;
        }

        return lineColorIdx;
    }

    /// <summary>
    /// Type 1 for SHOCK moves, or for HOLDING MOVE with value[1] at 0; type 0 otherwise.
    /// get_line_width uses the same test, so a type 1 line is always the 0.35 wide one.
    /// </summary>
    int get_line_type() {
        if (ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_ABILITY.SHOCK
            || (ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_HOLDING.MOVE && ffBuild.value[1] == 0))
            return 1;
        return 0;
    }

    float get_line_width() {
        if (ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_ABILITY.SHOCK
            || (ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_MOVE_HOLDING.MOVE && ffBuild.value[1] == 0))
            return 0.35f;
        return 0.15f;
    }

    /// <summary>
    /// Skips the dye when there is no painting, no positive ship id, or no dye controller. Pattern
    /// or colour indices beyond the asset lists are reset to 0. The painting is a reference type
    /// (it is tested against null), so this reset also changes the object held in the caller's
    /// list. The dye is cleared to 0 before the pattern is applied.
    /// </summary>
    private void SetShipSailColor(ShipsInfo _shipInfo, ShipDyeController _shipSailController) {
        if ((_shipInfo._ShipSailInfo == null) ||
            (_shipInfo._ShipSailInfo.i64ShipID <= 0) ||
            (_shipSailController == null))
            return;

        SAssetShipDye sAssetShipDye = SAssetShipDye.Instance();

        if (_shipInfo._ShipSailInfo.mShipPattern >= sAssetShipDye.NormalCamoInfo.ListPattern.Length) {
            _shipInfo._ShipSailInfo.mShipPattern = 0;
        }

        if (_shipInfo._ShipSailInfo.mShipColor >= sAssetShipDye.NormalCamoInfo.ListColor.Length) {
            _shipInfo._ShipSailInfo.mShipColor = 0;
        }

        _shipSailController.InitShipDye(0);
        _shipSailController.SetShipPattern(ref _shipInfo._ShipSailInfo);
    }

    /// <summary>
    /// For the user's own command, camera following is released after one second. Then it waits
    /// until the remaining ratio reaches 1, forces the camera move for the owner, and hides the
    /// carrier group.
    /// </summary>
    public IEnumerator CheckShowCarrierMoveIn() {
        if (carrierGroupMoveAniController != null) {
            if (myCommand) {
                StartCoroutine(StopCameraFollow());
            }
            while (true) {
                if (GetFieldFleetBuilder().GetTimeRemainRatio() >= 1f) {
                    if (myCommand) {
                        carrierGroupMoveAniController.ForceMoveCamera();
                    }
                    carrierGroupMoveAniController.gameObject.SetActive(false);
                    break;
                }
                yield return null;
            }
        }
        else {
            yield return null;
        }
    }

    /// <summary>
    /// Stops whichever carrier show coroutines were started and clears the three handles, so the
    /// null checks reflect only coroutines started after this call.
    /// </summary>
    private void StopCarrierShowCoroutines() {
        if (m_coCarrierMoveIn != null) StopCoroutine(m_coCarrierMoveIn);
        if (m_coCarrierMoveOut != null) StopCoroutine(m_coCarrierMoveOut);
        if (m_coCarrierNearMoveOut != null) StopCoroutine(m_coCarrierNearMoveOut);
        m_coCarrierMoveIn = m_coCarrierMoveOut = m_coCarrierNearMoveOut = null;
    }

    /// <summary>
    /// After one second, if a carrier group still exists and the carrier camera flag is still set,
    /// the camera stops following any fleet command.
    /// </summary>
    private IEnumerator StopCameraFollow() {
        yield return YieldInstructionCache.WaitForSeconds(1f);
        if (carrierGroupMoveAniController != null && FieldMapManager.m_bIsCarrierMoveCamera) {
            GameCameraController.Instance.SetFieldFleetCommand(null);
        }
    }

    /// <summary>
    /// The group stays hidden until time starts moving (ratio above 0); then it is shown and its
    /// end effect plays. For WAR_OUT it also waits for ratio 1 to hide the group and the carrier
    /// line.
    /// </summary>
    public IEnumerator CheckShowCarrierMoveOut() {
        if (carrierGroupMoveAniController != null) {
            while (true) {
                if (GetFieldFleetBuilder().GetTimeRemainRatio() > 0f) {
                    carrierGroupMoveAniController.gameObject.SetActive(true);
                    carrierGroupMoveAniController.EndCarrierGroupMoveEffect();
                    break;
                }
                yield return null;
            }

            //빠져나가는 중에 setplayer 들어오는 경우를 막기 위해 여기서 체크
            if (ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_WAR_OUT) {
                while (true) {
                    if (GetFieldFleetBuilder().GetTimeRemainRatio() >= 1f) {
                        carrierGroupMoveAniController.gameObject.SetActive(false);
                        set_line_render_Carrier(false);
                        break;
                    }
                    yield return null;
                }
            }
        }
        else {
            yield return null;
        }
    }

    /// <summary>
    /// Hides the carrier group once the NEARMOVE_OUT move reaches ratio 1; any other move type ends
    /// at once.
    /// </summary>
    public IEnumerator CheckShowCarrierNearMoveOut() {
        if (carrierGroupMoveAniController != null) {
            if (ffBuild.fieldMoveType == (int)DEFINE.GameDefine.eFIELD_CARRIER_MOVE.CARRIERMOVE_NEARMOVE_OUT) {
                while (true) {
                    if (GetFieldFleetBuilder().GetTimeRemainRatio() >= 1f) {
                        carrierGroupMoveAniController.gameObject.SetActive(false);
                        break;
                    }
                    yield return null;
                }
            }
        }
        else {
            yield return null;
        }
    }

    /// <summary>
    /// Handler for the camera press event. The isPress argument is not read. It clears the carrier
    /// camera flag, stops camera following, and unsubscribes itself, since a delegate built from
    /// the same method and target matches the subscribed one.
    /// </summary>
    public void ReleaseCarrierFollowCamera(bool isPress) {
        if (carrierGroupMoveAniController != null) {
            FieldMapManager.m_bIsCarrierMoveCamera = false;
        }
        GameCameraController.Instance.SetFieldFleetCommand(null);
        GameCameraController.OnPressProcEvent -= new System.Action<bool>(ReleaseCarrierFollowCamera);
    }

    /// <summary>
    /// Only the owner's camera follows the carrier; for other fleets the carrier camera flag is
    /// cleared.
    /// </summary>
    public void SetCarrierGroupMoveCamera(Vector3 targetPos) {
        if (myCommand) {
            GameCameraController.Instance.SetFieldFleetCommand(this);
            GameCameraController.Instance.SetTargetPos(targetPos, true, true);
        }
        else {
            FieldMapManager.m_bIsCarrierMoveCamera = false;
        }
    }

    /// <summary>
    /// Removing before adding keeps exactly one ReleaseCarrierFollowCamera subscription, however
    /// often this runs.
    /// </summary>
    public void SetCarrierGroupOutMoveCamera(Vector3 targetPos) {
        if (myCommand && FieldMapManager.m_bIsCarrierMoveCamera) {
            GameCameraController.Instance.SetFieldFleetCommand(null);
            GameCameraController.Instance.SetTargetPos(targetPos, true, true);
            GameCameraController.OnPressProcEvent -= new System.Action<bool>(ReleaseCarrierFollowCamera);
            GameCameraController.OnPressProcEvent += new System.Action<bool>(ReleaseCarrierFollowCamera);
        }
    }

    /// <summary>
    /// Rebuilds the wind effect on every ship controller with the new acceleration; the second
    /// argument is passed as true here.
    /// </summary>
    public void SetShipSpeedWind(GameLogic.Field.FieldFleetBuilder fleetinfo) {
        if (this.shipsAniController.Length > 0) {
            for (int i = 0; i < shipsAniController.Length; i++) {
                if (shipsAniController[i] != null)
                    shipsAniController[i].MakeWindObject(fleetinfo.acceleration, true);
            }
        }
    }


    /* MemberMethods */
    void _FixedUpdate() {
        ffBuild.FixedUpdateTime();
        float ratio = ffBuild.GetTimeRemainRatio();
        fltAction.fixed_update_fleet(ratio, ffBuild.state);
    }


    /* Helpers - Debug */
    void OnDrawGizmos() {
        Color clr = Gizmos.color;
        for (int i = 0; i < vehicles.Count; i++) {
            FleetCombatObject vcl = vehicles[i];
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(vcl.tgt_pos, 0.05f);
            if (vcl.mainTransform != null) {
                Gizmos.color = Color.red;
                Gizmos.DrawLine(vcl.mainTransform.position, vcl.mainTransform.position + vcl.mainTransform.forward);
                Gizmos.color = Color.green;
                Gizmos.DrawLine(vcl.mainTransform.position, vcl.mainTransform.position + vcl.atkDir);
                Gizmos.color = Color.yellow;
                Gizmos.DrawLine(vcl.mainTransform.position, vcl.atkPos);
            }
        }
        Gizmos.color = clr;
    }

    /// <summary>
    /// FANOUT for BATTLE and GATHERING, and for GOTO when the move type is one of the listed
    /// attack-like kinds. Every other case keeps ArrivingAction.NONE, so the fleet only follows the
    /// path. The radius is half the target size, and the follow target is placed at once.
    /// </summary>
    void set_main_target_position(float ratio) {
        ArrivingAction aa = ArrivingAction.NONE;
        if (ffBuild.state == FleetState.BATTLE || ffBuild.state == FleetState.GATHERING) {
            aa = ArrivingAction.FANOUT;
        }
        else if (ffBuild.state == FleetState.GOTO) {
            switch ((DEFINE.GameDefine.eFIELD_MOVE_GOTO)ffBuild.fieldMoveType) {
                case DEFINE.GameDefine.eFIELD_MOVE_GOTO.ATTACK_FACILITY:
                case DEFINE.GameDefine.eFIELD_MOVE_GOTO.ATTACKED_RAID:
                case DEFINE.GameDefine.eFIELD_MOVE_GOTO.VISIT:
                case DEFINE.GameDefine.eFIELD_MOVE_GOTO.AUTORAID:
                case DEFINE.GameDefine.eFIELD_MOVE_GOTO.AUTORAID_SIEGEFORCE:
                case DEFINE.GameDefine.eFIELD_MOVE_GOTO.ATTACK:
                case DEFINE.GameDefine.eFIELD_MOVE_GOTO.FIRE_SUPPORT:
                    aa = ArrivingAction.FANOUT;
                    break;
            }
        }

        fltAction.set_fleet_action(aa, followTarget.transform, vEndPos, ffBuild.sizeTarget * 0.5f, _lineRenderer, vehicles, ffBuild.state);
        fltAction.update_target(ratio, ffBuild.state);
    }

    /// <summary>
    /// set_main_target_position runs first, because init_attack_formation in SetTank reads
    /// tgt_center and tgt_radius_beg from FleetAction. Each ship model then gets its kind, wind and
    /// collider setup and is deactivated, so the show coroutines can reveal it later. Aircraft and
    /// reconnoiter slots are reset and shown, and aircraft are hidden again when the fleet has
    /// ships.
    /// </summary>
    internal void initialize_ships(Vector3 target, FleetState stt) {
        float ratio = ffBuild.GetTimeRemainRatio();
        set_main_target_position(ratio);

        // 초기 위치 정렬.
        SetTank(target, stt);

        // 함선의 표면 구조 및 함대 정보를 초기화.
        for (int i = 0; i < m_ciMaxShipCount; i++) {
            if (shipsTransform[i] != null && shipsTransform[i].childCount > 0) {
                if (shipsAniController[i] == null) {
                    shipsAniController[i] = shipsTransform[i].GetComponentInChildren<ShipAniController>();
                }

                if (shipsAniController[i] == null) {
                    continue;
                }

                int fleetKindKind = shipsAniController[i].GetComponent<RecycleProp>().kind;
                // Turns the model's recycle kind back into a ship kind by taking the subkind and
                // subtracting the FIELD_SHIP base, so SetShipKind receives the same value the
                // model was built from.
                fleetKindKind = Recycler.KindId.GetSubKind(Recycler.RecycleType.FIELDFLEET, fleetKindKind) - (int)Recycler.KIND_OBJ.FIELD_SHIP;
                ShipAniController sacCur = shipsAniController[i];
                if (sacCur) {
                    // 선종별 파티클 설정.
                    sacCur.SetShipKind(fleetKindKind);
                    sacCur.MakeWindObject(ffBuild.acceleration);
                }

                // Collider 설정 => 선박의 실제 게임 오입 객체.
                BoxCollider boxOri = shipsAniController[i].GetComponent<BoxCollider>();
                if (boxOri != null) {
                    SphereCollider scder = shipsTransform[i].GetComponent<SphereCollider>();
                    if (scder != null) {
                        // Removes any SphereCollider from the slot before the model's box size is
                        // copied onto the slot's BoxCollider.
                        DestroyImmediate(scder);
                    }

                    BoxCollider box = shipsTransform[i].GetComponent<BoxCollider>();
                    if (box != null) {
                        box.center = boxOri.center;
                        box.size = boxOri.size;
                        box.enabled = true;
                        //정찰은 물리충돌 없어야됨. 
                        //초전동번개, 유격1/2, 차단기동은 Y 적용안함.
                        if (ffBuild.fieldMoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.SCOUT
                            && ffBuild.fieldMoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_GSCORPSIDLE.RANDOM
                            && ffBuild.fieldMoveType != (int)DEFINE.GameDefine.eFIELD_ABILITY.WILD) {
                            boxOri.enabled = false;
                            Rigidbody rb = box.gameObject.GetComponent<Rigidbody>();
                            if (rb == null) {
                                rb = box.gameObject.AddComponent<Rigidbody>();
                            }

                            if (rb != null) {
                                rb.useGravity = false;
                                rb.isKinematic = true;
                            }
                        }
                        else {
                            FleetCommandEvent fce = boxOri.GetComponent<FleetCommandEvent>();
                            if (fce) {
                                fce.SetFleetCommandEvent(ffBuild.fleetIId);
                            }
                        }
                    }
                }

                FleetCommandEvent fcmde = shipsTransform[i].GetComponent<FleetCommandEvent>();
                if (fcmde) {
                    fcmde.SetFleetCommandEvent(ffBuild.fleetIId);
                }
                // Hidden here on purpose; show_fleet_ships activates each model when its reveal
                // condition is met.
                shipsAniController[i].gameObject.SetActive(false);
            }
        }

        if (aircraftGroupTranform != null && squadronAniController != null) {
            FleetCommandEvent fce = squadronAniController.GetComponent<FleetCommandEvent>();
            if (fce) {
                fce.SetFleetCommandEvent(ffBuild.fleetIId);
            }
            squadronAniController.RunAnimation("FX_Field_AirCraftIdle");
            for (int i = 0; i < m_ciMaxAircraftCount; i++) {
                if (squadronAniController.m_AircraftTransform[i] != null && squadronAniController.m_AircraftObjectRecycle[i] != null && squadronAniController.m_AircraftObjectRecycle[i].kind > 0) {
                    squadronAniController.m_AircraftObjectRecycle[i].transform.localPosition = Vector3.zero;
                    squadronAniController.m_AircraftObjectRecycle[i].transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    squadronAniController.m_AircraftTransform[i].gameObject.SetActive(true);
                }
            }
        }
        if (reconnoiterTransform != null) {
            FleetCommandEvent fce = reconnoiterAniController.GetComponent<FleetCommandEvent>();
            if (fce) {
                fce.SetFleetCommandEvent(ffBuild.fleetIId);
            }
            reconnoiterAniController.RunAnimation("FX_Field_AirCraftIdle");
            if (reconnoiterAniController.m_AircraftTransform[0] != null && reconnoiterAniController.m_AircraftObjectRecycle[0] != null && reconnoiterAniController.m_AircraftObjectRecycle[0].kind > 0) {
                reconnoiterAniController.m_AircraftObjectRecycle[0].transform.localPosition = Vector3.zero;
                reconnoiterAniController.m_AircraftObjectRecycle[0].transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                reconnoiterAniController.m_AircraftTransform[0].gameObject.SetActive(true);
            }
        }

        if (keepingShips.Count > 0)
            VisibleAirCraft(false);
    }

    internal void revert_path_follow_targets() {
        for (int i = 0; i < vehicles.Count; i++) {
            vehicles[i].fmt_offset.x = -vehicles[i].fmt_offset.x;
        }
    }

    /// <summary>
    /// Rebuilds the vehicle list in a fixed order: one entry per occupied ship slot, then the
    /// aircraft group, the carrier and the reconnoiter. _path must hold at least two points,
    /// because the attack direction runs from its second-to-last point to its last. For each unit,
    /// formation comes first, then the attack slot, then the current pose.
    /// </summary>
    internal void SetTank(Vector3 target, FleetState stt) {
        vehicles.Clear();
        int realCnt = 0;

        // 탱크 생성.
        for (int i = 0; i < m_ciMaxShipCount; i++) {
            if (shipsTransform[i] != null && shipsTransform[i].childCount > 0) {
                // The list was just cleared, so this test always passes and each unit gets a fresh
                // FleetCombatObject.
                if (vehicles.Count <= realCnt) {
                    vehicles.Add(new FleetCombatObject());
                    realCnt++;
                }
                FleetCombatObject vcl = vehicles[realCnt - 1];
                vcl.init_path_follow_formation_ship(i, shipsTransform[i], keepingShips.Count);
                Vector3 attackDir_Temp = new Vector3(_path[_path.Count - 2].x, 0f, _path[_path.Count - 2].y) - new Vector3(_path[_path.Count - 1].x, 0f, _path[_path.Count - 1].y);
                // fmt_idx is the slot index while the row comes from keepingShips.Count, so the
                // AtkAngles row must be long enough for the highest occupied slot.
                vcl.init_attack_formation(attackDir_Temp.normalized, keepingShips.Count, fltAction);
                vcl.init_cur_posdir(followTarget.transform, stt);
            }
        }

        if (aircraftGroupTranform != null) {
            if (vehicles.Count <= realCnt) {
                vehicles.Add(new FleetCombatObject());
                realCnt++;
            }
            FleetCombatObject vcl = vehicles[realCnt - 1];
            vcl.init_path_follow_formation_aircraft(0, aircraftGroupTranform, 0);
            Vector3 attackDir_Temp = new Vector3(_path[_path.Count - 2].x, 0f, _path[_path.Count - 2].y) - new Vector3(_path[_path.Count - 1].x, 0f, _path[_path.Count - 1].y);
            vcl.init_attack_formation_aircraft(attackDir_Temp.normalized, keepingAircrafts.Count, fltAction);
            vcl.init_cur_posdir_aircraft(followTarget.transform, stt);
        }

        if (carrierGroupTransform != null) {
            if (vehicles.Count <= realCnt) {
                vehicles.Add(new FleetCombatObject());
                realCnt++;
            }
            FleetCombatObject vcl = vehicles[realCnt - 1];
            vcl.init_path_follow_formation_carrier(0, carrierGroupTransform.parent, carrierCenterTransform, 0);
            Vector3 attackDir_Temp = new Vector3(_path[_path.Count - 2].x, 0f, _path[_path.Count - 2].y) - new Vector3(_path[_path.Count - 1].x, 0f, _path[_path.Count - 1].y);
            vcl.init_attack_formation_carrier(attackDir_Temp.normalized, keepingAircrafts.Count, fltAction);
            vcl.init_cur_posdir_carrier(followTarget.transform, stt);
        }

        if (reconnoiterTransform != null) {
            if (vehicles.Count <= realCnt) {
                vehicles.Add(new FleetCombatObject());
                realCnt++;
            }
            FleetCombatObject vcl = vehicles[realCnt - 1];
            vcl.init_path_follow_formation_aircraft(0, reconnoiterTransform, 0);
            Vector3 attackDir_Temp = new Vector3(_path[_path.Count - 2].x, 0f, _path[_path.Count - 2].y) - new Vector3(_path[_path.Count - 1].x, 0f, _path[_path.Count - 1].y);
            // Treated as a fleet of one, so the reconnoiter uses row 0: angle 0 and layer 0,
            // straight out along the attack direction.
            vcl.init_attack_formation_aircraft(attackDir_Temp.normalized, 1, fltAction);
            vcl.init_cur_posdir_aircraft(followTarget.transform, stt);
        }
    }

    /// <summary>
    /// After a short random delay, the ships are revealed one at a time with a small stagger.
    /// Already-active models are skipped. With immidiate each waits one frame. Otherwise, if the
    /// follow target is already farther from start than the fleet's length, each waits one frame;
    /// if not, each waits until it has crossed a line through the follow target at right angles to
    /// dir.
    /// </summary>
    IEnumerator show_fleet_ships(Vector3 start, Vector3 curTargetPos, Vector3 dir, bool immidiate = false) {
        yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.08f));
        if (immidiate) {
            yield return null;
        }
        else {
            yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
        }

        Vector3 offSet = curTargetPos - start;
        // Integer division halves the ship count before scaling. For example, 5 ships give 5/2 =
        // 2, so the length is 1.0 and the threshold squared is 1.5² = 2.25.
        float lengthShips = (keepingShips.Count / 2 * 0.5f);
        for (int i = 0; i < keepingShips.Count; i++) {

            if (shipsTransform[i] == null || shipsTransform[i].childCount == 0) {
                continue;
            }

            if (shipsAniController[i].gameObject.activeSelf) {
                continue;
            }

            if (immidiate) {
                yield return null;
            }
            else if (offSet.sqrMagnitude > ((lengthShips + 0.5f) * (lengthShips + 0.5f))) {
                yield return null;
            }
            else {
                Vector3 startLine = Quaternion.Euler(0f, -90f, 0f) * dir;
                float angle = UMath3d.SignedVectorAngle(startLine, shipsTransform[i].position - curTargetPos, Vector3.up);
                while (angle < 0) {
                    yield return null;
                    angle = UMath3d.SignedVectorAngle(startLine, shipsTransform[i].position - curTargetPos, Vector3.up);
                }
            }

            shipsAniController[i].gameObject.SetActive(true);

            ShipAniController sac = shipsAniController[i];
            if (sac != null) {
                sac.ShipAccelAnimation(ffBuild.acceleration);
            }


            yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.03f, 0.05f));
        }
    }

    /// <summary>
    /// Same delays and distance test as show_fleet_ships, without the crossing wait. It activates
    /// each aircraft model that is not yet active, and does nothing when no squadron exists.
    /// </summary>
    IEnumerator show_fleet_aircrafts(Vector3 start, Vector3 curTargetPos, Vector3 dir, bool immidiate = false) {
        yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.08f));
        if (immidiate) {
            yield return null;
        }
        else {
            yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
        }

        Vector3 offSet = curTargetPos - start;
        if (aircraftGroupTranform != null && squadronAniController != null) {
            float lengthAircrafts = (keepingAircrafts.Count / 2 * 0.5f);
            for (int i = 0; i < keepingAircrafts.Count; i++) {
                if (i >= squadronAniController.m_AircraftTransform.Length) {
                    continue;
                }

                if (squadronAniController.m_AircraftTransform[i] == null || squadronAniController.m_AircraftObjectRecycle[i] == null || squadronAniController.m_AircraftObjectRecycle[i].kind <= 0) {
                    continue;
                }

                if (squadronAniController.m_AircraftObjectRecycle[i].gameObject.activeSelf) {
                    continue;
                }

                if (immidiate) {
                    yield return null;
                }
                else if (offSet.sqrMagnitude > ((lengthAircrafts + 0.5f) * (lengthAircrafts + 0.5f))) {
                    yield return null;
                }

                squadronAniController.m_AircraftObjectRecycle[i].gameObject.SetActive(true);
                yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.03f, 0.05f));
            }
        }
    }

    /// <summary>
    /// Reveals the single reconnoiter model in slot 0 with the same timing rules. It ends early
    /// when there is no model or it is already visible.
    /// </summary>
    IEnumerator show_fleet_reconnoiter(Vector3 start, Vector3 curTargetPos, Vector3 dir, bool immidiate = false) {
        yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.08f));
        if (immidiate) {
            yield return null;
        }
        else {
            yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
        }

        Vector3 offSet = curTargetPos - start;
        if (reconnoiterTransform != null && reconnoiterAniController != null) {
            float lengthAircrafts = (keepingAircrafts.Count / 2 * 0.5f);
            if (reconnoiterAniController.m_AircraftTransform[0] == null || reconnoiterAniController.m_AircraftObjectRecycle[0] == null || reconnoiterAniController.m_AircraftObjectRecycle[0].kind <= 0) {
                yield break;
            }

            if (reconnoiterAniController.m_AircraftObjectRecycle[0].gameObject.activeSelf) {
                yield break;
            }

            if (immidiate) {
                yield return null;
            }
            else if (offSet.sqrMagnitude > ((lengthAircrafts + 0.5f) * (lengthAircrafts + 0.5f))) {
                yield return null;
            }

            reconnoiterAniController.m_AircraftObjectRecycle[0].gameObject.SetActive(true);
            yield return YieldInstructionCache.WaitForSeconds(UnityEngine.Random.Range(0.03f, 0.05f));
        }
    }

    /// <summary>
    /// The carrier has no staged reveal; it only starts the group's move effect, when a controller
    /// exists.
    /// </summary>
    IEnumerator show_fleet_carrier(Vector3 start, Vector3 curTargetPos, Vector3 dir, bool immidiate = false) {
        if (carrierGroupMoveAniController != null) {
            carrierGroupMoveAniController.StartCarrierGroupMoveEffect();
        }
        yield return null;
    }


    /// <summary>
    /// Gives every state object its back-reference before any state change can run its OnStart.
    /// </summary>
    void Awake() {
        fsGoto.fcmd = this;
        fsCombat.fcmd = this;
        fsReturn.fcmd = this;
        fsNone.fcmd = this;
        fsWait.fcmd = this;

        stateDlg = null;
    }

    /// <summary>
    /// A repeated state is ignored. GOTO leaves reshowShips alone. BATTLE sets it unless coming
    /// from GOTO or GATHERING, GATHERING unless coming from GOTO, and RETURN unless coming from
    /// BATTLE or GATHERING. HOLDING_BUILD and every unlisted state hide the models and disable the
    /// state machine, and fleetState is updated last.
    /// </summary>
    void change_fleet_state(FleetState fstate) {
        if (fleetState == fstate)
            return;

        fsManager.enable = true;
        switch (fstate) {
            case FleetState.GOTO:
                set_line_render(false);
                fsManager.ChangeMainState(fsGoto);
                break;
            case FleetState.BATTLE:
                reshowShips = ((fleetState != FleetState.GOTO) && (fleetState != FleetState.GATHERING));
                set_line_render(false);
                fsManager.ChangeMainState(fsCombat);
                break;
            case FleetState.GATHERING:
                reshowShips = (fleetState != FleetState.GOTO);
                set_line_render(false);
                fsManager.ChangeMainState(fsWait);
                break;
            case FleetState.RETURN:
                reshowShips = ((fleetState != FleetState.BATTLE) && (fleetState != FleetState.GATHERING));
                set_line_render(false);
                fsManager.ChangeMainState(fsReturn);
                break;
            case FleetState.HOLDING_BUILD:
                reshowShips = false;

                followTarget.SetActive(false);
                shipsRoot.SetActive(false);
                aircraftsRoot.SetActive(false);
                CarrierRoot.SetActive(false);

                // While building, only an OCCUPY command with value[1] at 0 and a move type other
                // than REMOVE keeps its path line visible.
                if (ffBuild.value[1] == 0 && ffBuild.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.OCCUPY
                    && ffBuild.fieldMoveType != (int)DEFINE.GameDefine.eFIELD_MOVE_OCCUPATION.REMOVE) {
                    set_line_render(true);
                }
                else {
                    set_line_render(false);
                }

                fsManager.CleanUpCoState();
                fsManager.enable = false;
                break;
            default:
                followTarget.SetActive(false);
                shipsRoot.SetActive(false);
                aircraftsRoot.SetActive(false);
                CarrierRoot.SetActive(false);
                set_line_render(false);
                set_line_render_Carrier(false);
                fsManager.CleanUpCoState();
                fsManager.enable = false;
                break;
        }

        fleetState = fstate;
    }

    void set_monster_attack_anim(bool enable) {
    }

    /// <summary>
    /// Sets every ship with a controller back to AttackState.NONE; called when combat ends.
    /// </summary>
    void reset_battle_anim() {
        for (int i = 0; i < m_ciMaxShipCount; i++) {
            if (shipsTransform[i] == null || shipsAniController[i] == null)
                continue;

            ShipAniController sac = shipsAniController[i];
            if (sac == null) {
                continue;
            }
            sac.SetAttackEffect(ShipAniController.AttackState.NONE, null);
        }
    }

    /// <summary>
    /// Plays the named animation on every ship slot that has a controller.
    /// </summary>
    void set_ship_ani(string name) {
        for (int i = 0; i < m_ciMaxShipCount; i++) {
            if (shipsTransform[i] == null || shipsAniController[i] == null)
                continue;

            ShipAniController sac = shipsAniController[i];
            if (sac == null) {
                continue;
            }
            sac.RunAnimation(name);
        }
    }

    void set_aircraft_ani(string name) {
        if (aircraftGroupTranform != null && squadronAniController != null) {
            squadronAniController.RunAnimation(name);
        }
    }

    /// <summary>
    /// Looks up the field object at the target cell. The first active ship whose heading is off the
    /// target direction gets that object with its attack effect, and later ships get null; a ship
    /// aimed exactly at the target gets NONE. The squadron, if present, always attacks.
    /// </summary>
    void update_battle_attack() {
        // 유저/NPC 부대 공격 표시.
        FieldObject fob = FieldMapManager.Get(ffBuild.fieldType).fManager.GetFieldObject(ffBuild.xTarget, ffBuild.yTarget);

        for (int i = 0; i < m_ciMaxShipCount; i++) {
            if (shipsTransform[i] == null || shipsAniController[i] == null || !shipsTransform[i].gameObject.activeSelf)
                continue;

            ShipAniController sac = shipsAniController[i];
            if (sac == null) {
                continue;
            }

            float angle = UMath3d.SignedVectorAngle(shipsTransform[i].forward, vEndPos - shipsTransform[i].position, Vector3.up);
            if (angle > 0) {
                sac.SetAttackEffect(ShipAniController.AttackState.ATTACK, fob);
                fob = null;
            }
            else if (angle < 0) {
                sac.SetAttackEffect(ShipAniController.AttackState.ATTACK, fob);
                fob = null;
            }
            else {
                sac.SetAttackEffect(ShipAniController.AttackState.NONE, null);
            }
        }

        if (aircraftGroupTranform != null && squadronAniController != null) {
            squadronAniController.SetAttackEffect(FSquadronAniController.AttackState.ATTACK, this);
        }
    }
}
