using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The warehouse at the home port (lot 28), the trade cities' quotes, and the trading delegation's shop (lot 12).
    /// </summary>
    public class TradeCitiesTests
    {
        static void Click(params string[] names)
        {
            foreach (string name in names)
            {
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find(name) != null, 30), name + " never showed");
                GameSession.Run("click " + name, "wait 5");
            }
        }

        const string Stock = "WareHouseMainDlg/BestStock/ScrollView_BestStock/Grid_BestStock";

        // The warehouse's trade info, on its tab (1 the quotes, 3 the warehouse's goods).
        static string OpenTradeInfo(int tab)
        {
            GameSession.Home();
            Click("Plate_28/Castle");
            Click("MainBuildSelectDlg/Button_03");
            Click("WareHouseMainDlg/Menu_Tab/Btn_Tab" + tab);
            return GameSession.Run("show");
        }

        // The warehouse's row of the good, among the grid's rows.
        static string Row(string good)
        {
            foreach (UnityEngine.Transform row in Player.Commands.Find(Stock).transform)
                if (row.gameObject.activeInHierarchy && row.Find("Label_TradeGoodsname").GetComponent<UILabel>().text == good)
                    return Stock + "/" + row.name;
            return null;
        }

        [Fact]
        public void TheWarehousesTradeInfoListsTheCitiesQuotes()
        {
            string screen = OpenTradeInfo(1);
            Assert.True(GameSession.WaitFor(() => WareHouseDlg.GetCurAmount() == GameSession.User.Warehouse.Sum(g => g.Count)));
            // A good, where it is bought and sold, the profit, then the buy and sell prices of the cities' rows.
            Assert.Contains("  Tea\n  Portsmouth\n  Lisbon\n  [26b7ff]40%[-]\n  Tea\n  Portsmouth\n  100\n", screen);
            Assert.Contains("  Spice\n  Portsmouth\n  Lisbon\n  [26b7ff]30%[-]\n  Spice\n  Portsmouth\n  300\n", screen);
            Assert.Contains("  Lisbon\n  390\n", screen);
            // The warehouse's load (what other tests left there) of its room.
            Assert.Contains("  " + WareHouseDlg.GetCurAmount().ToString("N0") + "/1,000\n", screen);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Run("click WareHouseMainDlg/Button_Return", "wait 5");
            GameSession.Home();
        }

        [Fact]
        public void GoodsInTheWarehouseShowWhereTheySellAndTheirFreightNeedsAShip()
        {
            const int TEA = 1, PORTSMOUTH = 1;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            GameSession.Servers.Game.StoreTradeGoods(user, TEA, 500, PORTSMOUTH);
            Assert.True(GameSession.WaitFor(() => WareHouseDlg.GetCurAmount() == user.Warehouse.Sum(g => g.Count)));
            string screen = OpenTradeInfo(3);
            // The lot: the good, how many, its buy price, the city where it sells best for the way (Portsmouth's port lies
            // by the home isle, Lisbon's far off) and at what, that port's place.
            Assert.Contains("  Tea\n  500\n  100\n  Portsmouth\n  100\n  51,58\n", screen);
            Assert.Contains("  " + WareHouseDlg.GetCurAmount().ToString("N0") + "/1,000\n", screen);

            Click(Row("Tea") + "/Btn_Sailling_Sell");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("TradeCityFreightDlg/Button_Save") != null));
            // The good kept, its price and room, all of it loaded against the largest ship's load.
            Assert.Contains("  Tea\n  100\n  1\n", GameSession.Run("show"));
            Assert.Contains("  Load " + user.Warehouse.Where(g => g.Kind == TEA).Sum(g => g.Count) + " / " + NrTSingleton<User>.Instance.GetLargestShipFreight() + "\n", GameSession.Run("show"));
            Click("TradeCityFreightDlg/Button_Save");
            string refusal = NrTSingleton<User>.Instance.GetLargestShipFreight() == 0 ? "No ship in the port can sail." : "The goods are more than the fleet can carry.";
            Assert.Contains("PopUpAlarmDlg\n  " + refusal + "\n", GameSession.Run("show"));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Run("click TradeCityFreightDlg/Button_Return", "wait 5", "click WareHouseMainDlg/Button_Return", "wait 5");
            GameSession.Home();
        }

        // The trading delegation's shop (lot 12), its four goods listed.
        static string OpenDelegationShop()
        {
            GameSession.Home();
            // The slots start from the table's first four goods (another test's refresh or purchase drew new ones).
            GameSession.User.DelegationSlots = null;
            Click("Plate_12/Castle");
            Click("MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("BlackMarketDlg/Button_Blue_04") != null, 30), "the shop never opened");
            return GameSession.Run("show");
        }

        static void CloseDelegationShop()
        {
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Run("click BlackMarketDlg/Button_Return", "wait 5");
            GameSession.Home();
        }

        [Fact]
        public void TheTradingDelegationSellsItsGoodsForSilver()
        {
            const int FOOD_CRATE = 1011;
            Servers.GameUser user = GameSession.User;
            long silver = user.Silver;
            user.Items.TryGetValue(FOOD_CRATE, out int crates);
            // The good, its count, its price.
            Assert.Contains("  Food crate x 2\n  1K\n  500\n", OpenDelegationShop());
            Click("BlackMarketDlg/Button_Blue_01");
            Assert.True(GameSession.WaitFor(() => user.Silver == silver - 500, 30));
            Assert.Equal(crates + 2, user.Items[FOOD_CRATE]);
            Assert.Contains("PopUpAlarmDlg\n  Bought: Food crate x 2\n", GameSession.Run("show"));
            CloseDelegationShop();
        }

        [Fact]
        public void TheTradingDelegationRefusesAGoodDearerThanTheSilver()
        {
            const int SUPPLY_PACKAGE_GOOD = 4;
            Servers.GameUser user = GameSession.User;
            Assert.Contains("  Supply package x 1\n  20,000\n", OpenDelegationShop());
            Assert.True(user.Silver < 20000 && NrTSingleton<User>.Instance.Silver < 20000);
            long silver = user.Silver;
            Click("BlackMarketDlg/Button_Blue_0" + (System.Array.IndexOf(user.DelegationSlots, SUPPLY_PACKAGE_GOOD) + 1));
            Assert.Contains("PopUpAlarmDlg\n  Not enough silver.\n", GameSession.Run("show"));
            Assert.Equal(silver, user.Silver);
            CloseDelegationShop();
        }

        [Fact]
        public void TheTradingDelegationsRefreshBringsNewGoods()
        {
            Servers.GameUser user = GameSession.User;
            OpenDelegationShop();
            int refreshes = user.DelegationRefreshCount;
            long gold = user.Gold;
            Click("BlackMarketDlg/Free/Button_Renewal_01");
            Assert.True(GameSession.WaitFor(() => user.DelegationRefreshCount == refreshes + 1, 30));
            Assert.Equal(gold, user.Gold);
            string screen = GameSession.Run("show");
            Assert.Contains("PopUpAlarmDlg\n  New goods are on sale.\n", screen);
            // The slots show the stand-in's goods in order.
            string[] names = { "", "Food crate x 2", "Iron crate x 1", "Oil crate x 1", "Supply package x 1", "Iron chest x 1", "", "", "Server Move Ticket x 1", "Random teleport x 1" };
            Assert.Matches(string.Join("[^$]*", user.DelegationSlots.Select(kind => names[kind])), screen);
            CloseDelegationShop();
        }

        // From the home port to the field, the camera a few cells before the trade city's port (the field map's port 1, Portsmouth; 2, Lisbon).
        static void ToThePort(int city = 1)
        {
            GameSession.Home();
            Click("MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => GameMain.IsFieldStage));
            GameSession.Frames(30);
            UnityEngine.Vector2 port = FieldMapManager.Get(GameLogic.Field.FieldType.FT_MAIN).fMap.GetTradePortPosition(city);
            Click("MainBottomDlg/Button_Coordinate");
            GameSession.Run("type CoordinateDlg/Input_X " + (int)port.x, "type CoordinateDlg/Input_Y " + ((int)port.y - 2));
            Click("CoordinateDlg/Button_Move");
            GameSession.Frames(30);
            Click("CoordinateDlg/Button_Close");
        }

        static void BackHome()
        {
            try
            {
                // The port's menu closes over a few seconds (its animation): leaving the field before it ends
                // keeps it half-open, and the next touch of the port opens nothing.
                GameSession.WaitFor(() => UnityEngine.Object.FindObjectsOfType<MainFieldSelectDlg>(true).All(d => d.AllowOpenDlg), 20);
                UIFormManager.Instance.CloseAllForms();
                Click("MainBottomDlg/Button_Convert");
                Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage));
            }
            finally
            {
                if (!GameMain.IsTerritoryStage)
                    GameMain.Instance.ChangeStage(typeof(TerritoryStage));
                GameSession.WaitFor(() => GameMain.IsTerritoryStage);
            }
        }

        const string Goods = "TradeCityLobbyDlg/Trade_Bottom/Scroll_TradeItemLoad/ScrollView_TradeItemLoad/Grid_TradeItemLoad";

        // The trade city's row of the good, among the grid's rows.
        static string LobbyRow(string good)
        {
            UnityEngine.GameObject grid = Player.Commands.Find(Goods);
            if (grid != null)
                foreach (UnityEngine.Transform row in grid.transform)
                    if (row.gameObject.activeInHierarchy && row.Find("Label_Itemname").GetComponent<UILabel>().text == good)
                        return Goods + "/" + row.name;
            return null;
        }

        // The count of the good typed into the city's list, until the list's buy total shows its cost: the list comes
        // again once the fleet's hold is known (its answer follows the city's goods), and a count typed before then is
        // gone with it, so it is typed again, as a user would.
        static void Choose(string good, int count, long cost)
        {
            string total = "  Buy\n  " + cost.ToString("N0") + "\n";
            for (int i = 0; i < 5 && !Player.Commands.Show().Contains(total); ++i)
            {
                GameSession.Run("type " + LobbyRow(good) + "/Label_UseNum " + count);
                GameSession.WaitFor(() => Player.Commands.Show().Contains(total), 5);
            }
            Assert.True(Player.Commands.Show().Contains(total), good + " x " + count + " never chosen:\n" + GameSession.Run("show"));
        }

        // The port's menu, once open with the entry asked for.
        static void PortMenu(string entry)
        {
            // A touch while the camera still moves opens nothing: the port is touched again, as a user would.
            for (int i = 0; i < 5 && !Player.Commands.Show().Contains("\n  " + entry + "\n"); ++i)
            {
                Click("TradePort/Port");
                GameSession.WaitFor(() => Player.Commands.Show().Contains("\n  " + entry + "\n"), 5);
            }
            Assert.True(Player.Commands.Show().Contains("\n  " + entry + "\n"), entry + " never showed:\n" + GameSession.Run("show"));
        }

        [Fact]
        public void LisbonsPortIsTouchedBesidePortsmouthsOfTheSamePath()
        {
            try
            {
                // On the field's second visit Portsmouth's port (TradePort/Port too) stays: the touch takes the one on the screen.
                ToThePort();
                BackHome();
                ToThePort(2);
                PortMenu("Trade voyage");
                Assert.Contains("TradeCityInfoDlg(Clone)\n  Lisbon\n", GameSession.Run("show"));
            }
            finally
            {
                BackHome();
            }
        }

        [Fact]
        public void AFleetSailsToTheTradeCityTradesThereAndBringsTheGoodsHome()
        {
            const int PORTSMOUTH = 1, TEA = 1, WAIT_AT_CITY = (int)DEFINE.GameDefine.eFIELD_MOVE_OCCUPANCY.OCCUPANCY_WAIT_TRADE_CITY;
            Servers.GameUser user = GameSession.User;
            long[] given = FieldAttacksTests.Ships(user, 1);
            try
            {
                ToThePort();
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("TradePort/Port") != null), "no port on the field");
                Assert.Contains("TradeCityInfoDlg(Clone)\n  Portsmouth\n", GameSession.Run("show"));
                PortMenu("Trade voyage");
                Click("MainFieldSelectDlg/Button_Menu2");
                // No goods in the warehouse for the city: the fleet's line-up for the voyage opens at once.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("AttackOrganizationDlg_Trade/Btn_NotanAttack_UseItem") != null));
                Assert.Contains("  Trade voyage\n  0/0\n", GameSession.Run("show"));
                Click("AttackOrganizationDlg_Trade/Btn_QuickChoice", "AttackOrganizationDlg_Trade/Btn_NotanAttack_UseItem");
                Assert.True(GameSession.WaitFor(() => Territory.Instance.GetFieldWorkInfos().Values.Any(f => f.value1 == PORTSMOUTH && f.moveType == WAIT_AT_CITY), 60), "the fleet never reached the city");
                long fleet = user.Fleets.Find(f => f.Value1 == PORTSMOUTH).GroupIdx;
                PortMenu("Enter the city");
                Click("MainFieldSelectDlg/Button_Menu2");
                Assert.True(GameSession.WaitFor(() => LobbyRow("Spice") != null), "the city's goods never showed");
                Assert.Contains("  Welcome to Portsmouth, captain.\n", GameSession.Run("show"));
                long silver = user.Silver;
                // Fifty spices at 300 are more than the silver held.
                Choose("Spice", 50, 50 * 300);
                Click("TradeCityLobbyDlg/Trade_Bottom/Button_Trade");
                Assert.Contains("PopUpAlarmDlg\n  Not enough silver.\n", GameSession.Run("show"));
                // One spice and two teas at the city's prices.
                GameSession.Run("type " + LobbyRow("Spice") + "/Label_UseNum 1", "type " + LobbyRow("Tea") + "/Label_UseNum 2");
                Click("TradeCityLobbyDlg/Trade_Bottom/Button_Trade");
                Assert.True(GameSession.WaitFor(() => user.Silver == silver - 2 * 100 - 300), "the goods were never bought");
                Assert.Equal(3, user.FleetCargo[fleet].Sum(g => g.Count));
                // Lisbon pays more for them: the game offers to sail on.
                Click("MessageBoxDlg/Ani_MessageBox/Button_No");
                // The spice sold back at the city's quote, the tea kept.
                Click("TradeCityLobbyDlg/Button_Sell");
                Assert.True(GameSession.WaitFor(() => LobbyRow("Spice") != null), "the fleet's goods never showed");
                GameSession.Run("type " + LobbyRow("Tea") + "/Label_UseNum 0");
                Click("TradeCityLobbyDlg/Trade_Bottom/Button_Trade");
                Assert.True(GameSession.WaitFor(() => user.Silver == silver - 2 * 100), "the spice was never sold");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Load 2 / ")));
                // The buy tab shows no figure of the sell tab's under the silver held.
                Click("TradeCityLobbyDlg/Button_Buy");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Silver held\n  Load 2 / ")), GameSession.Run("show"));
                Click("TradeCityLobbyDlg/Button_Return");
                PortMenu("Return");
                Click("MainFieldSelectDlg/Button_Menu3", "MessageBoxDlg/Ani_MessageBox/Button_Yes");
                Assert.True(GameSession.WaitFor(() => !user.Fleets.Exists(f => f.GroupIdx == fleet), 60), "the fleet never came home");
                Assert.Contains(user.Warehouse, g => g.Kind == TEA && g.Count == 2 && g.CityKind == PORTSMOUTH && g.BuyPrice == 100);
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            }
            finally
            {
                BackHome();
                FieldAttacksTests.Scrap(user, given);
            }
        }

        [Fact]
        public void FreightFromTheWarehouseArrivesAtTheCityAndSellsThere()
        {
            const int PORTSMOUTH = 1, LISBON = 2, WINE = 3, WAIT_AT_CITY = (int)DEFINE.GameDefine.eFIELD_MOVE_OCCUPANCY.OCCUPANCY_WAIT_TRADE_CITY;
            const string Freight = "TradeCityFreightDlg/ScrollView_TradeItemLoad/Grid_TradeItemLoad";
            Servers.GameUser user = GameSession.User;
            long[] given = FieldAttacksTests.Ships(user, 1);
            try
            {
                GameSession.Servers.Game.StoreTradeGoods(user, WINE, 3, LISBON);
                Assert.True(GameSession.WaitFor(() => WareHouseDlg.GetCurAmount() == user.Warehouse.Sum(g => g.Count)));
                long lot = user.Warehouse.Last().TradeID;
                ToThePort();
                PortMenu("Trade voyage");
                Click("MainFieldSelectDlg/Button_Menu2");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("TradeCityFreightDlg/Button_Save") != null));
                // Only the three wines (bought in Lisbon at 90) go: every other lot of the warehouse stays.
                foreach (UnityEngine.Transform row in Player.Commands.Find(Freight).transform)
                    if (row.gameObject.activeInHierarchy && row.Find("Label_Itemname").GetComponent<UILabel>().text != "Wine")
                        GameSession.Run("type " + Freight + "/" + row.name + "/Label_UseNum 0");
                Assert.Contains("  Load 3 / ", GameSession.Run("show"));
                Click("TradeCityFreightDlg/Button_Save");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("AttackOrganizationDlg_Trade/Btn_NotanAttack_UseItem") != null));
                Click("AttackOrganizationDlg_Trade/Btn_QuickChoice", "AttackOrganizationDlg_Trade/Btn_NotanAttack_UseItem");
                Assert.True(GameSession.WaitFor(() => Territory.Instance.GetFieldWorkInfos().Values.Any(f => f.value1 == PORTSMOUTH && f.moveType == WAIT_AT_CITY), 60), "the freight never reached the city");
                Assert.DoesNotContain(user.Warehouse, g => g.TradeID == lot);
                long fleet = user.Fleets.Find(f => f.Value1 == PORTSMOUTH).GroupIdx;
                // The wines aboard, offered and sold at Portsmouth's price for them (150), not the price paid.
                long silver = user.Silver;
                PortMenu("Enter the city");
                Click("MainFieldSelectDlg/Button_Menu2", "TradeCityLobbyDlg/Button_Sell");
                Assert.True(GameSession.WaitFor(() => LobbyRow("Wine") != null), "the freight never showed in the hold");
                Assert.Matches("  Wine\n  3\n(  \\[.*\n)*  Profit\n  60\n  Sell price\n  150\n(  \\[.*\n)*  Profit\n  180 \\(up 67%\\)\n", GameSession.Run("show"));
                Click("TradeCityLobbyDlg/Trade_Bottom/Button_Trade");
                Assert.True(GameSession.WaitFor(() => user.Silver == silver + 3 * 150), "the freight was never sold");
                Click("TradeCityLobbyDlg/Button_Return");
                PortMenu("Return");
                Click("MainFieldSelectDlg/Button_Menu3", "MessageBoxDlg/Ani_MessageBox/Button_Yes");
                Assert.True(GameSession.WaitFor(() => !user.Fleets.Exists(f => f.GroupIdx == fleet), 60), "the fleet never came home");
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            }
            finally
            {
                BackHome();
                FieldAttacksTests.Scrap(user, given);
            }
        }

        const string Recommended = "TradeCityRecommendCityPopupDlg/Scroll_Info/Grid_Info";

        // The recommendation's row of the city, among the grid's rows.
        static string RecommendedRow(string city)
        {
            UnityEngine.GameObject grid = Player.Commands.Find(Recommended);
            if (grid != null)
                foreach (UnityEngine.Transform row in grid.transform)
                    if (row.gameObject.activeInHierarchy && row.Find("Label_SellCityname_BestStock").GetComponent<UILabel>().text == city)
                        return Recommended + "/" + row.name;
            return null;
        }

        [Fact]
        public void AFleetAtTheCitySailsOnToTheCityThatPaysMore()
        {
            const int PORTSMOUTH = 1, LISBON = 2, WAIT_AT_CITY = (int)DEFINE.GameDefine.eFIELD_MOVE_OCCUPANCY.OCCUPANCY_WAIT_TRADE_CITY,
                CITY_TO_CITY = (int)DEFINE.GameDefine.eFIELD_MOVE_GOTO.GOTO_TRADE_CITY_FROM_TRADE_CITY;
            Servers.GameUser user = GameSession.User;
            long[] given = FieldAttacksTests.Ships(user, 1);
            long fleet = 0;
            try
            {
                ToThePort();
                PortMenu("Trade voyage");
                Click("MainFieldSelectDlg/Button_Menu2");
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find("AttackOrganizationDlg_Trade/Btn_NotanAttack_UseItem") != null));
                Click("AttackOrganizationDlg_Trade/Btn_QuickChoice", "AttackOrganizationDlg_Trade/Btn_NotanAttack_UseItem");
                Assert.True(GameSession.WaitFor(() => Territory.Instance.GetFieldWorkInfos().Values.Any(f => f.value1 == PORTSMOUTH && f.moveType == WAIT_AT_CITY), 60), "the fleet never reached the city");
                fleet = user.Fleets.Find(f => f.Value1 == PORTSMOUTH).GroupIdx;
                PortMenu("Enter the city");
                Click("MainFieldSelectDlg/Button_Menu2");
                Assert.True(GameSession.WaitFor(() => LobbyRow("Tea") != null), "the city's goods never showed");
                long silver = user.Silver;
                Choose("Tea", 2, 2 * 100);
                Click("TradeCityLobbyDlg/Trade_Bottom/Button_Trade");
                Assert.True(GameSession.WaitFor(() => user.Silver == silver - 2 * 100), "the tea was never bought");
                // Lisbon pays 140 for the tea: the game offers to sail on, and lists where the hold sells best.
                Click("MessageBoxDlg/Ani_MessageBox/Button_Yes");
                Assert.True(GameSession.WaitFor(() => RecommendedRow("Lisbon") != null), "the recommendation never showed");
                // The good, how many, bought at, the city, its price there, its port, the profit.
                Assert.Contains("  Where the goods sell best\n", GameSession.Run("show"));
                Assert.Contains("  Tea\n  2\n  100\n  Lisbon\n  140\n", GameSession.Run("show"));
                Click(RecommendedRow("Lisbon") + "/Btn_Sailling_Sell");
                Assert.True(GameSession.WaitFor(() => Territory.Instance.GetFieldWorkInfos().Values.Any(f => f.shipGroupIDX == fleet && f.value1 == LISBON && f.moveType == CITY_TO_CITY)), "the fleet never sailed on");
                Assert.Contains(user.Fleets, f => f.GroupIdx == fleet && f.Value1 == LISBON);
                Assert.Equal(2, user.FleetCargo[fleet].Sum(g => g.Count));
                Assert.Null(Player.Commands.Find("TradeCityRecommendCityPopupDlg/Button_x"));
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            }
            finally
            {
                // Lisbon lies far off: the fleet is called off at once, with its tea.
                GameSession.Servers.Game.RecallTradeFleet(user, fleet);
                GameSession.WaitFor(() => !Territory.Instance.GetFieldWorkInfos().Values.Any(f => f.shipGroupIDX == fleet));
                BackHome();
                FieldAttacksTests.Scrap(user, given);
            }
        }
        // The path a user clicks for an object of the scene.
        static string PathOf(UnityEngine.Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        [Fact]
        public void AMerchantCallsAtTheDelegationAndLeavesWhenHisStayIsOver()
        {
            Servers.GameUser user = GameSession.User;
            GameSession.Home();
            user.DelegationSlots = null;
            long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            GameSession.Servers.Game.MerchantCalls(user, now);
            // The delegation's head-up calls the user to the merchant.
            TerritoryBuildingController delegation = TerritoryController.Instance.GetBuildingController_ByKind(DEFINE.GameDefine.KIND_BUILD_TRADING_DELEGATION);
            UnityEngine.Transform icon = null;
            Assert.True(GameSession.WaitFor(() => (icon = delegation.headupDlg?.transform.Find("Icon/Button_Icon")) != null && icon.gameObject.activeInHierarchy), "the merchant's head-up never showed");
            Assert.Equal("icon_Blackmarket_NPC", delegation.headupDlg.transform.Find("Icon/Sprite_Icon").GetComponent<UISprite>().spriteName);
            Click(PathOf(icon));
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("BlackMarketDlg/NPC/Item_List_05/Button_Blue_05") != null, 30), "the merchant never showed:\n" + GameSession.Run("show"));
            // The merchant greets and offers his good beside the four.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Show().Contains("  Fresh from the far ports, captain. Have a look.\n")), "the merchant never spoke");
            string good = user.MerchantGood == 6 ? "Iron chest x 2" : "Food crate x 10";
            Assert.Contains("  " + good + "\n", GameSession.Run("show"));
            // His stay (two hours) is over: the shop tells the stand-in, and he leaves.
            GameSession.Servers.Game.MerchantCalls(user, now - 2 * 3600 - 1);
            Assert.True(GameSession.WaitFor(() => user.MerchantIndex == 0, 15), "the merchant never left");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("BlackMarketDlg/NoNPC") != null), "the shop still shows the merchant");
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Run("click BlackMarketDlg/Button_Return", "wait 5");
            Assert.True(GameSession.WaitFor(() => delegation.headupDlg == null || !delegation.headupDlg.transform.Find("Icon/Button_Icon").gameObject.activeInHierarchy), "the head-up still calls");
            GameSession.Home();
        }
    }
}
