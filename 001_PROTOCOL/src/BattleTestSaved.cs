using System;
using System.Collections.Generic;
using System.Reflection;
using DEFINE;

namespace BattleTest
{
    /// <summary>
    /// The stored form of a battle test user: only tier and level indexes and a name, plain
    /// enough for JsonUtility. ToUser turns it into a game User with the matching ships and
    /// squadrons, at full durability and with no buffs of its own.
    /// </summary>
    public class Saved
    {
        /// <summary>
        /// Aircraft tier index: index i is aircraft kind i + 1 (the aircraft tier is its kind).
        /// GameDefine.AIRCRAFT_MAX_TIER tiers.
        /// </summary>
        public enum AircraftTier
        {
            Tier01, Tier02, Tier03, Tier04, Tier05, Tier06, Tier07, Tier08, Tier09,
            Tier10, Tier11, Tier12, Tier13, Tier14, Tier15, Tier16, Tier17, Tier18,
        }

        /// <summary>
        /// Squadron level index: index i is aircraft level i + 1. GameDefine.SQUADRON_MAX_LEVEL levels.
        /// </summary>
        public enum SquadronLevel
        {
            Level1, Level2, Level3, Level4, Level5,
        }

        /// <summary>
        /// Ship tier index: index i is ship kind i + 1 (kinds up to 12 are their own tier).
        /// GameDefine.SHIP_MAX_TIER tiers.
        /// </summary>
        public enum ShipTier
        {
            Tier01, Tier02, Tier03, Tier04, Tier05, Tier06,
            Tier07, Tier08, Tier09, Tier10, Tier11, Tier12,
        }

        [Serializable]
        public class Squadron
        {
            public AircraftTier tier;
            public SquadronLevel level;
        }

        [Serializable]
        public class User
        {
            public string LordName = string.Empty;
            public List<Saved.Squadron> Squadron = new List<Saved.Squadron>();
            public List<ShipTier> Ship = new List<ShipTier>();

            public static User Create()
            {
                return new User();
            }

            /// <summary>
            /// A new game User (not the signed-in one) holding one ship per entry of Ship and one
            /// full squadron of SQUADRON_PER_AIRCRAFT_MAX aircraft per entry of Squadron. Ships and
            /// squadrons are numbered from 1 in list order; the ships stand by in no slot (a slot
            /// could be the bunker's, whose ships the user does not hold).
            /// </summary>
            public global::User ToUser()
            {
                // User keeps its constructor private, as the singleton does: made the same way.
                global::User user = (global::User)Activator.CreateInstance(typeof(global::User), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, null);
                user.LORD.SetName(LordName);

                for (int i = 0; i < Ship.Count; i++)
                {
                    global::Ship ship = new global::Ship();
                    ship.SetShipInfo(i + 1, (int)Ship[i] + 1, 0, 0, 0, -1, 0);
                    ship.ShipDuability = ship.GetMaxDurability();
                    user.AddShipInfo(ship);
                }

                for (int i = 0; i < Squadron.Count; i++)
                {
                    Saved.Squadron saved = Squadron[i];
                    user.AddSquadron(new global::Squadron(i + 1, 0, 0, (short)((int)saved.level + 1), (int)saved.tier + 1,
                        GameDefine.SQUADRON_PER_AIRCRAFT_MAX, Datas.ConstInfo.SquadronHpMaxRate, 0, 0, 0, 0, 0, 0, 0, 0, 0));
                }
                return user;
            }
        }
    }

    /// <summary>
    /// A battle test user as the test data lists keep it (see BattleTestData): the saved form.
    /// </summary>
    [Serializable]
    public class User : Saved.User
    {
    }
}
