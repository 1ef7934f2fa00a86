/*
 * Runs a queued manual battle from the player's stored battle data, then tears it down when the
 * battle's close callback fires. Teardown sends the result to the server, switches back from the
 * battle camera to the game camera, reloads an empty scene, re-enters the current game stage and
 * restores the dialogs hidden at start. The request is built lazily in a delegate handed to
 * NFlatBufferBuilder.SendBytes, using the shared builder NFlatBufferBuilder.FBB. The remaining
 * static helpers copy a received battle report, read through FlatBuffers accessors, into a
 * FlatBufferBuilder field by field. They build each nested vector and table before the table that
 * refers to it, because a FlatBuffers builder cannot start one table while another is still open.
 */
using System.Collections.Generic;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using FlatBuffers;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace EVENT
{
	/// <summary>
	/// Event direction held by EventDirectionQueueManager; it stays queued from Start until the
	/// battle's close callback removes it, and End has no work of its own.
	/// </summary>
	public class ManualBattleDirection : EventDirection
	{
		private GS_MANUAL_BATTLE_NFY report;

		public ManualBattleDirection(GS_MANUAL_BATTLE_NFY report)
		{
			this.report = report;
		}

		/// <summary>
		/// Order matters here: the field map is prepared for replay first, then the battle is
		/// started with CloseManualBattle as its close callback, and only then are the open dialogs
		/// hidden. CloseManualBattleProcess later brings them back with ShowHidingDlg. The battle
		/// reads its input from User.manualBattleData rather than from the constructor argument.
		/// </summary>
		public override void Start()
		{
			FieldMapManager.PrepareReplay();
			ManualBattleManager.StartManualBattle_New(NrTSingleton<User>.Instance.manualBattleData, CloseManualBattle, false, false);
			UIFormManager.Instance.HideShowingDlg(false);
		}

		/// <summary>
		/// Nothing to undo here, because all teardown happens in CloseManualBattle when the battle
		/// itself signals that it has closed.
		/// </summary>
		public override void End()
		{
		}

		/// <summary>
		/// Close callback handed to StartManualBattle_New in Start. The shared teardown runs first
		/// and the direction leaves the queue last, so the queue sees it finished only after the
		/// result has been sent and the scene reload has started.
		/// </summary>
		private void CloseManualBattle()
		{
			CloseManualBattleProcess();
			NrTSingleton<EventDirectionQueueManager>.Instance.Remove(this);
		}

		/// <summary>
		/// Static and free of instance state, so it can close a manual battle without a direction
		/// object. The steps run in a fixed order. First the result is reported, while
		/// ManualBattleManager still holds the battle data. Next the battle camera is swapped for
		/// the game camera. Then the scene reload and stage change start, the replay dialogs are
		/// closed and the hidden dialogs are shown again. Last, the replay close hook is cleared
		/// and a handler is attached to the load.
		/// </summary>
		public static void CloseManualBattleProcess()
		{
			// バトル結果のリポートを送信する
			ReportBattle();
			// The battle camera may already be gone, hence the null check; it is disabled rather
			// than destroyed.
			if (ManualBattleManager.Instance.camera != null)
			{
				ManualBattleManager.Instance.camera.gameObject.SetActive(false);
			}
			// ゲームカメラを再び有効にする
			if (GameCameraController.Instance)
			{
				GameCameraController.Instance.SetActiveCameraObject(true);
				// In NGUI, fallThrough receives input that hits no UI widget, so pointing it back
				// at the game camera object returns unhandled touches to the game view.
				UICamera.fallThrough = GameCameraController.Instance.gameObject;
			}
			// The load runs asynchronously; the operation is kept so a completion handler can be
			// attached once the synchronous cleanup below is done.
			AsyncOperation async = SceneManager.LoadSceneAsync("GameSceneEmpty");
			// Passing the type of the current state asks GameMain to change to a stage of that
			// same type, re-entering the stage the game was in.
			GameMain.Instance.ChangeStage((GameMain.Instance.GetCurCoState()).GetType());

			// Both replay dialogs are looked up by name; a missing dialog is skipped, and the
			// progress dialog is closed only if it is currently visible.
			BattleReplayDlg02 battleReplayDlg = UIFormManager.Instance.FindUIForm<BattleReplayDlg02>("BattleReplayDlg02");
			if (battleReplayDlg) battleReplayDlg.Close();

			BattleReplayProgressDlg progressDlg = UIFormManager.Instance.FindUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg");
			if (progressDlg != null && progressDlg.Visible)
				progressDlg.Close();

			// Counterpart of HideShowingDlg in Start; dialogs hidden for the battle become visible
			// again.
			UIFormManager.Instance.ShowHidingDlg(false);

			// Clears the static replay close hook so a later replay does not call a handler left
			// over from this battle.
			ManualBattleManager.CloseReplay = null;

			// Runs only after the empty scene has finished loading.
			async.completed += (AsyncOperation arg) =>
			{
				// マニュアルバトルのTipがGameシーン画面に表示されないように、非表示にする
				// シーン読み込み完了後に行わないと表示されてしまうので、非同期処理の完了時に実行する
				BattleReplayGameTip.SetActive(false);
				return;
			};
		}

		/// <summary>
		/// Skipped entirely once ManualBattleManager.IsServerComplete is true, so no result is sent
		/// a second time. Each value is read into a local before the delegate is created. The bools
		/// and IDs are therefore fixed at this moment, while the two lists are still shared
		/// references whose contents are read when the delegate runs.
		/// </summary>
		private static void ReportBattle()
		{
			if (ManualBattleManager.IsServerComplete == true)
				return;
			bool isPlayerWin = ManualBattleManager.Instance.manualBattle.IsPlayerWin;
			long lBattleID = ManualBattleManager.Instance.replayBattle.BattleID;
			long shipGroupId = ManualBattleManager.Instance.replayBattle.Ally.m_shipGroupID;
			List<CombatShip> allyShips = ManualBattleManager.Instance.replayBattle.Ally.m_ReportShips;
			List<ManualBattleTurnData> manualBattleTurnDatas = ManualBattleManager.Instance.manualBattle.m_ManualBattleTurnDatas;
			bool isZeroTurnWin = ManualBattleManager.Instance.manualBattle.IsZeroTurnWin;
			bool isUserRetreat = ManualBattleManager.Instance.manualBattle.IsUserRetreat;

			// Every offset in the delegate is created in this one shared builder; mixing in
			// offsets from another builder would produce an invalid buffer.
			FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;

			// The message is built inside a delegate that SendBytes receives together with the
			// request and acknowledgement packet IDs, rather than directly here.
			System.Func<object> objFunc = () =>
			{
				VectorOffset manualBattleTurnDataVectorOffset = new VectorOffset();
				// Turn data is written only for a player win. Otherwise the default VectorOffset
				// of zero stays in place, and the generated table code leaves that vector field
				// out of the request.
				if (isPlayerWin)
				{
					// For each turn, the user-attack and enemy-attack vectors are argument
					// expressions, so C# evaluates them before CreateMANUAL_BATTLE_TURN_DATA opens
					// the turn table. Each attack entry holds only the attacker ID and the target
					// ID.
					manualBattleTurnDataVectorOffset = GS_MANUAL_BATTLE_COMPLETE_REQ.CreateManualBattleTurnDataVector(
							fbb,
							manualBattleTurnDatas.ToArray((ManualBattleTurnData manualBattleTurnData) =>
							MANUAL_BATTLE_TURN_DATA.CreateMANUAL_BATTLE_TURN_DATA(
									fbb,
									(byte)manualBattleTurnData.m_TurnType,
									(sbyte)manualBattleTurnData.m_SelectedSkillIndex,
									MANUAL_BATTLE_TURN_DATA.CreateUserAttackDataVector(
											fbb,
											manualBattleTurnData.m_UserAttackData.ToArray((ManualBattleAttackData attackerData) =>
											MANUAL_BATTLE_ATTACK_DATA.CreateMANUAL_BATTLE_ATTACK_DATA(
													fbb,
													attackerData.m_lAttackerID,
													attackerData.m_lTargetID))),
									MANUAL_BATTLE_TURN_DATA.CreateEnemyAttackDataVector(
											fbb,
											manualBattleTurnData.m_EnemyAttackData.ToArray((ManualBattleAttackData enemyData) =>
											MANUAL_BATTLE_ATTACK_DATA.CreateMANUAL_BATTLE_ATTACK_DATA(
													fbb,
													enemyData.m_lAttackerID,
													enemyData.m_lTargetID))))));
				}

				// Each ally ship is reported with its UID and its durability lost in the battle,
				// computed as original minus current; for example, 1000 original and 640 current
				// gives 360.
				return GS_MANUAL_BATTLE_COMPLETE_REQ.CreateGS_MANUAL_BATTLE_COMPLETE_REQ(
						fbb,
						isPlayerWin,
						lBattleID,
						shipGroupId,
						manualBattleTurnDataVectorOffset,
						GS_MANUAL_BATTLE_COMPLETE_REQ.CreateResultShipInfoVector(
								fbb,
								allyShips.ToArray((CombatShip p) => SHIP_DURABILITY.CreateSHIP_DURABILITY(fbb, p.GetUID(), p.m_oriDurability - p.m_curDurability))),
						isZeroTurnWin,
						isUserRetreat);
			};

			NFlatBufferBuilder.SendBytes<GS_MANUAL_BATTLE_COMPLETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MANUAL_BATTLE_COMPLETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MANUAL_BATTLE_COMPLETE_ACK, objFunc, false);
		}

		/// <summary>
		/// MAIL_USERを作成する
		/// </summary>
		private static Offset<MAIL_USER> BuildUserData(FlatBufferBuilder fbb,MAIL_USER userData)
		{
			// Strings are read out as bytes, turned into C# strings and later turned back into
			// bytes, so each value is written into the new builder rather than pointing into the
			// source buffer.
			var gName = userData.GetGuildNameBytes().BytesString();
			var lName = userData.GetLordNameBytes().BytesString();
			var path = userData.GetProfilePathBytes().BytesString();

			#region USER 生成用のデータ
			// The accessor exposes each vector only as a length plus an indexed getter, so every
			// vector is first copied into a list before being rebuilt; an absent vector has length
			// zero and yields an empty list.
			List<long> removeShipIDListList = new List<long>();//removeShipID
			for (int i = 0; i < userData.RemoveShipIDLength; i++)
			{
				removeShipIDListList.Add(userData.GetRemoveShipID(i));
			}
			List<MAIL_SHIP> shipList = new List<MAIL_SHIP>();//ship
			for (int i = 0; i < userData.ShipLength; i++)
			{
				shipList.Add(userData.GetShip(i));
			}
			List<MAIL_SQUADRON> squadronList = new List<MAIL_SQUADRON>();//squadron
			for (int i = 0; i < userData.SquadronLength; i++)
			{
				squadronList.Add(userData.GetSquadron(i));
			}
			List<MAIL_UNIT> unitsList = new List<MAIL_UNIT>();//units
			for (int i = 0; i < userData.UnitsLength; i++)
			{
				unitsList.Add(userData.GetUnits(i));
			}
			List<MAIL_MISSILE> misiileList = new List<MAIL_MISSILE>();//missile
			for (int i = 0; i < userData.MissileLength; i++)
			{
				misiileList.Add(userData.GetMissile(i));
			}
			List<MAIL_BUILDING> bilddingList = new List<MAIL_BUILDING>();//buildings
			for (int i = 0; i < userData.BuildingsLength; i++)
			{
				bilddingList.Add(userData.GetBuildings(i));
			}
			List<MAIL_BUFF> buffList = new List<MAIL_BUFF>();//buffs
			for (int i = 0; i < userData.BuffsLength; i++)
			{
				buffList.Add(userData.GetBuffs(i));
			}
			#endregion

			// All argument expressions run before CreateMAIL_USER begins its table. That includes
			// the asset table and every Write helper, so every nested vector and table is finished
			// first. The helpers return a default offset for an empty list, which leaves that
			// field out of the new user.
			Offset<MAIL_USER> userObject = MAIL_USER.CreateMAIL_USER(fbb,
				userData.UID,
				userData.CarrierId,
				MAIL_USER.CreateGuildNameVector(fbb, gName.StringBytes()),
				MAIL_USER.CreateGuildNameVector(fbb, lName.StringBytes()),
			   	userData.LordLevel,
			   	userData.LordImage,
				MAIL_USER.CreateGuildNameVector(fbb, path.StringBytes()),
				userData.CellX,
				userData.CellY,
			   	userData.BeforeBattlePower,
			   	userData.AfterBattlePower,
				MAIL_USER.CreateRemoveShipIDVector(fbb, removeShipIDListList.ToArray()),
			   	userData.GuildFlagID,
				MAIL_ASSET.CreateMAIL_ASSET(fbb, userData.Asset.Food, userData.Asset.Iron, userData.Asset.Oil, userData.Asset.Silver),
				WriteShips(fbb, shipList),
				WriteSquadrons(fbb, squadronList),
				WriteUnits(fbb, unitsList),
				WriteMissiles(fbb, misiileList),
				WriteBuildings(fbb, bilddingList),
				WriteCarrier(fbb, userData.Carrier),
				WriteBuffs(fbb, buffList),
				userData.CastleLevel,
			   	userData.ShipGroupID,
			   	userData.RewardExp,
			   	userData.MissileLaunchCountPerTurnBuff);
			return userObject;
		}

		/// <summary>
		/// Delegate types for the local lambdas in WriteShips and WriteSquadrons. Each maps one
		/// source accessor to an array of offsets, or of plain ints, ready for the matching
		/// Create...Vector call.
		/// </summary>
		private delegate Offset<MAIL_SHIP_SKILL_MISSILE_DATA>[] CreateShipSkillMissileDataOffsets(MAIL_COMBAT_SKILL mailCombatSkill);
		private delegate Offset<MAIL_CROWD_CONTROL>[] CreateShipSkillCrowdControlOffsets(MAIL_COMBAT_SKILL mailCombatSkill);
		private delegate int[] CreateShipSkillAttackTargetTypeOffsets(MAIL_COMBAT_SKILL mailCombatSkill);
		private delegate Offset<MAIL_SHIP_SKILL_PASSIVE_BUFF>[] CreateShipSkillPassiveBuffOffsets(MAIL_COMBAT_SKILL mailCombatSkill);
		private delegate int[] CreateShipSkillSpecialAbilityOptionOffsets(MAIL_SHIP_SKILL_SPECIAL_ABILITY shipSkillSpecialAbility);
		private delegate Offset<MAIL_SHIP_SKILL_SPECIAL_ABILITY>[] CreateShipSkillSpecialAbilityOffsets(MAIL_COMBAT_SKILL mailCombatSkill);
		private delegate Offset<MAIL_SHIP_UPGRADE>[] CreateShipUpgradeOffsets(MAIL_SHIP mailShip);
		private delegate Offset<MAIL_COMBAT_SKILL>[] CreateCombatSkillOffsets(MAIL_SHIP_BASE mailShipBase);
		private delegate Offset<MAIL_AIRCRAFT>[] CreateMailSquadron(MAIL_SQUADRON mailSquadron);
		private delegate Offset<MAIL_CROWD_CONTROL>[] CreateSquadronCrowdControlOffsets(MAIL_SQUADRON mailSquadron);

		/// <summary>
		/// Null or empty input gives a default VectorOffset, so the caller's ship field is omitted.
		/// The lambdas below copy one nested list each. They are reused for both the combat skill
		/// vector and the single critical attack skill of every ship base.
		/// </summary>
		private static VectorOffset WriteShips(FlatBufferBuilder builder, List<MAIL_SHIP> ships)
		{
			if (ships == null || ships.Count == 0)
				return new VectorOffset();

			// Copies each missile data entry of a skill; a skill with no missile data gives an
			// empty array and so an empty vector.
			CreateShipSkillMissileDataOffsets createShipSkillMissiledataOffsets = (MAIL_COMBAT_SKILL mailCombatSkill) =>
			{
				List<Offset<MAIL_SHIP_SKILL_MISSILE_DATA>> missiledataOffsets = new List<Offset<MAIL_SHIP_SKILL_MISSILE_DATA>>();
				for (int i = 0; i < mailCombatSkill.MissileDataLength; i++)
				{
					MAIL_SHIP_SKILL_MISSILE_DATA missileData = mailCombatSkill.GetMissileData(i);
					missiledataOffsets.Add(MAIL_SHIP_SKILL_MISSILE_DATA.CreateMAIL_SHIP_SKILL_MISSILE_DATA(
							builder,
							missileData.AccuracyRateBonus,
							missileData.PowerRate,
							missileData.CriticalRate,
							missileData.CriticalPowerRate));
				}

				return missiledataOffsets.ToArray();
			};

			// Copies the crowd control entries of a ship skill with all eight fields in the same
			// order; WriteSquadrons has a separate copy of this for squadrons.
			CreateShipSkillCrowdControlOffsets createShipSkillCrowdControlOffsets = (MAIL_COMBAT_SKILL mailCombatSkill) =>
			{
				List<Offset<MAIL_CROWD_CONTROL>> crowdControlOffsets = new List<Offset<MAIL_CROWD_CONTROL>>();
				for (int i = 0; i < mailCombatSkill.CrowdControlLength; i++)
				{
					MAIL_CROWD_CONTROL crowdControl = mailCombatSkill.GetCrowdControl(i);
					crowdControlOffsets.Add(MAIL_CROWD_CONTROL.CreateMAIL_CROWD_CONTROL(
							builder,
							crowdControl.Index,
							crowdControl.Kind,
							crowdControl.Rate,
							crowdControl.Power,
							crowdControl.ValueType,
							crowdControl.MaintainTurn,
							crowdControl.RecoveryIgnoreTurn,
							crowdControl.CastingType));
				}
				return crowdControlOffsets.ToArray();
			};

			// Attack target types are plain ints, so they are returned as values with no table
			// building needed.
			CreateShipSkillAttackTargetTypeOffsets createShipSkillAttackTargetTypeOffsets = (MAIL_COMBAT_SKILL mailCombatSkill) =>
			{
				List<int> attackTargetTypeList = new List<int>();
				for (int i = 0; i < mailCombatSkill.AttackTargetTypeLength; i++)
				{
					int attackTargetType = mailCombatSkill.GetAttackTargetType(i);
					attackTargetTypeList.Add(attackTargetType);
				}
				return attackTargetTypeList.ToArray();
			};

			// Reuses the attack-target delegate type for active buff target types, since both map
			// a skill to an int array.
			CreateShipSkillAttackTargetTypeOffsets createShipSkillActiveBuffTargetTypeOffsets = (MAIL_COMBAT_SKILL mailCombatSkill) =>
			{
				List<int> attackTargetTypeList = new List<int>();
				for (int i = 0; i < mailCombatSkill.ActiveBuffTargetTypeLength; i++)
				{
					int attackTargetType = mailCombatSkill.GetActiveBuffTargetType(i);
					attackTargetTypeList.Add(attackTargetType);
				}

				return attackTargetTypeList.ToArray();
			};

			// Copies each passive buff as its kind and value pair.
			CreateShipSkillPassiveBuffOffsets createShipSkillPassiveBuffOffsets = (MAIL_COMBAT_SKILL mailCombatSkill) =>
			{
				List<Offset<MAIL_SHIP_SKILL_PASSIVE_BUFF>> passiveBuffOffsets = new List<Offset<MAIL_SHIP_SKILL_PASSIVE_BUFF>>();
				for (int i = 0; i < mailCombatSkill.PassiveBuffLength; i++)
				{
					MAIL_SHIP_SKILL_PASSIVE_BUFF passiveBuff = mailCombatSkill.GetPassiveBuff(i);
					passiveBuffOffsets.Add(MAIL_SHIP_SKILL_PASSIVE_BUFF.CreateMAIL_SHIP_SKILL_PASSIVE_BUFF(
							builder,
							passiveBuff.Kind,
							passiveBuff.Value));
				}
				return passiveBuffOffsets.ToArray();
			};

			// Options are plain ints; this runs once per special ability from the lambda below.
			CreateShipSkillSpecialAbilityOptionOffsets createShipSkillSpecialAbilityOptionOffsets = (MAIL_SHIP_SKILL_SPECIAL_ABILITY specialAbility) =>
			{
				List<int> optionList = new List<int>();
				for (int i = 0; i < specialAbility.OptionLength; i++)
				{
					int option = specialAbility.GetOption(i);
					optionList.Add(option);
				}

				return optionList.ToArray();
			};

			// The option vector is built as an argument, so it is complete before
			// CreateMAIL_SHIP_SKILL_SPECIAL_ABILITY opens the ability table.
			CreateShipSkillSpecialAbilityOffsets createShipSkillSpecialAbilityOffsets = (MAIL_COMBAT_SKILL mailCombatSkill) =>
			{
				List<Offset<MAIL_SHIP_SKILL_SPECIAL_ABILITY>> specialAbilityOffsets = new List<Offset<MAIL_SHIP_SKILL_SPECIAL_ABILITY>>();
				for (int i = 0; i < mailCombatSkill.SpecialAbilityLength; i++)
				{
					MAIL_SHIP_SKILL_SPECIAL_ABILITY specialAbility = mailCombatSkill.GetSpecialAbility(i);
					specialAbilityOffsets.Add(MAIL_SHIP_SKILL_SPECIAL_ABILITY.CreateMAIL_SHIP_SKILL_SPECIAL_ABILITY(
							builder,
							specialAbility.Kind,
							MAIL_SHIP_SKILL_SPECIAL_ABILITY.CreateOptionVector(
									builder,
									createShipSkillSpecialAbilityOptionOffsets(specialAbility)),
							specialAbility.BuffPowerRate));
				}

				return specialAbilityOffsets.ToArray();
			};

			// Copies each ship upgrade as its kind and level pair.
			CreateShipUpgradeOffsets createShipUpgradeOffsets = (MAIL_SHIP mailShip) =>
			{
				List<Offset<MAIL_SHIP_UPGRADE>> upgradeOffsets = new List<Offset<MAIL_SHIP_UPGRADE>>();
				for (int i = 0; i < mailShip.UpgradesLength; i++)
				{
					MAIL_SHIP_UPGRADE shipUpgrade = mailShip.GetUpgrades(i);
					upgradeOffsets.Add(MAIL_SHIP_UPGRADE.CreateMAIL_SHIP_UPGRADE(
							builder,
							shipUpgrade.Kind,
							shipUpgrade.Level));
				}
				return upgradeOffsets.ToArray();
			};

			// For each combat skill, six child vectors are built as arguments before the skill
			// table opens: missile data, crowd control, attack target types, active buff target
			// types, passive buffs and special abilities.
			CreateCombatSkillOffsets createCombatSkillOffsets = (MAIL_SHIP_BASE shipBase) =>
			{
				List<Offset<MAIL_COMBAT_SKILL>> combatSkillOffsets = new List<Offset<MAIL_COMBAT_SKILL>>();
				for (int i = 0; i < shipBase.CombatSkillLength; i++)
				{
					MAIL_COMBAT_SKILL combatSkill = shipBase.GetCombatSkill(i);
					combatSkillOffsets.Add(MAIL_COMBAT_SKILL.CreateMAIL_COMBAT_SKILL(
							builder,
							combatSkill.Kind,
							combatSkill.Type,
							MAIL_COMBAT_SKILL.CreateMissileDataVector(
									builder,
									createShipSkillMissiledataOffsets(combatSkill)),
							combatSkill.Cost,
							combatSkill.TargetCount,
							MAIL_COMBAT_SKILL.CreateCrowdControlVector(
									builder,
									createShipSkillCrowdControlOffsets(combatSkill)),
							MAIL_COMBAT_SKILL.CreateAttackTargetTypeVector(
									builder,
									createShipSkillAttackTargetTypeOffsets(combatSkill)),
							MAIL_COMBAT_SKILL.CreateActiveBuffTargetTypeVector(
									builder,
									createShipSkillActiveBuffTargetTypeOffsets(combatSkill)),
							MAIL_COMBAT_SKILL.CreatePassiveBuffVector(
									builder,
									createShipSkillPassiveBuffOffsets(combatSkill)),
							MAIL_COMBAT_SKILL.CreateSpecialAbilityVector(
									builder,
									createShipSkillSpecialAbilityOffsets(combatSkill))));
				}
				return combatSkillOffsets.ToArray();
			};

			// Per ship, the base table is built first. Its arguments already include the combat
			// skill vector and the critical attack skill table. The upgrades vector is built next,
			// and only then the ship table. The base Kind is narrowed to a byte for the table
			// field.
			return MAIL_USER.CreateShipVector(
					builder,
					ships.ToArray((MAIL_SHIP ship) => MAIL_SHIP.CreateMAIL_SHIP(
							builder,
							MAIL_SHIP_BASE.CreateMAIL_SHIP_BASE(
									builder,
									ship.Base.UID,
									(byte)ship.Base.Kind,
									ship.Base.OriginDurability,
									ship.Base.LeftDurability,
									ship.Base.MaxDurability,
									ship.Base.CurGunPowerToAircraft,
									ship.Base.CurGunPowerToShip,
									ship.Base.CurGunPowerToTroop,
									ship.Base.CurFireSpeed,
									ship.Base.CurArmor,
									ship.Base.BaseTurn,
									ship.Base.CurTurnRate,
									ship.Base.CurCapGunpowder,
									ship.Base.ShipType,
									ship.Base.ShipPattern,
									ship.Base.ShipColor,
									ship.Base.ShipScale,
									ship.Base.CurGunPowerToCarrier,
									ship.Base.CurAttackSkillGaugeRatio,
									ship.Base.BaseAccuracy,
									ship.Base.CurAccuracyRate,
									ship.Base.CurAutoRecoveryRate,
									MAIL_SHIP_BASE.CreateCombatSkillVector(
											builder,
											createCombatSkillOffsets(ship.Base)),
									MAIL_COMBAT_SKILL.CreateMAIL_COMBAT_SKILL(
											builder,
											ship.Base.CriticalAttack.Kind,
											ship.Base.CriticalAttack.Type,
											MAIL_COMBAT_SKILL.CreateMissileDataVector(
													builder,
													createShipSkillMissiledataOffsets(ship.Base.CriticalAttack)),
											ship.Base.CriticalAttack.Cost,
											ship.Base.CriticalAttack.TargetCount,
											MAIL_COMBAT_SKILL.CreateCrowdControlVector(
													builder,
													createShipSkillCrowdControlOffsets(ship.Base.CriticalAttack)),
											MAIL_COMBAT_SKILL.CreateAttackTargetTypeVector(
													builder,
													createShipSkillAttackTargetTypeOffsets(ship.Base.CriticalAttack)),
											MAIL_COMBAT_SKILL.CreateActiveBuffTargetTypeVector(
													builder,
													createShipSkillActiveBuffTargetTypeOffsets(ship.Base.CriticalAttack)),
											MAIL_COMBAT_SKILL.CreatePassiveBuffVector(
													builder,
													createShipSkillPassiveBuffOffsets(ship.Base.CriticalAttack)),
											MAIL_COMBAT_SKILL.CreateSpecialAbilityVector(
													builder,
													createShipSkillSpecialAbilityOffsets(ship.Base.CriticalAttack))),
									ship.Base.CriticalAttackRate,
									ship.Base.CurTurnToDestroyer,
									ship.Base.CurTurnToFrigate,
									ship.Base.CurTurnToSubmarine,
									ship.Base.CurAccuracyRateToDestroyer,
									ship.Base.CurAccuracyRateToFrigate,
									ship.Base.CurAccuracyRateToSubmarine,
									ship.Base.CurArmorPenetrationRate,
									ship.Base.CurArmorPenetrationRateToDestroyer,
									ship.Base.CurArmorPenetrationRateToFrigate,
									ship.Base.CurArmorPenetrationRateToSubmarine,
									ship.Base.CurBattleStartChargeSkillGaugeRatio,
									ship.Base.CurDamegeDecreaseRate,
									ship.Base.CurTurnChargePreemptiveGauge,
									ship.Base.CurBattleStartChargePreemptiveGauge,
									ship.Base.OriBattlePower),
							MAIL_SHIP.CreateUpgradesVector(
									builder,
									createShipUpgradeOffsets(ship)))));
		}

		/// <summary>
		/// Null or empty input gives a default VectorOffset. Otherwise each squadron's aircraft
		/// vector and crowd control vector are built before its squadron table.
		/// </summary>
		private static VectorOffset WriteSquadrons(FlatBufferBuilder builder, List<MAIL_SQUADRON> squadrons)
		{
			if (squadrons == null || squadrons.Count == 0)
				return new VectorOffset();
			// Copies each aircraft of a squadron, narrowing Kind to a byte.
			CreateMailSquadron createMailSquadron = (MAIL_SQUADRON mailSquadron) =>
			{
				List<Offset<MAIL_AIRCRAFT>> aircraftOffsets = new List<Offset<MAIL_AIRCRAFT>>();
				for (int i = 0; i < mailSquadron.AircraftLength; i++)
				{
					MAIL_AIRCRAFT aircraft = mailSquadron.GetAircraft(i);
					aircraftOffsets.Add(MAIL_AIRCRAFT.CreateMAIL_AIRCRAFT(
							builder,
							aircraft.UID,
							(byte)aircraft.Kind,
							aircraft.Level,
							aircraft.OriginDurability,
							aircraft.LeftDurability,
							aircraft.MaxDurability,
							aircraft.CurGunPowerToAircraft,
							aircraft.CurGunPowerToShip,
							aircraft.CurGunPowerToTroop,
							aircraft.CurFireSpeed,
							aircraft.CurArmor,
							aircraft.BaseTurn,
							aircraft.CurTurnRate,
							aircraft.CurCriticalRate));
				}
				return aircraftOffsets.ToArray();
			};

			// Same eight-field crowd control copy as the ship skill version, but read from the
			// squadron itself.
			CreateSquadronCrowdControlOffsets createSquadronSkillCrowdControlOffsets = (MAIL_SQUADRON mailSquadron) =>
			{
				List<Offset<MAIL_CROWD_CONTROL>> crowdControlOffsets = new List<Offset<MAIL_CROWD_CONTROL>>();
				for (int i = 0; i < mailSquadron.CrowdControlLength; i++)
				{
					MAIL_CROWD_CONTROL crowdControl = mailSquadron.GetCrowdControl(i);
					crowdControlOffsets.Add(MAIL_CROWD_CONTROL.CreateMAIL_CROWD_CONTROL(
							builder,
							crowdControl.Index,
							crowdControl.Kind,
							crowdControl.Rate,
							crowdControl.Power,
							crowdControl.ValueType,
							crowdControl.MaintainTurn,
							crowdControl.RecoveryIgnoreTurn,
							crowdControl.CastingType));
				}
				return crowdControlOffsets.ToArray();
			};

			return MAIL_USER.CreateSquadronVector(
					builder,
					squadrons.ToArray((MAIL_SQUADRON squadron) => MAIL_SQUADRON.CreateMAIL_SQUADRON(
							builder,
							squadron.UID,
							squadron.Priority,
							MAIL_SQUADRON.CreateAircraftVector(
									builder,
									createMailSquadron(squadron)),
							MAIL_SQUADRON.CreateCrowdControlVector(
									builder,
									createSquadronSkillCrowdControlOffsets(squadron)))));
		}

		/// <summary>
		/// Null or empty input leaves the units field out. Each unit is a flat table with Kind
		/// narrowed to a byte, so no child offsets are needed. WriteCarrier also uses this helper
		/// for carrier units.
		/// </summary>
		private static VectorOffset WriteUnits(FlatBufferBuilder builder, List<MAIL_UNIT> units)
		{
			if (units == null || units.Count == 0)
				return new VectorOffset();

			return MAIL_USER.CreateUnitsVector(
					builder,
					units.ToArray((MAIL_UNIT unit) => MAIL_UNIT.CreateMAIL_UNIT(
							builder,
							(byte)unit.Kind,
							unit.OriginCount,
							unit.SurvivedCount,
							unit.InjuredCount,
							unit.DeadCount,
							unit.CaveCount,
							unit.CurAttack,
							unit.CurDefense,
							unit.CurHealth,
							unit.CurAttackSpeed)));
		}

		/// <summary>
		/// Flat copy of each missile with Kind narrowed to a byte; null or empty input gives a
		/// default offset.
		/// </summary>
		private static VectorOffset WriteMissiles(FlatBufferBuilder builder, List<MAIL_MISSILE> missiles)
		{
			if (missiles == null || missiles.Count == 0)
				return new VectorOffset();

			return MAIL_USER.CreateMissileVector(
					builder,
					missiles.ToArray((MAIL_MISSILE missile) => MAIL_MISSILE.CreateMAIL_MISSILE(
							builder,
							(byte)missile.Kind,
							missile.OriginCount,
							missile.SurvivedCount,
							missile.AttackedCount,
							missile.DeadCount,
							missile.CurAttack,
							missile.CurAttackSpeed,
							missile.TargetType)));
		}

		/// <summary>
		/// Flat copy of each building's kind, level and durability values; null or empty input
		/// gives a default offset.
		/// </summary>
		private static VectorOffset WriteBuildings(FlatBufferBuilder builder, List<MAIL_BUILDING> buildings)
		{
			if (buildings == null || buildings.Count == 0)
				return new VectorOffset();

			return MAIL_USER.CreateBuildingsVector(
					builder,
					buildings.ToArray((MAIL_BUILDING building) => MAIL_BUILDING.CreateMAIL_BUILDING(
							builder,
							(byte)building.Kind,
							building.Level,
							building.OriginDurability,
							building.LeftDurability)));
		}

		/// <summary>
		/// A null carrier gives a default offset, so the user's carrier field is omitted. The
		/// carrier's units are copied into a list and written through WriteUnits, and a carrier
		/// with no units gets no units vector.
		/// </summary>
		private static Offset<MAIL_CARRIER> WriteCarrier(FlatBufferBuilder builder, MAIL_CARRIER carrier)
		{
			if (carrier == null)
				return new Offset<MAIL_CARRIER>();

			List<MAIL_UNIT> unitList = new List<MAIL_UNIT>();
			for (int i = 0; i < carrier.UnitsLength; i++)
			{
				unitList.Add(carrier.GetUnits(i));
			}

			return MAIL_CARRIER.CreateMAIL_CARRIER(
					builder,
					carrier.UID,
					(byte)carrier.Kind,
					carrier.MaxDurability,
					carrier.OriginDurability,
					WriteUnits(builder, unitList),
					carrier.DamageReductionRatio,
					0,
					0);
		}

		/// <summary>
		/// Flat copy of each buff, narrowing both Kind and Situation to bytes; null or empty input
		/// gives a default offset.
		/// </summary>
		private static VectorOffset WriteBuffs(FlatBufferBuilder builder, List<MAIL_BUFF> buffs)
		{
			if (buffs == null || buffs.Count == 0)
				return new VectorOffset();

			return MAIL_USER.CreateBuffsVector(
					builder,
					buffs.ToArray((MAIL_BUFF buff) => MAIL_BUFF.CreateMAIL_BUFF(
							builder,
							(byte)buff.Kind,
							buff.Value,
							buff.Percentage,
							buff.Target,
							(byte)buff.Situation,
							buff.Gather)));
		}

		/// <summary>
		/// Rebuilds the notification's battle report into fbb. The parts are built in this order:
		/// the base table, every attacker and defender user, the checksum values, the constants
		/// table and finally the report table. The battle ID for the base comes from the
		/// notification, not from the report's own base.
		/// </summary>
		private static Offset<GS_MAIL_BATTLE_REPORT> BuildBattleData(FlatBufferBuilder fbb, GS_MANUAL_BATTLE_NFY nfy)
		{
			GS_MAIL_BATTLE_REPORT report = nfy.Data;

			#region Battle_base生成用のデータ

			// Either kill count may be null; the null case becomes a default offset below, so that
			// count is left out of the base.
			var battlebaseAttackerKillCount = report.Base.KillCountAtt;
			var battlebaseDefenderKillCount = report.Base.KillCountDef;
			List<int> optKindList = new List<int>();//optKind
			List<float> optValueList = new List<float>();//optValue
			List<float> optPercentageList = new List<float>();//PercentageList
			// With no plundered equipment the three option lists stay empty, and the equipment
			// table is replaced by a default offset.
			if (report.Base.PlunderEquip != null)
			{
				for (int i = 0; i < report.Base.PlunderEquip.OptKindLength; i++)
				{
					optKindList.Add(report.Base.PlunderEquip.GetOptKind(i));
				}
				for (int i = 0; i < report.Base.PlunderEquip.OptValueLength; i++)
				{
					optValueList.Add(report.Base.PlunderEquip.GetOptValue(i));
				}
				for (int i = 0; i < report.Base.PlunderEquip.OptPercentageLength; i++)
				{
					optPercentageList.Add(report.Base.PlunderEquip.GetOptPercentage(i));
				}
			}
			#endregion


			// The kill count tables and the equipment table, with its three option vectors, are
			// argument expressions. They are finished before the base table opens.
			Offset<MAIL_BATTLE_BASE> battlebaseObject = MAIL_BATTLE_BASE.CreateMAIL_BATTLE_BASE(fbb,
				nfy.BattleID,
				report.Base.AttackerLeaderID,
				report.Base.DefenderLeaderID,
				report.Base.IsAttackerWin,
				report.Base.Phase1Win,
				report.Base.Phase2Win,
				report.Base.Phase3Win,
						   	(battlebaseAttackerKillCount == null) ? new Offset<MAIL_KILLCOUNT>() : MAIL_KILLCOUNT.CreateMAIL_KILLCOUNT(fbb,
								report.Base.KillCountAtt.KillAircraftCount,
								report.Base.KillCountAtt.KillShipCount,
								report.Base.KillCountAtt.KillSoldierCount,
								report.Base.KillCountAtt.KillMissileCount,
								report.Base.KillCountAtt.DeadAircraftCount,
								report.Base.KillCountAtt.DeadShipCount,
								report.Base.KillCountAtt.DeadSoldierCount,
								report.Base.KillCountAtt.DeadMissileCount,
								report.Base.KillCountAtt.InjuriedCount,
								report.Base.KillCountAtt.SurvivedCount,
								report.Base.KillCountAtt.PowCount,
								report.Base.KillCountAtt.CaveCount,
								report.Base.KillCountAtt.SurvivedMissileCount),
							(battlebaseDefenderKillCount == null) ? new Offset<MAIL_KILLCOUNT>() : MAIL_KILLCOUNT.CreateMAIL_KILLCOUNT(fbb,
								report.Base.KillCountDef.KillAircraftCount,
								report.Base.KillCountDef.KillShipCount,
								report.Base.KillCountDef.KillSoldierCount,
								report.Base.KillCountDef.KillMissileCount,
								report.Base.KillCountDef.DeadAircraftCount,
								report.Base.KillCountDef.DeadShipCount,
								report.Base.KillCountDef.DeadSoldierCount,
								report.Base.KillCountDef.DeadMissileCount,
								report.Base.KillCountDef.InjuriedCount,
								report.Base.KillCountDef.SurvivedCount,
								report.Base.KillCountDef.PowCount,
								report.Base.KillCountDef.CaveCount,
								report.Base.KillCountDef.SurvivedMissileCount),
							report.Base.Version,
						   	(report.Base.PlunderEquip == null) ? new Offset<EQUIPMENT>() : EQUIPMENT.CreateEQUIPMENT(fbb,
								report.Base.PlunderEquip.Id,
								report.Base.PlunderEquip.State,
								report.Base.PlunderEquip.Type,
								report.Base.PlunderEquip.Grade,
								report.Base.PlunderEquip.Image,
								EQUIPMENT.CreateOptKindVector(fbb,optKindList.ToArray()),
								EQUIPMENT.CreateOptValueVector(fbb,optValueList.ToArray()),
								EQUIPMENT.CreateOptPercentageVector(fbb,optPercentageList.ToArray()),
								report.Base.PlunderEquip.DisassembleItemKind,
								report.Base.PlunderEquip.DisassembleItemCount,
							0),
							report.Base.TrophyPoint
				);

			#region Battle_attackers 生成用のデータ
			// Attackers and defenders are rebuilt in their original order through BuildUserData,
			// which writes each user's whole nested tree into fbb.
			List<Offset<MAIL_USER>> atackersUserList = new List<Offset<MAIL_USER>>();//atackersUserList

			List<Offset<MAIL_USER>> defenderUserList = new List<Offset<MAIL_USER>>();//defenderUserList
			for (int i = 0; i < report.AttackersLength; i++)
			{
				var mailUserData = report.GetAttackers(i);
				atackersUserList.Add(BuildUserData(fbb,mailUserData));
			}
			for (int i = 0; i < report.DefendersLength; i++)
			{
				var mailUserData = report.GetDefenders(i);
				defenderUserList.Add(BuildUserData(fbb,mailUserData));
			}
			#endregion

			#region BAttle_checkSum 生成用のデータ
			// With no checksum the list stays empty, and the report's checksum field is later
			// replaced by a default offset.
			List<long> checkSumList = new List<long>();
			if (report.CheckSum != null)
			{
				for (int i = 0; i < report.CheckSum.CheckValueLength; i++)
				{
					checkSumList.Add(report.CheckSum.GetCheckValue(i));
				}
			}
			#endregion

			#region BAttle_const 生成用のデータ
			// Six ratio vectors are copied into lists before the constants table, since their
			// vector offsets must exist before CreateMAIL_BATTLE_CONST opens it.
			MAIL_BATTLE_CONST reportconstValue = report.ConstValue;

			List<int> cONSTFOCUSDESTROYERTOSHIPRATIO = new List<int>();
			List<int> cONSTFOCUSFRIGATETOSHIPRATIO = new List<int>();
			List<int> cONSTFOCUSSUBMARINETOSHIPRATIO = new List<int>();
			List<int> cONSTDAMAGEDESTROYERTOSHIPRATIO = new List<int>();
			List<int> cONSTDAMAGEFRIGATETOSHIPRATIO = new List<int>();
			List<int> cONSTDAMAGESUBMARINETOSHIPRATIO = new List<int>();

			for (int i = 0; i < reportconstValue.CONSTFOCUSDESTROYERTOSHIPRATIOLength; i++)
			{
				cONSTFOCUSDESTROYERTOSHIPRATIO.Add(reportconstValue.GetCONSTFOCUSDESTROYERTOSHIPRATIO(i));
			}
			for (int i = 0; i < reportconstValue.CONSTFOCUSFRIGATETOSHIPRATIOLength; i++)
			{
				cONSTFOCUSFRIGATETOSHIPRATIO.Add(reportconstValue.GetCONSTFOCUSFRIGATETOSHIPRATIO(i));
			}
			for (int i = 0; i < reportconstValue.CONSTFOCUSSUBMARINETOSHIPRATIOLength; i++)
			{
				cONSTFOCUSSUBMARINETOSHIPRATIO.Add(reportconstValue.GetCONSTFOCUSSUBMARINETOSHIPRATIO(i));
			}
			for (int i = 0; i < reportconstValue.CONSTDAMAGEDESTROYERTOSHIPRATIOLength; i++)
			{
				cONSTDAMAGEDESTROYERTOSHIPRATIO.Add(reportconstValue.GetCONSTDAMAGEDESTROYERTOSHIPRATIO(i));
			}
			for (int i = 0; i < reportconstValue.CONSTDAMAGEFRIGATETOSHIPRATIOLength; i++)
			{
				cONSTDAMAGEFRIGATETOSHIPRATIO.Add(reportconstValue.GetCONSTDAMAGEFRIGATETOSHIPRATIO(i));
			}
			for (int i = 0; i < reportconstValue.CONSTDAMAGESUBMARINETOSHIPRATIOLength; i++)
			{
				cONSTDAMAGESUBMARINETOSHIPRATIO.Add(reportconstValue.GetCONSTDAMAGESUBMARINETOSHIPRATIO(i));
			}

			// Scalar constants are copied straight across, and the six ratio vectors are built as
			// arguments in the middle of the list.
			Offset<MAIL_BATTLE_CONST> battlconstObject = MAIL_BATTLE_CONST.CreateMAIL_BATTLE_CONST(fbb,
				reportconstValue.CONSTPUREDAMAGERATIO,
				reportconstValue.CONSTDEFENSEVALUERATIO,
				reportconstValue.CONSTTROOPTOARMOREDRATIO,
				reportconstValue.CONSTTROOPTOTANKRATIO,
				reportconstValue.CONSTTROOPTOARTILLERYRATIO,
				reportconstValue.CONSTNEEDGUNPOWDERCOUNT,
				reportconstValue.CONSTAIRCRAFTFOCUSTOFORWARDRATIO,
				reportconstValue.CONSTAIRCRAFTFOCUSTOBACKWARDRATIO,
				reportconstValue.CONSTMISSILEDAMAGECORRECTIONFACTOR,
				reportconstValue.CONSTMISSILETOTROOPRATIO,
				reportconstValue.CONSTMISSILETOSHIPRATIO,
				reportconstValue.CONSTBOMBINGTERRITORYTOSHIPRATIO,
				reportconstValue.CONSTBOMBINGTERRITORYTOARMYRATIO,
				reportconstValue.CONSTBOMBINGTERRITORYTOMISSILERATIO,
				reportconstValue.CONSTBOMBINGCARRIERTOSHIPRATIO,
				reportconstValue.CONSTBOMBINGCARRIERTOARMYRATIO,
				reportconstValue.CONSTAIRCRAFTBOMBINGAMPTERRITORY,
				reportconstValue.CONSTAIRCRAFTBOMBINGAMPTOSHIP,
				reportconstValue.CONSTAIRCRAFTBOMBINGAMPCARRIER,
				reportconstValue.CONSTFOCUSTODESTROYERRATIO,
				reportconstValue.CONSTFOCUSTOFRIGATERATIO,
				reportconstValue.CONSTFOCUSTOSUBMARINERATIO,
				reportconstValue.CONSTFOCUSTOAIRCRAFTRATIO,
				reportconstValue.CONSTBOMBINGCARRIERTOCARRIERRATIO,
				reportconstValue.CONSTAIRCRAFTCRITICALMULTY,
				reportconstValue.CONSTTOTALDAMAGEREPAIRINGFEES,
			  	reportconstValue.CONSTTOTALDAMAGERATIO,
				reportconstValue.CONSTSTRIKEBATTLEAIRWARSQUADRONRETREATHPRATE,
				reportconstValue.CONSTLANDINGWARMISSILELUNNCHCOUNTRATE,
				reportconstValue.CONSTLANDINGWARUNITDAMAGERATE,
				reportconstValue.CONSTLANDINGWARSHIPDAMAGERATE,
				reportconstValue.CONSTLANDINGWARMISSILEDESCREASEK,
				reportconstValue.CONSTLANDINGWARMISSILEDESCREASEC,
				reportconstValue.CONSTGROUNDWARUNITDAMAGERATE,
				MAIL_BATTLE_CONST.CreateCONSTFOCUSDESTROYERTOSHIPRATIOVector(fbb,cONSTFOCUSDESTROYERTOSHIPRATIO.ToArray()),
				MAIL_BATTLE_CONST.CreateCONSTFOCUSFRIGATETOSHIPRATIOVector(fbb,cONSTFOCUSFRIGATETOSHIPRATIO.ToArray()),
				MAIL_BATTLE_CONST.CreateCONSTFOCUSSUBMARINETOSHIPRATIOVector(fbb,cONSTFOCUSSUBMARINETOSHIPRATIO.ToArray()),
				MAIL_BATTLE_CONST.CreateCONSTDAMAGEDESTROYERTOSHIPRATIOVector(fbb,cONSTDAMAGEDESTROYERTOSHIPRATIO.ToArray()),
				MAIL_BATTLE_CONST.CreateCONSTDAMAGEFRIGATETOSHIPRATIOVector(fbb,cONSTDAMAGEFRIGATETOSHIPRATIO.ToArray()),
				MAIL_BATTLE_CONST.CreateCONSTDAMAGESUBMARINETOSHIPRATIOVector(fbb,cONSTDAMAGESUBMARINETOSHIPRATIO.ToArray()),
				reportconstValue.CONSTPREEMPTIVEBATTLETURNREPEATCOUNT,
				reportconstValue.CONSTDEFEATEDCARRIERTROOPRATIOX,
				reportconstValue.CONSTDEFEATEDCARRIERTROOPRATIOY,
				reportconstValue.CONSTDEFEATEDCARRIERTROOPRATIOK,
				reportconstValue.CONSTSHIPDAMAGEDSKILLGAUGEMAX,
				reportconstValue.CONSTSHIPSKILLGAUGEMAX,
			  	reportconstValue.CONSTAIRMISSILELUNNCHCOUNTRATE,
				reportconstValue.CONSTMISSILEDAMAGECORRECTIONFACTORAIR,
				reportconstValue.CONSTBOMBINGSHIPTOAIRCRAFTRATIO,
				reportconstValue.CONSTBOMBINGAGMTOAIRCRAFTRATIO,
				reportconstValue.CONSTSHIPDEFENCEPREEMPTIVEGAUGEMAX,
				reportconstValue.CONSTSHIPDEFENCEPREEMPTIVEGAUGERATIO,
				reportconstValue.CONSTSHIPDAMAGEDSKILLGAUGERATIO,
				reportconstValue.CONSTCROWDCONTROLMAXADDITIONALPOWERRATE,
				reportconstValue.CONSTBATTLESHIPTURNMAX
				);
			#endregion


			// All child offsets already exist, so the report table is the last object built; the
			// caller receives its offset to finish or embed.
			return GS_MAIL_BATTLE_REPORT.CreateGS_MAIL_BATTLE_REPORT(fbb,
				battlebaseObject,
				GS_MAIL_BATTLE_REPORT.CreateAttackersVector(fbb, atackersUserList.ToArray()),
				GS_MAIL_BATTLE_REPORT.CreateAttackersVector(fbb, defenderUserList.ToArray()),
				(report.CheckSum == null)?new Offset<MAIL_BATTLE_CHECKSUM>(): MAIL_BATTLE_CHECKSUM.CreateMAIL_BATTLE_CHECKSUM(fbb, MAIL_BATTLE_CHECKSUM.CreateCheckValueVector(fbb,checkSumList.ToArray())),
				battlconstObject,
				report.AttackerType,
			  	report.DefenderType
				);
		}
	}
}
