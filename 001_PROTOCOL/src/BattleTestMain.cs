/*
 * Builds a GS_MAIL_BATTLE_REPORT in memory from live game users, so a test battle can be replayed
 * as if the report had been received. It also loads the test users saved as JSON in PlayerPrefs.
 * MakeReportData writes each user through WriteUser, then the base, checksum and root tables, and
 * finally reads the finished buffer back as a report. FlatBuffers requires each child object and
 * vector to be finished before the table that refers to it is started, which is why every offset
 * is created ahead of the Create call that takes it.
 */
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

namespace BattleTest
{
    /// <summary>
    /// Battle test users kept as JSON under a key, and the battle report a test battle replays:
    /// the report the game receives for a fought battle (GS_MAIL_BATTLE_REPORT), written here from
    /// game Users so that ReplayBattle can fight it out locally.
    /// </summary>
    public static class BattleTestMain
    {
        /// <summary>The saved user's JSON under the key (attacker0, defender1, ...); empty when none is saved.</summary>
        public static string LoadUserToJson(string key)
        {
            // PlayerPrefs returns the given default, an empty string, when the key has never been
            // set.
            return PlayerPrefs.GetString(key, string.Empty);
        }

        public static Saved.User InstanciateUser(string json)
        {
            Saved.User user = JsonUtility.FromJson<Saved.User>(json);
            // When the JSON yields no object, a new user from Saved.User.Create is returned, so
            // callers never get null.
            return user ?? Saved.User.Create();
        }

        /// <summary>
        /// A report of the users' battle: each side's first user leads it; every ship and squadron
        /// the users hold goes in with its current stats (ship skills are not written). phaseCheckSum
        /// holds one value per battle step: a step with 0 is skipped by the replay. battleID seeds the
        /// replay's random draws.
        /// </summary>
        public static GS_MAIL_BATTLE_REPORT MakeReportData(List<global::User> attackers, List<global::User> defenders, bool isAttackerWin, long[] phaseCheckSum, long battleID)
        {
            // 1024 is only the starting size; the builder grows its buffer as the users are
            // written.
            FlatBufferBuilder fbb = new FlatBufferBuilder(1024);

            // Users are written first because their offsets must exist before
            // CreateAttackersVector and CreateDefendersVector take them. The order of each list is
            // kept.
            Offset<MAIL_USER>[] attackerOffsets = attackers.ConvertAll(p => WriteUser(fbb, p)).ToArray();
            Offset<MAIL_USER>[] defenderOffsets = defenders.ConvertAll(p => WriteUser(fbb, p)).ToArray();
            VectorOffset attackersVector = GS_MAIL_BATTLE_REPORT.CreateAttackersVector(fbb, attackerOffsets);
            VectorOffset defendersVector = GS_MAIL_BATTLE_REPORT.CreateDefendersVector(fbb, defenderOffsets);

            // An empty side gives a UID of 0 for its leader instead of failing on index 0.
            Offset<MAIL_BATTLE_BASE> baseOffset = MAIL_BATTLE_BASE.CreateMAIL_BATTLE_BASE(fbb,
                battleID,
                attackers.Count > 0 ? attackers[0].UID : 0,
                defenders.Count > 0 ? defenders[0].UID : 0,
                isAttackerWin);
            Offset<MAIL_BATTLE_CHECKSUM> checkSumOffset = MAIL_BATTLE_CHECKSUM.CreateMAIL_BATTLE_CHECKSUM(fbb,
                MAIL_BATTLE_CHECKSUM.CreateCheckValueVector(fbb, phaseCheckSum ?? new long[0]));

            Offset<GS_MAIL_BATTLE_REPORT> report = GS_MAIL_BATTLE_REPORT.CreateGS_MAIL_BATTLE_REPORT(fbb,
                baseOffset, attackersVector, defendersVector, checkSumOffset);
            GS_MAIL_BATTLE_REPORT.FinishGS_MAIL_BATTLE_REPORTBuffer(fbb, report);

            // The report is read back from the builder's finished buffer.
            return GS_MAIL_BATTLE_REPORT.GetRootAsGS_MAIL_BATTLE_REPORT(fbb.DataBuffer);
        }

        private static Offset<MAIL_USER> WriteUser(FlatBufferBuilder fbb, global::User user)
        {
            List<Offset<MAIL_SHIP>> ships = new List<Offset<MAIL_SHIP>>();
            // Null entries in the ship list are skipped, so the report holds only real ships.
            foreach (global::Ship ship in user._ListShipInfo)
            {
                if (ship == null)
                    continue;
                // The current durability is passed twice, ahead of the maximum. The battle power
                // is computed here from the ship's current state.
                ships.Add(MAIL_SHIP.CreateMAIL_SHIP(fbb, MAIL_SHIP_BASE.CreateMAIL_SHIP_BASE(fbb,
                    ship.ShipUID,
                    (byte)ship.ShipKind,
                    ship.GetCurDuability(),
                    ship.GetCurDuability(),
                    ship.GetMaxDurability(),
                    ship.GetCurGunPowerToAircraft(),
                    ship.GetCurGunPowerToShip(),
                    ship.GetCurGunPowerToTroop(),
                    ship.GetCurFireSpeed(),
                    ship.GetCurArmor(),
                    ship.m_baseTurn,
                    0,
                    ship.GetCurCapGunpowder(),
                    CurAttackSkillGaugeRatio: ship.GetCurAttackSkillGaugeRatio(),
                    BaseAccuracy: ship.m_baseAccuracy,
                    CurAutoRecoveryRate: ship.GetCurAutoRecoveryRate(),
                    CriticalAttackRate: ship.GetCurCriticalRate(),
                    OriBattlePower: (int)BattleManager.ShipBattlePower(user.UID, ship.ShipUID, ship.ShipKind, ship))));
            }

            List<Offset<MAIL_SQUADRON>> squadrons = new List<Offset<MAIL_SQUADRON>>();
            // The aircraft counter starts at 0 for each user and is incremented before use, so a
            // user's aircraft are numbered 1, 2, 3 and on across all of its squadrons.
            long aircraftUID = 0;
            foreach (global::Squadron squadron in user.m_DicSquadron.Values)
            {
                List<Offset<MAIL_AIRCRAFT>> aircrafts = new List<Offset<MAIL_AIRCRAFT>>();
                // When no aircraft info matches the kind and level, the fire speed is written as
                // 0.
                Datas.AircraftInfoData info = Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
                int durability = squadron.GetCurDurablilty();
                // Every aircraft of the squadron is written with the squadron's own values, so its
                // m_sAircraftCount aircraft go in alike except for their UID.
                for (int i = 0; i < squadron.m_sAircraftCount; i++)
                {
                    aircrafts.Add(MAIL_AIRCRAFT.CreateMAIL_AIRCRAFT(fbb,
                        ++aircraftUID,
                        (byte)squadron.m_iAircraftKind,
                        squadron.m_sSquadronLevel,
                        durability,
                        durability,
                        squadron.GetMaxDurability(),
                        (int)squadron.GetGunPowerToAircraft(),
                        (int)squadron.GetGunPowerToShip(),
                        (int)squadron.GetGunPowerToArmy(),
                        info == null ? 0 : info.SpecFireSpeed,
                        (int)squadron.GetArmor(),
                        (int)squadron.GetTurn(),
                        0,
                        (int)squadron.GetCritical()));
                }
                squadrons.Add(MAIL_SQUADRON.CreateMAIL_SQUADRON(fbb,
                    (int)squadron.m_lSquadronID,
                    0,
                    MAIL_SQUADRON.CreateAircraftVector(fbb, aircrafts.ToArray())));
            }

            // A null lord name is written as an empty byte vector.
            VectorOffset lordName = MAIL_USER.CreateLordNameVector(fbb, TKString.StringBytes(user.LordName ?? string.Empty));
            // The name, ship and squadron vectors are created before CreateMAIL_USER starts the
            // user table, as the builder requires.
            VectorOffset shipVector = MAIL_USER.CreateShipVector(fbb, ships.ToArray());
            VectorOffset squadronVector = MAIL_USER.CreateSquadronVector(fbb, squadrons.ToArray());

            return MAIL_USER.CreateMAIL_USER(fbb,
                user.UID,
                LordNameOffset: lordName,
                ShipOffset: shipVector,
                SquadronOffset: squadronVector);
        }
    }
}
