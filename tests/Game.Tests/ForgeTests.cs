/*
 * Drives the running game client through scripted clicks, waits and screen dumps to check
 * equipment crafting, wearing, taking apart and reforging, material combining, missile and cannon
 * making, and the harvest of all resource buildings, each against the server-side user record. All
 * tests share the one GameSession.User, so each first brings items and resources to fixed amounts,
 * setting both the server's user and the client's NrTSingleton copies so the two sides agree.
 * Every click is preceded by GameSession.WaitFor on a control or a count, because the client
 * applies server replies asynchronously. Screens are compared as the indented text that `show`
 * prints, newlines included. Helpers open a piece from the lord's slot, the missile factory, or a
 * cannon forge reached through a ship upgrade, and Leave removes the ship and restores the camera
 * that the forge path changes; every test starts and ends at GameSession.Home and asserts that no
 * exception was logged.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The workshop at the home port (lot 25) crafts the lord's equipment from materials.
    /// </summary>
    public class ForgeTests
    {
        /// <summary>
        /// Item kind used as a key in both the server's Items map and the client inventory; the
        /// helmet craft consumes two of it, and taking a helmet apart returns one.
        /// </summary>
        const int HARD_LEATHER = 28001; // a material for the helmet

        // One test: a craft started runs in the workshop (10 seconds), so the refusal without
        // materials comes before it, and the test waits for its end (the piece shows at once).
        [Fact]
        public void TheWorkshopRefusesACraftWithoutMaterialsThenCraftsFromAPickedMaterial()
        {
            // The first row of the material picker, which the screen check below shows as hard
            // leather.
            const string Row = "WorkshopItemSelectDlg/ScrollView_ItemSelect/Grid_ItemSelect/GridItem_ItemSelect_0";
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // TryGetValue leaves held at 0 when the user has never had the item, so the top-up
            // works on a fresh user too.
            user.Items.TryGetValue(HARD_LEATHER, out int held);
            // Passes the difference to three instead of a fixed count, since earlier tests in the
            // session leave leftovers: with held 0 the delta is 3, with held 5 it is -2, a
            // negative count that takes items away.
            GameSession.Servers.Game.GiveItem(user, HARD_LEATHER, 3 - held); // three, whatever others gave
            // Setting the client copy as well as the server keeps the later check exact: 5000
            // before, 4000 after the 1,000 charge.
            user.Silver = NrTSingleton<User>.Instance.Silver = 5000; // enough for the craft, whatever others spent
            // A click made before the client learns of the top-up would see the old count, so this
            // waits, with the longer limit of 30, until the client inventory equals the server's.
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(HARD_LEATHER) == user.Items[HARD_LEATHER], 30));
            // Lot 25 is the workshop; from the lot's build menu the third button opens it.
            GameSession.Run("click Plate_25/Castle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null, 30));
            GameSession.Run("click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("IndustryDlg_new/Button_Production") != null));
            // The wait lets the dialog finish building before `show` dumps its labels and buttons
            // as indented lines.
            string screen = GameSession.Run("wait 10", "show");
            Assert.Contains("IndustryDlg_new\n", screen);
            Assert.Contains("  Helmet\n  A helmet for the lord.\n", screen);
            Assert.Contains("  [button] IndustryDlg_new/Button_Production\n  Craft\n", screen);
            // Craft with an empty slot must only raise the alarm popup; this runs before any craft
            // because a started craft keeps the workshop busy for ten seconds.
            screen = GameSession.Run("click IndustryDlg_new/Button_Production", "wait 10", "show");
            Assert.Contains("PopUpAlarmDlg\n  Put a material in a slot first.\n", screen);

            // Opens the material picker for the first resource slot.
            GameSession.Run("click IndustryDlg_new/Anchor_Top/Resource_slot1");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(Row) != null));
            screen = GameSession.Run("wait 5", "show");
            // The row reports 0 of 2 slots filled and the held count against the need (3 / 2); the
            // bracketed hex and [-] are colour markup kept in the label text, so they are matched
            // literally.
            Assert.Contains("  Slots filled: 0 / 2\n  [button] " + Row + "\n  Hard leather\n  3 / 2\n  Defence : [95D23EFF]5% ~ ?[-]\n", screen);

            // Picks the row and confirms, closing the picker and putting the material into slot 1.
            GameSession.Run("click " + Row, "wait 5", "click WorkshopItemSelectDlg/Button_Ok");
            // Calls `show` inside WaitFor because the workshop panel is redrawn with the
            // ten-second time and the 1,000 cost only after the picker closes.
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("  Craft\n  00:00:10\n  1,000\n")));
            screen = GameSession.Run("show");
            // The slot now shows 2, the amount the craft will take from the three held.
            Assert.Contains("  [button] IndustryDlg_new/Anchor_Top/Resource_slot1\n  2\n", screen);
            Assert.Contains("  Defence\n  5% ~ ?\n  100.00%\n", screen);
            Assert.DoesNotContain("WorkshopItemSelectDlg", screen);

            // Read right before the craft so that the check after it measures only the craft's
            // charge.
            long silver = user.Silver;
            GameSession.Run("click IndustryDlg_new/Button_Production");
            // Craft with a filled slot asks for confirmation first instead of starting at once.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("WorkshopConfirmDlg/Button_Confirm") != null));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Craft a helmet from these materials?\n  Materials needed : 2 each\n  Defence\n  5% ~ ?\n  1,000\n", screen);
            GameSession.Run("click WorkshopConfirmDlg/Button_Confirm");
            // Waits for both sides: the server's Crafting record and the client count dropping
            // from 3 to 1 (three held minus two used), since either can appear before the other.
            Assert.True(GameSession.WaitFor(() => user.Crafting != null && NrTSingleton<Inventory>.Instance.GetItemNum(HARD_LEATHER) == 1));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  The workshop is crafting a Helmet.\n", screen);
            Assert.DoesNotContain("WorkshopConfirmDlg", screen);
            // The server charged exactly 1,000 and kept one leather, and the client's balance
            // matches the server's.
            Assert.Equal(silver - 1000, user.Silver);
            Assert.Equal(1, user.Items[HARD_LEATHER]);
            Assert.Equal(user.Silver, NrTSingleton<User>.Instance.Silver);

            // The craft ends while the workshop is open: the piece is taken at once and shown.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_equip/Step1/Step1_Bottom/Button_Use_1") != null, 30));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("PopUpAlarmDlg\n  The workshop has crafted a piece of equipment.\n", screen);
            // The popup labels contain a literal backslash-n, so the string writes \\n before the
            // real line break that `show` adds.
            Assert.Contains("Popup_equip\n  Leather helmet\n  Tier 1\n  Defence\\n\n  5%\\n\n", screen);
            Assert.Contains("  [button] Popup_equip/Step1/Step1_Bottom/Button_Use_1\n  Equip\n", screen);
            // The new piece is unworn (State 0), type 1 as the helmet tests use, grade 1, and
            // OptPercentage[0] 500 stands beside the 5% shown, so the value is in hundredths of a
            // percent.
            Assert.Contains(user.Equipments, e => e.State == 0 && e.Type == 1 && e.Grade == 1 && e.OptPercentage[0] == 500);
            // Crafting is cleared once the finished piece has been handed over.
            Assert.Null(user.Crafting);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            // Leaves through the workshop's Return button so the next test starts from the main
            // screen.
            GameSession.Run("click IndustryDlg_new/Button_Return", "wait 10");
            GameSession.Home();
        }

        /// <summary>
        /// Passed to GiveEquipment as the material, where the helmet tests pass 1 for hard leather.
        /// </summary>
        const int STEEL_PLATE = 2; // the coat's material (CraftEquipmentMaterialInfo kind)
        /// <summary>
        /// The piece popup's main button wears an unworn piece and takes off a worn one.
        /// </summary>
        const string Use = "click Popup_equip/Step1/Step1_Bottom/Button_Use_1";

        /// <summary>Opens a piece from the lord's slot of its part (the inventory lists that part): what `show` prints.</summary>
        static string OpenPiece(string part, long id)
        {
            // The portrait opens the lord's info, whose part buttons open the inventory filtered
            // to that part.
            GameSession.Run("click MainTopDlg/Button_UserPortrait");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("LordInfoDlg/" + part) != null));
            GameSession.Run("click LordInfoDlg/" + part);
            // Reads the piece from the client inventory, so the piece must already be there, which
            // GivePiece waits for.
            short type = NrTSingleton<Inventory>.Instance.GetEquipment(id)._type;
            // The piece's position among the same type's pieces, skipping those being
            // disassembled, which is the order the part's grid lists them in.
            int index = NrTSingleton<Inventory>.Instance.GetEquipmentsExceptDisassemble().FindAll(e => e._type == type).FindIndex(e => e._id == id);
            // Four buttons per grid row: index 6 gives
            // EquipmentGridItem_1/Button_Item_Equipment_2.
            string slot = "Grid_Equipment/EquipmentGridItem_" + index / 4 + "/Button_Item_Equipment_" + index % 4;
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(slot) != null));
            GameSession.Run("click " + slot);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_equip/Step1/Step1_Bottom/Button_Use_1") != null));
            // Waits for the popup's main button so the returned screen shows the piece, not the
            // grid.
            return GameSession.Run("wait 5", "show");
        }

        /// <summary>
        /// Creates the piece on the server, then waits until the client inventory holds it and
        /// returns its id; OpenPiece depends on that wait.
        /// </summary>
        static long GivePiece(Servers.GameUser user, int type, int material)
        {
            long id = GameSession.Servers.Game.GiveEquipment(user, type, material);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetEquipment(id) != null));
            return id;
        }

        [Fact]
        public void TheLordWearsAPieceFromHisCoatSlotAndTakesItOffButCannotTakeItApartWorn()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Type 2 is the coat, which is worn in the Body slot.
            long id = GivePiece(user, 2, STEEL_PLATE);
            // Keeps the server's piece object so its State can be watched while the client wears
            // and removes it.
            Servers.GameUser.Equipment piece = user.Equipments.Find(e => e.Id == id);
            string screen = OpenPiece("Body", id);
            // Use is clicked after the screen was taken, so the next assert checks the popup as it
            // opened.
            GameSession.Run(Use);
            Assert.Contains("Popup_equip\n  Steel coat\n  Tier 1\n  Attack\\n\n  5%\\n\n", screen);
            // State 1 marks a worn piece on the server, and the client lord must report this id in
            // its BODY slot; both are awaited together.
            Assert.True(GameSession.WaitFor(() => piece.State == 1 && NrTSingleton<User>.Instance.LORD.GetSlotItem(Character.SLOT_TYPE.BODY) == id));
            // After wearing, the popup marks the piece as Worn.
            Assert.Contains("  Tier 1\n  Worn\n", GameSession.Run("wait 5", "show"));
            GameSession.Home();

            // Reopened, a worn piece's main button reads Take off.
            Assert.Contains("  Take off\n", OpenPiece("Body", id));
            // a worn piece is not taken apart
            Assert.Contains("PopUpAlarmDlg\n  A worn piece can't be taken apart.\n",
                GameSession.Run("click Popup_equip/Step1/Step1_Bottom/Button_Disassemble_1", "wait 5", "show"));
            // The same button takes the piece off: server State returns to 0 and the BODY slot
            // reports 0 for empty.
            GameSession.Run(Use);
            Assert.True(GameSession.WaitFor(() => piece.State == 0 && NrTSingleton<User>.Instance.LORD.GetSlotItem(Character.SLOT_TYPE.BODY) == 0));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        [Fact]
        public void TheLordTakesAPieceApartForItsMaterials()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Type 1 with material 1 makes a helmet, which opens from the Head slot.
            long id = GivePiece(user, 1, 1); // a helmet of hard leather
            // Read before taking the piece apart, so the checks afterwards count only what it
            // returns.
            user.Items.TryGetValue(HARD_LEATHER, out int held);
            OpenPiece("Head", id);
            // Take apart moves the popup to step 3, where Button_03 confirms.
            GameSession.Run("click Popup_equip/Step1/Step1_Bottom/Button_Disassemble_1");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_equip/Step3/Button_03") != null));
            Assert.Contains("Popup_equip\n  Leather helmet\n  Tier 1\n  Defence\\n\n  5%\\n\n  [button] Popup_equip/Step3/Button_02\n", GameSession.Run("wait 5", "show"));
            GameSession.Run("click Popup_equip/Step3/Button_03");
            // The piece is gone once the client inventory no longer finds its id.
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetEquipment(id) == null));
            Assert.Contains("MainItemPopupDlg\n  [button] MainItemPopupDlg/Back_Collider\n  [button] MainItemPopupDlg/Button_x\n  Hard leather\n  1\n  The piece is taken apart; its materials come back.\n",
                GameSession.Run("wait 5", "show"));
            Assert.DoesNotContain(user.Equipments, e => e.Id == id);
            // One hard leather comes back, on the server and in the client inventory alike.
            Assert.Equal(held + 1, user.Items[HARD_LEATHER]);
            Assert.Equal(held + 1, NrTSingleton<Inventory>.Instance.GetItemNum(HARD_LEATHER));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        [Fact]
        public void ThreeLeatherScrapsCombineIntoAHardLeather()
        {
            // Item kind of leather scraps, three of which combine into one hard leather.
            const int SCRAPS = 28101;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            user.Items.TryGetValue(SCRAPS, out int scraps);
            // Same top-up as for the leather: the difference brings the scraps to exactly three.
            GameSession.Servers.Game.GiveItem(user, SCRAPS, 3 - scraps); // three scraps, whatever others gave
            // Leather held before the combine, so the result is checked as one more than this.
            user.Items.TryGetValue(HARD_LEATHER, out int leather);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(SCRAPS) == 3));
            // Opens the item list; the wait lets its grid fill before rows are read.
            GameSession.Run("click Button_Item", "wait 10");
            // Position of the scraps in the client's list of craft materials, which is the order
            // the item grid shows them in.
            int i = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_CRAFT_MATERIAL, true).FindIndex(item => item.kind == SCRAPS);
            UnityEngine.Transform grid = Player.Commands.Find("MainItemDlg/Scroll_Item/Grid_Item").transform;
            // The grid may keep inactive row objects, so only active rows count: with i 5 this
            // takes the second active row and, below, Button_Item_1.
            string row = Enumerable.Range(0, grid.childCount).Select(grid.GetChild).Where(r => r.gameObject.activeSelf).ElementAt(i / 4).name;
            // After selecting the scraps, Button_01 opens the combine dialog.
            GameSession.Run("click " + row + "/Button_Item_" + i % 4, "wait 5", "click Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ItemCombineDlg/Button_Combine") != null));
            // 3/3 is the scraps held against the three needed.
            Assert.Contains("ItemCombineDlg\n  Hard leather\n  RARE\n  Leather for a helmet.\n  3/3\n", GameSession.Run("wait 5", "show"));
            GameSession.Run("click ItemCombineDlg/Button_Combine");
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(HARD_LEATHER) == leather + 1));
            Assert.Contains("PopUpAlarmDlg\n  Hard leather x 1 combined.\n", GameSession.Run("wait 5", "show"));
            // The combine spends all three scraps, leaving a zero entry in the server's map.
            Assert.Equal(0, user.Items[SCRAPS]);
            Assert.Equal(leather + 1, user.Items[HARD_LEATHER]);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        [Fact]
        public void ACraftEndedWithTheWorkshopClosedWaitsThereUntilItIsOpened()
        {
            const string Row = "WorkshopItemSelectDlg/ScrollView_ItemSelect/Grid_ItemSelect/GridItem_ItemSelect_0";
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Two leathers are what the helmet craft needs.
            GameSession.Servers.Game.GiveItem(user, HARD_LEATHER, 2);
            user.Silver = NrTSingleton<User>.Instance.Silver = 5000;
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(HARD_LEATHER) == user.Items[HARD_LEATHER]));
            // The craft's clicks in order, from the lot through the material pick to the
            // confirmation.
            string[] steps = { "Plate_25/Castle", "MainBuildSelectDlg/Button_03", "IndustryDlg_new/Anchor_Top/Resource_slot1", Row,
                "WorkshopItemSelectDlg/Button_Ok", "IndustryDlg_new/Button_Production", "WorkshopConfirmDlg/Button_Confirm" };
            foreach (string step in steps)
            {
                // The step path is the failure message, so a missing control names the step where
                // the flow stopped.
                Assert.True(GameSession.WaitFor(() => Player.Commands.Find(step) != null), step);
                GameSession.Run("wait 5", "click " + step, "wait 5");
            }
            // The server has started the craft before the workshop is left.
            Assert.True(GameSession.WaitFor(() => user.Crafting != null));
            // Leaves while the ten-second craft runs, so it ends with the workshop closed.
            GameSession.Run("click IndustryDlg_new/Button_Return", "wait 10");
            // CraftedEquipment on the client holds a finished piece that has not yet been taken.
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.CraftedEquipment != null, 30));
            // On the server, State 2 marks a piece waiting at the workshop.
            Assert.Contains(user.Equipments, e => e.State == 2);

            // the menu offers the waiting piece first
            GameSession.Run("click Plate_25/Castle");
            // With a piece waiting, the menu's Craft entry sits on Button_02, while the open path
            // in the first test used Button_03.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_02") != null));
            Assert.Contains("  [button] MainBuildSelectDlg/Button_02\n  Craft\n", GameSession.Run("wait 5", "show"));
            GameSession.Run("click MainBuildSelectDlg/Button_02");
            // the opened workshop takes the piece at once and shows it
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_equip/Step1/Step1_Bottom/Button_Use_1") != null));
            // Taking the piece clears the waiting state on the server and CraftedEquipment on the
            // client.
            Assert.DoesNotContain(user.Equipments, e => e.State == 2);
            Assert.Null(NrTSingleton<Inventory>.Instance.CraftedEquipment);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        [Fact]
        public void FourForgeStonesRaiseAHelmetATierThenTooFewOpenTheStonesGuide()
        {
            // Item kind of the forge stone used by the reforge.
            const int STONE = 31001;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long id = GivePiece(user, 1, 1); // a helmet of hard leather
            user.Items.TryGetValue(STONE, out int held);
            // The difference brings the stones to exactly five: four for one reforge and one left
            // over.
            GameSession.Servers.Game.GiveItem(user, STONE, 5 - held); // five, whatever others gave
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(STONE) == 5));
            OpenPiece("Head", id);
            // Enhance moves the piece popup to its reforge step.
            GameSession.Run("click Popup_equip/Step1/Step1_Bottom/Button_Enhance_1");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_equip/Step2/Button_Enhance") != null));
            // the top step by default: four stones, the next tier for sure
            Assert.Contains("  Leather helmet\n  Tier 1\n  Tier 1\n  Tier 2\n  Tier 3\n  Defence\n  5%\n  Odds of each tier\n  Tier 1\n  0.00%\n  Tier 2\n  100.00%\n  Tier 3\n  0.00%\n"
                + "  0.00%\n  0.00%\n  0.00%\n  Defence\n  10~15%\n  The more stones, the better the odds of the next tier.\n  5\n  /4\n", GameSession.Run("wait 5", "show"));
            GameSession.Run("click Popup_equip/Step2/Button_Enhance");
            // The reforge's result popup opens in its own dialog.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("Popup_equip_result/Step3/Button_01") != null));
            Assert.Contains("Popup_equip_result\n  The piece rose a tier!\n  Hardened helmet\n  Tier 2\n  Defence\\n\n  10%\\n\n", GameSession.Run("wait 5", "show"));
            Servers.GameUser.Equipment piece = user.Equipments.Find(e => e.Id == id);
            // On the server the helmet rose to grade 2 with image 102 and 10% defence
            // (OptPercentage 1000), and four of the five stones were used, leaving 1.
            Assert.True(piece.Grade == 2 && piece.Image == 102 && piece.OptPercentage[0] == 1000 && user.Items[STONE] == 1);
            GameSession.Run("click Popup_equip_result/Step3/Button_01");
            // Closing the result returns to the reforge page, now for the tier-2 hardened helmet.
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("  Hardened helmet\n  Tier 2\n")));
            // The next tier's range has moved up to 15~20%, and one stone is held of the four
            // needed.
            Assert.Contains("  15~20%\n  The more stones, the better the odds of the next tier.\n  1\n  /4\n", GameSession.Run("show"));

            // one stone left for the four of the top step: the game shows where stones come from
            GameSession.Run("click Popup_equip/Step2/Button_Enhance");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ItemHelpGuideDlg") != null));
            Assert.Contains("  Forge stone\n  Too few forge stones for this step of the reforge.\n  Pirates of level 5 and above drop forge stones.\n", GameSession.Run("wait 5", "show"));
            // The refused reforge takes no stone.
            Assert.Equal(1, user.Items[STONE]);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        /// <summary>
        /// A row of the factory's missile list; dragging it sideways by 900 moves the list from Sky
        /// Needle to Sea Lance, as the checks that follow show.
        /// </summary>
        const string Missiles = "MissileFactoryDlg/ScrollView_Ship/Grid_Item/GridItem_ShipForSale_1";

        /// <summary>Opens the missile factory (lot 14) holding no missiles, whatever the other tests made: what `show` prints.</summary>
        static string OpenFactory(Servers.GameUser user)
        {
            // Both the server and client copies are set, so the costs checked by the tests are
            // exact from 10,000.
            user.Iron = NrTSingleton<User>.Instance.Iron = 10000; // enough, whatever others spent
            user.Oil = NrTSingleton<User>.Instance.Oil = 10000;
            user.Gold = NrTSingleton<User>.Instance.Gold = 100; // for the time of those made at once
            // Clears the server's missiles and sets the client's counts for kinds 1 and 2 to zero,
            // so both sides start with none owned.
            user.Missiles.Clear();
            NrTSingleton<Territory>.Instance.UpdateMissileInfo(1, 0);
            NrTSingleton<Territory>.Instance.UpdateMissileInfo(2, 0);
            GameSession.Run("click Plate_14/Castle");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainBuildSelectDlg/Button_03") != null));
            // The build menu is captured before it is left, so callers can check its entry for the
            // factory.
            string menu = GameSession.Run("wait 5", "show");
            GameSession.Run("click MainBuildSelectDlg/Button_03");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MissileFactoryDlg/Button_ImmBuilt") != null));
            // The returned text is the menu followed by the factory screen.
            return menu + GameSession.Run("wait 5", "show");
        }

        [Fact]
        public void TheMissileFactoryMakesTwoKindsOfMissilesAtOnceUpToThePortsRoom()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            string screen = OpenFactory(user);
            Assert.Contains("  [button] MainBuildSelectDlg/Button_03\n  Make missiles\n  Missile Factory\n", screen);
            // the factory shows the highest tier it makes: ten of them at once (the most at a time)
            Assert.Contains("  Sky Needle\n  Owned: 0\n  Tier II\n  Anti-air\n", screen);
            // ImmBuilt makes the shown missile at once, here ten Sky Needles.
            GameSession.Run("click MissileFactoryDlg/Button_ImmBuilt");
            // Kind 2 is the Sky Needle in the server's missile map.
            Assert.True(GameSession.WaitFor(() => user.Missiles.TryGetValue(2, out int n) && n == 10));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Sky Needle\n  Owned: 10\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  Sky Needle trained.\n", screen);
            // Ten Sky Needles cost 1,500 iron and 1,000 oil, that is 150 and 100 each, and the
            // client's iron matches the server's.
            Assert.True(user.Iron == 8500 && user.Oil == 9000 && NrTSingleton<User>.Instance.Iron == 8500);

            GameSession.Run("drag " + Missiles + " 900 0");
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("  Sea Lance\n  Owned: 0\n  Tier I\n  Anti-ship\n")));
            GameSession.Run("click MissileFactoryDlg/Button_ImmBuilt");
            // Kind 1 is the Sea Lance.
            Assert.True(GameSession.WaitFor(() => user.Missiles.TryGetValue(1, out int n) && n == 10));
            Assert.Contains("  Sea Lance\n  Owned: 10\n", GameSession.Run("wait 5", "show"));

            // the port holds twenty (the factory's row): one more is refused
            Assert.Contains("PopUpAlarmDlg\n  The port can hold no more missiles.\n", GameSession.Run("click MissileFactoryDlg/Button_ImmBuilt", "wait 5", "show"));
            // Ten of each kind make the twenty the port holds, and the refused build adds nothing.
            Assert.Equal(20, user.Missiles.Values.Sum());
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // Two Sea Lances take 10 seconds (5 each); meanwhile the factory makes none at once.
        [Fact]
        public void TwoSeaLancesMadeOverTimeComeIntoThePortWhileNoneAreMadeAtOnce()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            OpenFactory(user);
            GameSession.Run("drag " + Missiles + " 900 0");
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("  Sea Lance\n  Owned: 0\n")));
            // Typing 2 shows the build time for two, ten seconds at five each.
            Assert.Contains("  Build\n  00:00:10\n", GameSession.Run("type MissileFactoryDlg/Input_Recruit 2", "wait 5", "show"));
            GameSession.Run("click MissileFactoryDlg/Button_Built");
            // A timed build shows on the server as MissileBuilding instead of owned missiles.
            Assert.True(GameSession.WaitFor(() => user.MissileBuilding != null));
            // Two Sea Lances cost 200 iron and 100 oil, 100 and 50 each, and the build records
            // both.
            Assert.True(user.Iron == 9800 && user.Oil == 9900 && user.MissileBuilding.Count == 2);

            // reopened, the factory shows the build's time left and makes none at once
            string screen = OpenFactory(user);
            Assert.Matches("  Speed up\n  00:00:(0[0-9]|1[01])\n", screen); // the game's clock may run up to a second behind the stand-in's
            // While a build runs, making at once is refused.
            Assert.Contains("PopUpAlarmDlg\n  The factory is already making missiles.\n", GameSession.Run("click MissileFactoryDlg/Button_ImmBuilt", "wait 5", "show"));
            // Nothing is owned yet while the build runs.
            Assert.Empty(user.Missiles.Where(m => m.Value > 0));

            // they wait at the factory at the end and are taken at once
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Territory>.Instance.GetMissileCount(1) == 2, 30));
            Assert.Contains("PopUpAlarmDlg\n  Sea Lance trained.\n", GameSession.Run("wait 5", "show"));
            // The build record is cleared and nothing waits at the factory: both missiles went
            // straight into the port.
            Assert.True(user.Missiles[1] == 2 && user.MissileBuilding == null && user.MissilesWaiting.Count == 0);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // While a build runs the build button speeds it up, even without the resources for another build.
        [Fact]
        public void ARunningMissileBuildIsSpedUpThoughTheIronIsShort()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            OpenFactory(user);
            GameSession.Run("drag " + Missiles + " 900 0");
            Assert.True(GameSession.WaitFor(() => GameSession.Run("show").Contains("  Sea Lance\n  Owned: 0\n")));
            // Starts a timed build of two Sea Lances.
            GameSession.Run("type MissileFactoryDlg/Input_Recruit 2", "wait 5", "click MissileFactoryDlg/Button_Built");
            Assert.True(GameSession.WaitFor(() => user.MissileBuilding != null));

            // Reopening resets iron to 10,000, so it is set to zero afterwards for the speed-up
            // check.
            OpenFactory(user);
            user.Iron = NrTSingleton<User>.Instance.Iron = 0;
            // With a build running, the build button opens the acceleration dialog even though no
            // iron is held; the current screen is the failure message.
            GameSession.Run("click MissileFactoryDlg/Button_Built");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("AccelerationDlg/Button_Confirm") != null), GameSession.Show());
            // Closed with X, the build is not sped up and keeps its own time.
            GameSession.Run("click AccelerationDlg/Button_X", "wait 5");

            // the build ends as usual
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Territory>.Instance.GetMissileCount(1) == 2, 30));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        [Fact]
        public void ScrappedMissilesGiveBackHalfTheirCost()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            OpenFactory(user);
            // Ten Sky Needles are put on the server and, on the next step, in the client's count.
            user.Missiles[2] = 10; // ten Sky Needles, as the login tells them
            NrTSingleton<Territory>.Instance.UpdateMissileInfo(2, 10);
            GameSession.Run("click MissileFactoryDlg/DetailInfo/Button_DetailInfo");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MissileFactoryDetailDlg/Button_Ext") != null));
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("MissileFactoryDetailDlg\n  [button] MissileFactoryDetailDlg/Back_Collider\n  II\n  Sky Needle\n  Anti-air\n", screen);
            Assert.Contains("  Owned: 10\n", screen);
            // Scraps four of the ten from the detail dialog.
            GameSession.Run("type MissileFactoryDetailDlg/Input_UseNum 4", "wait 5", "click MissileFactoryDetailDlg/Button_Ext");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("SellFix_Popup/Button_Yes") != null));
            // Half the cost of four Sky Needles: 4 × 150 / 2 = 300 iron and 4 × 100 / 2 = 200 oil.
            Assert.Contains("  Scrap these missiles (Sky Needle)? Half their cost comes back.\n  0\n  300\n  200\n  0\n", GameSession.Run("wait 5", "show"));
            GameSession.Run("click SellFix_Popup/Button_Yes");
            // Both sides drop from ten to six.
            Assert.True(GameSession.WaitFor(() => user.Missiles[2] == 6 && NrTSingleton<Territory>.Instance.GetMissileCount(2) == 6));
            Assert.Contains("PopUpAlarmDlg\n  Sky Needle x4 dismissed.\n", GameSession.Run("wait 5", "show"));
            // The refund lands on the 10,000 that OpenFactory set: 10,300 iron and 10,200 oil.
            Assert.True(user.Iron == 10300 && user.Oil == 10200);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }
            const int ROYAL_CANNON = 32112; // the top tier of cannon (ItemInfo Value7 12), where the forge opens

        /// <summary>
        /// Opens the cannon forge the way a ship's upgrade short of cannons does: a frigate comes to a free
        /// dock (the stand-in's notice of a ship set), its engine upgrade (two tier-1 cannons) lacks them,
        /// and the lacking item's button opens the forge. What `show` prints of the upgrade popup and the forge.
        /// </summary>
        static string OpenCannonForge(Servers.GameUser user, out Servers.GameUser.Ship ship)
        {
            // The ship list is changed under a lock on the user, so the free-dock search and the
            // add are one step for any code that also locks on this object.
            lock (user)
            {
                // Finds the lowest dock with no ship: with docks 0 and 1 taken, dock is 2.
                int dock = 0;
                while (user.Ships.Exists(s => s.PositionIndex == dock))
                    ++dock;
                // Increments LastShipID before use so the new ship's id differs from every earlier
                // one.
                ship = new Servers.GameUser.Ship { ShipID = ++user.LastShipID, Kind = 2, Durability = 200, PositionIndex = dock };
                user.Ships.Add(ship);
            }
            var fbb = new FlatBuffers.FlatBufferBuilder(64);
            // The ack table is built before the notice that holds it, as FlatBuffers requires
            // nested tables to be finished before their parent.
            var data = PROTOCOL.FLATBUFFERS.GS_SHIP_SET_ACK.CreateGS_SHIP_SET_ACK(fbb, 0, ship.ShipID, ship.Kind, ship.Durability, 1, 0, false, 0, ship.PositionIndex);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHIP_SET_NFY.CreateGS_SHIP_SET_NFY(fbb, 0, data).Value);
            // Sending the notice makes the client place the new ship on its dock.
            Servers.GameServer.Send(user, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_SET_NFY, fbb);
            // Plate names count from one: dock 2 is Ship_Plate_03.
            string plate = "Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip";
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(plate) != null));
            // The long waits let the camera move to the ship before the menu is used.
            GameSession.Run("wait 30", "click " + plate, "wait 60", "click MainBuildSelectDlg/Button_02");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ShipUpgradeDlg/Button_Upgrade") != null));
            // Picks the first upgrade item and starts the upgrade, which opens the popup listing
            // what is lacking.
            GameSession.Run("wait 30", "click Button_UpgradeItem_1", "wait 10", "click ShipUpgradeDlg/Button_Upgrade");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("SkillUpgrade_popup/Resource_05/Button_Store05") != null));
            // The upgrade popup is captured before its store button is pressed, so callers see it
            // and the forge in one text.
            string screen = GameSession.Run("wait 30", "show");
            GameSession.Run("click SkillUpgrade_popup/Resource_05/Button_Store05");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainForge2Dlg/Button_DetailInfo") != null));
            return screen + GameSession.Run("wait 60", "show");
        }

        /// <summary>The camera goes back where it was, and the ship is decommissioned from its details.</summary>
        static void Leave(Servers.GameUser user, Servers.GameUser.Ship ship, UnityEngine.Vector3 camera, float zoom)
        {
            // Home closes the forge and the popups before the ship is sold.
            GameSession.Home();
            GameCameraController.Instance.TARGET_ZOOM = zoom;
            // Restores the saved zoom and position so the ship plate and later tests are found
            // where they were.
            GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, camera, 0.01f);
            // Button_01 of the ship's menu opens its details.
            GameSession.Run("wait 60", "click Ship_Plate_0" + (ship.PositionIndex + 1) + "/TerritoryShip", "wait 60", "click MainBuildSelectDlg/Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MainDetailShipDlg/Button_Sell") != null));
            // Sells the ship and confirms in the disassemble popup.
            GameSession.Run("wait 30", "click MainDetailShipDlg/Button_Sell", "wait 30", "click DisassemblePopupDlg/Button_Yes");
            // Waits until the server has removed the ship from the user.
            Assert.True(GameSession.WaitFor(() => !user.Ships.Contains(ship)));
            GameSession.Home();
            // Restored again, since clicking the ship plate moved the camera.
            GameCameraController.Instance.TARGET_ZOOM = zoom;
            GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, camera, 0.01f);
            GameSession.Run("wait 60");
        }

        [Fact]
        public void AShipsUpgradeShortOfCannonsOpensTheCannonForge()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // The camera is saved before the ship path moves it, for Leave to restore.
            UnityEngine.Vector3 camera = GameCameraController.Instance.GetTargetPos();
            float zoom = GameCameraController.Instance.TARGET_ZOOM;
            string screen = OpenCannonForge(user, out Servers.GameUser.Ship ship);
            // the engine's upgrade needs two tier-1 cannons, none held: its lacking button opens the forge
            Assert.Contains("  [c][E14F4F]0[-][/c]/2\n  [button] SkillUpgrade_popup/Resource_05/Button_Store05\n", screen);
            Assert.Contains("MainForge2Dlg\n", screen);
            Assert.Contains("  Breech cannon\n  Owned: 0\n  A ship's cannon, made in the missile factory.\n  [button] MainForge2Dlg/Button_DetailInfo\n  Bronze cannon\n  Iron cannon\n", screen);
            // Searches only the text after the forge dialog: once the forge opens, the upgrade
            // popup must no longer be shown.
            Assert.DoesNotContain("SkillUpgrade_popup", screen.Substring(screen.IndexOf("MainForge2Dlg\n")));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            Leave(user, ship, camera, zoom);
        }
            [Fact]
        public void CannonsAreScrappedFromTheForgesDetail()
        {
            const int BREECH = 32105; // tier 5, the cannon the forge stands on when it opens
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            UnityEngine.Vector3 camera = GameCameraController.Instance.GetTargetPos();
            float zoom = GameCameraController.Instance.TARGET_ZOOM;
            user.Items.TryGetValue(BREECH, out int held);
            // The difference brings the cannons to exactly five before the forge opens on them.
            GameSession.Servers.Game.GiveItem(user, BREECH, 5 - held); // five, whatever others left
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(BREECH) == 5));
            OpenCannonForge(user, out Servers.GameUser.Ship ship);
            GameSession.Run("click MainForge2Dlg/Button_DetailInfo");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ForgeDetailDlg/Button_Ext") != null));
            Assert.Contains("  Breech cannon\n  A ship's cannon, made in the missile factory.\n", GameSession.Run("wait 5", "show"));
            // Scraps three of the five, leaving two on both sides.
            GameSession.Run("type ForgeDetailDlg/Input_UseNum 3", "wait 5", "click ForgeDetailDlg/Button_Ext");
            Assert.True(GameSession.WaitFor(() => user.Items[BREECH] == 2 && NrTSingleton<Inventory>.Instance.GetItemNum(BREECH) == 2));
            Assert.Contains("PopUpAlarmDlg\n  Breech cannon x3 scrapped.\n", GameSession.Run("wait 5", "show"));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            Leave(user, ship, camera, zoom);
        }

        /// <summary>A cannon forged at once ends the forge's work: the open forge makes again, at once too.</summary>
        [Fact]
        public void TheOpenForgeMakesAgainAfterACannonForgedAtOnce()
        {
            const int BREECH = 32105;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            UnityEngine.Vector3 camera = GameCameraController.Instance.GetTargetPos();
            float zoom = GameCameraController.Instance.TARGET_ZOOM;
            // Each chained assignment sets iron and oil on the server and on the client to 10,000.
            user.Iron = User.Instance.Iron = user.Oil = User.Instance.Oil = 10000;
            user.Items.TryGetValue(BREECH, out int held);
            OpenCannonForge(user, out Servers.GameUser.Ship ship);
            // Forges one cannon at once.
            GameSession.Run("type MainForge2Dlg/Input_Recruit 1", "wait 5", "click MainForge2Dlg/Button_ImmProduction");
            Assert.True(GameSession.WaitFor(() => user.Items.TryGetValue(BREECH, out int n) && n == held + 1));
            // After the first forge the open forge offers Make again.
            Assert.Contains("  [button] MainForge2Dlg/Button_Production\n  Make\n", GameSession.Run("wait 10", "show"));
            GameSession.Run("type MainForge2Dlg/Input_Recruit 1", "wait 5", "click MainForge2Dlg/Button_ImmProduction");
            Assert.True(GameSession.WaitFor(() => user.Items[BREECH] == held + 2));
            // Takes back the two forged cannons so later tests start from the earlier count.
            GameSession.Servers.Game.GiveItem(user, BREECH, -2);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            Leave(user, ship, camera, zoom);
        }

        /// <summary>
        /// Cannons forged at once, one by one, are each counted with their message. The game's clock
        /// stands on the stand-in's second (as a login on a second's turn leaves it) and each forge is
        /// made early in a second: the work done at once ends on the second the game's clock stands on.
        /// </summary>
        [Fact]
        public void EachCannonForgedAtOnceIsCounted()
        {
            const int BREECH = 32105;
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            UnityEngine.Vector3 camera = GameCameraController.Instance.GetTargetPos();
            float zoom = GameCameraController.Instance.TARGET_ZOOM;
            // Saved so the finally block can put back the value changed below.
            long clock = PublicMethod._serverTimeValue;
            user.Iron = User.Instance.Iron = user.Oil = User.Instance.Oil = 10000;
            user.Gold = User.Instance.Gold = 1000;
            user.Items.TryGetValue(BREECH, out int held);
            OpenCannonForge(user, out Servers.GameUser.Ship ship);
            try
            {
                // The finally restores the saved value even when an assert in the loop fails.
                PublicMethod._serverTimeValue = 0;
                for (int n = 1; n <= 3; ++n)
                {
                    GameSession.Run("type MainForge2Dlg/Input_Recruit 1", "wait 5");
                    // Waits until the system clock is in the first 300 milliseconds of a second
                    // before clicking.
                    Assert.True(GameSession.WaitFor(() => System.DateTime.UtcNow.Millisecond < 300));
                    GameSession.Run("click MainForge2Dlg/Button_ImmProduction");
                    Assert.True(GameSession.WaitFor(() => user.Items.TryGetValue(BREECH, out int made) && made == held + n));
                    // Checked on the client after the server, and the message names the forge that
                    // was not counted.
                    Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(BREECH) == held + n), "forge " + n + " not counted");
                    string screen = GameSession.Run("wait 5", "show");
                    Assert.Contains("PopUpAlarmDlg\n  Breech cannon: forged.\n", screen);
                    // The owned count rises by one with each forge: held + 1, + 2, + 3.
                    Assert.Contains("  Breech cannon\n  Owned: " + (held + n) + "\n", screen);
                }
            }
            finally
            {
                PublicMethod._serverTimeValue = clock;
            }
            // Takes back the three forged cannons.
            GameSession.Servers.Game.GiveItem(user, BREECH, -3);
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            Leave(user, ship, camera, zoom);
        }

        // The iron mine makes one iron a second: once it holds 1% of its 1,000 (ConstInfo's HarvestMinRatio)
        // the harvest center's head-up offers the harvest of all, and a touch takes what every resource
        // building made.
        [Fact]
        public void TheHarvestCentersIconHarvestsEveryResourceBuildingAtOnce()
        {
            // The harvest center's head-up button that appears when there is something to harvest.
            const string Icon = "HarvestCenter/DM_Headup/HeadupDlg/Icon/Button_Icon";
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            // Lowering each resource to 5000 leaves room in storage, so the harvest is not refused
            // by a full store.
            user.Food = User.Instance.Food = user.Iron = User.Instance.Iron = 5000; // room in the storage, whatever others left
            user.Oil = User.Instance.Oil = user.Silver = User.Instance.Silver = 5000;
            // The 30 limit covers the time the mine needs to reach the harvest threshold.
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(Icon) != null, 30));
            // Recorded before the harvest so the gains are measured from here.
            long iron = user.Iron, food = user.Food;
            GameSession.Run("wait 10", "click " + Icon);
            // Waits until the server's iron has grown and the client shows the same amount.
            Assert.True(GameSession.WaitFor(() => user.Iron > iron && User.Instance.Iron == user.Iron));
            string screen = GameSession.Run("wait 5", "show");
            // The floating number shows exactly the iron gained: 5000 before and 5012 after shows
            // +12.
            Assert.Contains("N3DHarvestNum\n  +" + (user.Iron - iron) + "\n", screen);
            Assert.Equal(user.Food, User.Instance.Food);
            // Food is only required not to fall, as the farm may have produced nothing yet.
            Assert.True(user.Food >= food);
            foreach (Servers.GameUser.Building b in user.Buildings.Where(b => b.Kind >= 2 && b.Kind <= 5))
                Assert.InRange(user.ProductionStart[b.Idx], System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 10, System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            // Right after the harvest, the building controller at 3 reports nothing to harvest.
            Assert.False(TerritoryController.Instance.GetBuildingController(3).CanHarvest());
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }
    }
}
