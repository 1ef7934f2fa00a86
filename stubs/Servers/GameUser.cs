// Stand-in for the game server's user store: the state of one player, kept in memory while the
// stand-in runs. A new account starts as a new player: a level 1 headquarters with its first
// buildings, starting resources and gold, no ships, units or items yet, and the intro not read, so the
// game plays the intro first. Each job's state of the player stands in that job's own file,
// GameServer.<Job>.cs, as a part of this partial class.
using System.Collections.Generic;
using System.Net.Sockets;
using DEFINE;

namespace Servers
{
    public sealed partial class GameUser
    {
        public sealed class Building
        {
            public long Idx;
            public short PosIndex;
            public int Kind;
            public int Level;
        }

        public sealed class Ship
        {
            public long ShipID;
            public int Kind;
            public int Durability;
            public int PositionIndex;
        }

        public const long START_FOOD = 10000;
        public const long START_IRON = 10000;
        public const long START_OIL = 10000;
        public const long START_SILVER = 5000;
        public const long START_GOLD = 100;

        static readonly int[] s_startBuildings =
        {
            GameDefine.KIND_BUILD_CASTLE,
            GameDefine.KIND_BUILD_FARM,
            GameDefine.KIND_BUILD_IRON,
            GameDefine.KIND_BUILD_OIL,
            GameDefine.KIND_BUILD_SILVERMINE,
            GameDefine.KIND_BUILD_BARRACK,
            GameDefine.KIND_BUILD_SHIPYARD,
            GameDefine.KIND_BUILD_GAMBLINGHOUSE,
            GameDefine.KIND_BUILD_CARRIERSSHIPYARD,
            BuildingKind.SQUARE,
        };

        public readonly long Uid;
        public readonly string AccountID;
        public string NickName;
        public short Level = 1;
        public long Exp;
        public long Gold = START_GOLD;
        public long Food = START_FOOD;
        public long Iron = START_IRON;
        public long Oil = START_OIL;
        public long Silver = START_SILVER;
        public bool ReadIntro;

        /// <summary>
        /// The connection of the player's last login, where the answers and notices go.
        /// </summary>
        public Socket Socket;

        public readonly List<Building> Buildings = new List<Building>();
        public readonly Dictionary<int, int> Units = new Dictionary<int, int>();
        public readonly List<Ship> Ships = new List<Ship>();
        public readonly Dictionary<int, int> Items = new Dictionary<int, int>();

        public GameUser(long uid, string accountID)
        {
            Uid = uid;
            AccountID = accountID;
            NickName = "Captain" + uid;

            // Each starting building stands on its own lot, numbered from 1 in the order above.
            for (int i = 0; i < s_startBuildings.Length; ++i)
            {
                Buildings.Add(new Building
                {
                    Idx = uid * 1000 + i + 1,
                    PosIndex = (short)(i + 1),
                    Kind = s_startBuildings[i],
                    Level = 1,
                });
            }
            // The hangar stands on lot 30 of the front row (the rows behind the first are hidden
            // behind it from the home port's camera).
            Buildings.Add(new Building { Idx = uid * 1000 + 30, PosIndex = 30, Kind = GameDefine.KIND_BUILD_HANGAR, Level = 1 });
            // The air factory stands beside it on lot 29, also of the front row (a low model, so the carrier shipyard behind it stays touchable).
            Buildings.Add(new Building { Idx = uid * 1000 + 29, PosIndex = 29, Kind = GameDefine.KIND_BUILD_AIRFACTORY, Level = 1 });
            // The airport apron (kind 26, the port's air defence) stands on lot 13, behind the oil well: its placeholder model is tall, so it shows over the first row (the front row's empty lots 23 and 24 are where the buildings' tests build).
            Buildings.Add(new Building { Idx = uid * 1000 + 13, PosIndex = 13, Kind = GameDefine.KIND_BUILD_AIRPORT_APRON, Level = 1 });
            // The workshop stands on lot 25 of the front row: the camera can't see the lots behind the first row.
            Buildings.Add(new Building { Idx = uid * 1000 + 25, PosIndex = 25, Kind = GameDefine.KIND_BUILD_WORKSHOP, Level = 1 });
            // The warehouse stands on lot 28 of the front row (a low model, so the gambling house behind it stays touchable).
            Buildings.Add(new Building { Idx = uid * 1000 + 28, PosIndex = 28, Kind = GameDefine.KIND_BUILD_WAREHOUSE, Level = 1 });
            // The hospital stands on lot 27 of the front row (a low model, so the shipyard behind it stays touchable).
            Buildings.Add(new Building { Idx = uid * 1000 + 27, PosIndex = 27, Kind = GameDefine.KIND_BUILD_HOSPITAL, Level = 1 });
            // The royal society (research) stands on lot 26 of the front row (a low model, so the barracks behind it stays touchable).
            Buildings.Add(new Building { Idx = uid * 1000 + 26, PosIndex = 26, Kind = GameDefine.KIND_BUILD_ROYALSOCIETY, Level = 1 });
            // The bunker (kind 63) stands on lot 20, behind the square (a low model, so the camera reaches it).
            Buildings.Add(new Building { Idx = uid * 1000 + 20, PosIndex = 20, Kind = GameDefine.KIND_BUILD_UNDERBUNKER, Level = 1 });
            // The trading delegation (its shop) stands on lot 12, behind the farm: its placeholder model is tall, so it shows over the first row.
            Buildings.Add(new Building { Idx = uid * 1000 + 12, PosIndex = 12, Kind = GameDefine.KIND_BUILD_TRADING_DELEGATION, Level = 1 });
            // The rampart (kind 16) stands on lot 40, behind the bunker and the square (low models, so the camera reaches it).
            Buildings.Add(new Building { Idx = uid * 1000 + 40, PosIndex = 40, Kind = GameDefine.KIND_BUILD_RAMPART, Level = 1 });
            // The intelligence agency (kind 14, the treasure sets' skills) stands on lot 11, behind the castle (a tall model, so the camera reaches it).
            Buildings.Add(new Building { Idx = uid * 1000 + 11, PosIndex = 11, Kind = GameDefine.KIND_BUILD_REPOSITORIUM, Level = 1 });
            // The missile factory stands on lot 14, behind the oil well: its placeholder model is tall, so it shows over the first row (the front row's lot 24 before it stays empty for the buildings' tests).
            Buildings.Add(new Building { Idx = uid * 1000 + 14, PosIndex = 14, Kind = GameDefine.KIND_BUILD_MISSILEFACTORY, Level = 1 });
        }
    }
}
