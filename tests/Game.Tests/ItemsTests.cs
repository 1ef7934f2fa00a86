using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The inventory from the home port's bottom bar. A new player holds no items and the
    /// code shows no start stock, so the game server stand-in gives them, as a reward does.
    /// </summary>
    public class ItemsTests
    {
        const int FOOD_CRATE = 1011, IRON_CRATE = 1021, SUPPLY_BOX = 5001, SUPPLY_PACKAGE = 5002, SPEEDUP_BOX = 5003, BLUEPRINT = 6001, ATTACK_ORDER = 7001, ATTACK_BUFF = 8001, ATTACK = 102, LOGBOOK_PAGE = 100001, LOGBOOK = 200001, NAVY_PACKAGE = 5101, ARMADA_CHEST = 1071, ARMADA_KEY = 1072;
        const long STORAGE_CAP = 15000; // DepotInfo's level 0: a new player has no depot

        // The player holds count of the kind after, whatever other tests gave before.
        static void Give(int kind, int count)
        {
            Servers.GameUser user = GameSession.User;
            if (user.Items.TryGetValue(kind, out int held))
                GameSession.Servers.Game.GiveItem(user, kind, -held);
            GameSession.Servers.Game.GiveItem(user, kind, count);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<Inventory>.Instance.GetItemNum(kind) == user.Items[kind]));
        }

        // The open inventory's slot that shows the kind (the items in the inventory's order, four a
        // row; the rows are named as the grid made them).
        static string Slot(int kind)
        {
            List<Item> items = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_CRAFT_MATERIAL, true);
            int i = items.FindIndex(item => item.kind == kind);
            UnityEngine.Transform grid = Player.Commands.Find("MainItemDlg/Scroll_Item/Grid_Item").transform;
            List<UnityEngine.Transform> rows = Enumerable.Range(0, grid.childCount).Select(grid.GetChild).Where(row => row.gameObject.activeSelf).ToList();
            return rows[i / 4].name + "/Button_Item_" + (i % 4);
        }

        [Fact]
        public void ACrateRaisesTheFoodAndABoxShowsWhatItGave()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Give(FOOD_CRATE, 3);
            Give(SUPPLY_BOX, 1);
            long food = user.Food = User.Instance.Food = 5000; // room for the crates, whatever others gave

            string screen = GameSession.Run("click Button_Item", "wait 10", "show");
            Assert.Contains(Slot(FOOD_CRATE) + "\n  1K\n  3\n", screen);
            Assert.Contains(Slot(SUPPLY_BOX) + "\n  1\n", screen);

            screen = GameSession.Run("click " + Slot(FOOD_CRATE), "wait 5", "show");
            Assert.Contains("  Food crate\n  3\n  Adds 1,000 food to the storage.\n", screen);
            Assert.Contains(string.Format("  {0:N0} / {1:N0}\n", food + 3000, STORAGE_CAP), screen);
            screen = GameSession.Run("click Button_01", "wait 20", "show");
            Assert.Contains("  +3.0K\n", screen);
            Assert.Contains("PopUpAlarmDlg\n  Food +3,000\n", screen);
            Assert.Equal(food + 3000, user.Food);
            Assert.False(user.Items.ContainsKey(FOOD_CRATE));

            screen = GameSession.Run("click " + Slot(SUPPLY_BOX), "wait 5", "click Button_01", "wait 20", "show");
            Assert.Contains("  Items obtained\n  Food crate\n  x 2\n  Iron crate\n  x 1\n", screen);
            Assert.Equal(2, user.Items[FOOD_CRATE]);
            Assert.False(user.Items.ContainsKey(SUPPLY_BOX));
            GameSession.Home();
        }

        [Fact]
        public void ClosingTheInventoryClearsItsNewMarks()
        {
            GameSession.Home();
            Give(IRON_CRATE, 1);
            Assert.Contains(IRON_CRATE, GameSession.User.NewItems);

            // Only the crate's own mark is checked: kinds other tests gave may sit in another tab.
            GameSession.Run("click Button_Item", "wait 10", "click Button_Return");
            Assert.True(GameSession.WaitFor(() => { lock (GameSession.User) return !GameSession.User.NewItems.Contains(IRON_CRATE); }));
            Assert.True(GameSession.WaitFor(() => !NrTSingleton<Inventory>.Instance.IsNewItem(IRON_CRATE)));
        }

        // Five kinds or more come in the package popup (GetItemPackageDlg, opened from the view
        // GetItemPopupDlg under its class's name), with what each gave.
        [Fact]
        public void APackageShowsWhatItHeld()
        {
            GameSession.Home();
            Give(SUPPLY_PACKAGE, 1);
            GameSession.Run("click Button_Item", "wait 10");
            GameSession.Run("click " + Slot(SUPPLY_PACKAGE), "wait 5", "click Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetItemPackageDlg/Button_Confirm") != null), GameSession.Show());
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Items obtained\n  Food crate\n  x 1\n  Iron crate\n  x 1\n  Oil crate\n  x 1\n  Silver crate\n  x 1\n  1-minute speed-up\n  x 2\n", screen);
            Assert.False(GameSession.User.Items.ContainsKey(SUPPLY_PACKAGE));
            GameSession.Run("click GetItemPackageDlg/Button_Confirm", "wait 5");
            GameSession.Home();
        }

        // A bought package comes by mail: its claim uses it at once (GS_ITEM_USE_REQ), and the game
        // opens it in its box (OpenPackageDlg, the box of its ShopPackageInfo price) when the field
        // starts the waiting presentations, then shows what it held in the package popup.
        [Fact]
        public void APackageFromAMailOpensInItsBox()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Give(FOOD_CRATE, 0);
            Give(IRON_CRATE, 0);
            Servers.GameUser.Mail mail = GameSession.Servers.Game.DeliverPackageMail(user, NAVY_PACKAGE);
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.mailBox.GetTitle(mail.MailID) != null));

            GameSession.Run("click Button_Mail");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("MailListDlg/Notice") != null));
            GameSession.Run("click MailListDlg/Notice");
            Assert.True(GameSession.WaitFor(() => GameSession.Show().Contains("  Your package has arrived\n")));
            GameSession.Run("click Mail_Bottom/Button_Present");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetItemOnly1PopupDlg/Button_Confirm") != null && !user.Items.ContainsKey(NAVY_PACKAGE)));
            Assert.Contains("  Navy package\n", GameSession.Show());
            Assert.Empty(mail.Items);
            Assert.Equal(new[] { 2, 1 }, new[] { user.Items[FOOD_CRATE], user.Items[IRON_CRATE] });
            GameSession.Run("click GetItemOnly1PopupDlg/Button_Confirm", "click MailListDlg/Button_Return", "wait 10", "click MainBottomDlg/Button_Convert");

            UnityEngine.GameObject box = null;
            Assert.True(GameSession.WaitFor(() => (box = Player.Commands.Find("OpenPackageDlg/Anchor_Center/Sprite_Open")) != null, 30));
            Assert.Equal("PackageBox4_Open", box.GetComponent<UISprite>().spriteName);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetItemPackageDlg/Button_Confirm") != null));
            Assert.Null(Player.Commands.Find("OpenPackageDlg/Anchor_Center/Sprite_Open"));
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Items obtained\n  Food crate\n  x 2\n  Iron crate\n  x 1\n  1-minute speed-up\n  x 2\n", screen);
            GameSession.Run("click GetItemPackageDlg/Button_Confirm", "wait 5", "click MainBottomDlg/Button_Convert");
            Assert.True(GameSession.WaitFor(() => GameMain.IsTerritoryStage, 30));
            Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            GameSession.Home();
        }

        // One kind comes in the single item popup (GetItemOnly1PopupDlg).
        [Fact]
        public void ABoxOfOneKindShowsItAlone()
        {
            GameSession.Home();
            Give(SPEEDUP_BOX, 1);
            GameSession.User.Items.TryGetValue(3001, out int held);
            GameSession.Run("click Button_Item", "wait 10");
            GameSession.Run("click " + Slot(SPEEDUP_BOX), "wait 5", "click Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GetItemOnly1PopupDlg/Button_Confirm") != null));
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Items obtained\n", screen);
            Assert.Contains("  1-minute speed-up\n  x 3\n", screen);
            Assert.Equal(held + 3, GameSession.User.Items[3001]);
            GameSession.Run("click GetItemOnly1PopupDlg/Button_Confirm", "wait 5");
            GameSession.Home();
        }

        // A blueprint is not used: its button opens the guide of where to get it (ItemHelpGuideDlg).
        [Fact]
        public void ABlueprintShowsWhereToGetIt()
        {
            GameSession.Home();
            Give(BLUEPRINT, 2);
            GameSession.Run("click Button_Item", "wait 10");
            string screen = GameSession.Run("click " + Slot(BLUEPRINT), "wait 5", "show");
            Assert.Contains("  Where to get it\n", screen);
            GameSession.Run("click Button_01");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("ItemHelpGuideDlg/Button_x") != null));
            screen = GameSession.Run("wait 5", "show");
            Assert.Contains("  Ship blueprint\n  Ship blueprints are not sold: find them at sea.\n", screen);
            Assert.Contains("  Defeat pirates at sea for a chance of a blueprint.\n", screen);
            Assert.Equal(2, GameSession.User.Items[BLUEPRINT]);
            GameSession.Run("click ItemHelpGuideDlg/Button_x", "wait 5");
            GameSession.Home();
        }

        // A buff item is used one at a time; its buff (BuffInfo, its Value1) stays in force.
        [Fact]
        public void AnAttackOrderPutsItsBuffInForce()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Give(ATTACK_ORDER, 2);
            GameSession.Run("click Button_Item", "wait 10");
            GameSession.Run("click " + Slot(ATTACK_ORDER), "wait 5", "click Button_01");
            Assert.True(GameSession.WaitFor(() => user.Items[ATTACK_ORDER] == 1 && NrTSingleton<Inventory>.Instance.GetItemNum(ATTACK_ORDER) == 1));
            string screen = GameSession.Run("wait 5", "show");
            Assert.Contains("PopUpAlarmDlg\n  Used Attack order x 1.\n", screen);
            Assert.Equal(ATTACK_ORDER, user.ItemBuffs[ATTACK_BUFF]);
            Assert.True(NrTSingleton<Inventory>.Instance.IsStat((DEFINE.GameDefine.eBUFF_STAT_KIND)ATTACK));
            // Other jobs' tests see the player without the buff.
            lock (user) user.ItemBuffs.Remove(ATTACK_BUFF);
            NrTSingleton<Inventory>.Instance.DeleteItemActiveBuffData(ATTACK_ORDER);
            GameSession.Home();
        }

        [Fact]
        public void ACrateThatTheFullStorageCannotHoldIsRefused()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            long room = STORAGE_CAP - user.Iron;
            Give(IRON_CRATE, (int)(room / 1000) + 1);

            // The item popup uses as many crates as the storage holds, then none fits.
            GameSession.Run("click Button_Item", "wait 10");
            GameSession.Run("click " + Slot(IRON_CRATE), "wait 5", "click Button_01", "wait 20");
            int held = user.Items[IRON_CRATE];
            string screen = GameSession.Run("click " + Slot(IRON_CRATE), "wait 5", "click Button_01", "wait 20", "show");
            Assert.Contains("  The storage is full. Upgrade the depot to hold more.\n", screen);
            Assert.Equal(held, user.Items[IRON_CRATE]);
            Assert.True(user.Iron > STORAGE_CAP - 1000 && user.Iron <= STORAGE_CAP);
            GameSession.Home();
        }

        // The popup's count field takes no more than the stack: a typed 99 reads back as the held
        // count, and the use takes those.
        [Fact]
        public void AskingForMoreCratesThanHeldUsesTheHeldOnes()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Give(FOOD_CRATE, 2);
            long food = user.Food = User.Instance.Food = 5000;
            GameSession.Run("click Button_Item", "wait 10");
            GameSession.Run("click " + Slot(FOOD_CRATE), "wait 5");
            string screen = GameSession.Run("click Button_Sprite_Minus", "type Input_UseNum_2 99", "wait 2", "show");
            Assert.Contains(string.Format("Input_UseNum_2\n  2\n  {0:N0} / {1:N0}\n", food + 2000, STORAGE_CAP), screen);
            GameSession.Run("click Button_01");
            Assert.True(GameSession.WaitFor(() => !user.Items.ContainsKey(FOOD_CRATE)));
            Assert.Equal(food + 2000, user.Food);
            GameSession.Home();
        }

        // A chest opens with its keys (one a chest): the popup counts the chests the held keys open,
        // but no more than the chests held, so its use asks for no chest that is not there.
        [Fact]
        public void KeysForMoreChestsThanHeldCountTheHeldChests()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            Give(ARMADA_CHEST, 1);
            Give(ARMADA_KEY, 3);
            try
            {
                GameSession.Run("click Button_Item", "wait 10");
                string screen = GameSession.Run("click " + Slot(ARMADA_CHEST), "wait 5", "show");
                Assert.Contains("Input_UseNum_4\n  1\n  [FFD800FF]1[-] / 1\n", screen);
            }
            finally
            {
                GameSession.Servers.Game.GiveItem(user, ARMADA_CHEST, -user.Items[ARMADA_CHEST]);
                GameSession.Servers.Game.GiveItem(user, ARMADA_KEY, -user.Items[ARMADA_KEY]);
                UIFormManager.Instance.CloseAllForms();
                GameSession.Home();
            }
        }

        // The treasure book: the held treasures of a set go into its treasure item's exp when the
        // intelligence agency opens (GS_TREASURE_USE_ALL_REQ), and the set's level rises.
        [Fact]
        public void TheIntelligenceAgencyTakesTheHeldTreasuresIntoTheirSet()
        {
            GameSession.Home();
            Servers.GameUser user = GameSession.User;
            TreasureInventory treasures = NrTSingleton<Inventory>.Instance.TreasureInven;
            user.Items.TryGetValue(LOGBOOK, out int exp);
            int level = new[] { 1, 3, 6 }.Count(need => exp + 3 >= need); // TreasureCollectionInfo's SkillExp
            GameSession.Servers.Game.GiveItem(user, LOGBOOK_PAGE, 3);
            Assert.True(GameSession.WaitFor(() => treasures.GetTreasureCount(1) == 3));

            // The agency's head-up offers them (TreasureHeadupDlg) and opens the agency.
            const string HEADUP = "Plate_11/Castle/Delegation/DM_Headup/HeadupDlg/Icon/Button_Icon";
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(HEADUP) != null, 30));
            Assert.Contains("  Intelligence Agency\nHeadupDlg\n  [button] HeadupDlg/Icon/Button_Icon", GameSession.Run("show"));
            GameSession.Run("click " + HEADUP);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("IntelligenceAgencyMainDlg/Button_Return") != null));
            Assert.True(GameSession.WaitFor(() => treasures.GetTreasureLevel(LOGBOOK) == level && ActiveSkillManager.Instance.Get(400)?.Level == level));
            Assert.Equal(exp + 3, user.Items[LOGBOOK]);
            Assert.False(user.Items.ContainsKey(LOGBOOK_PAGE));
            Assert.False(treasures.HasTreasure(1));
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(HEADUP) == null));
            string screen = GameSession.Run("drag GridItem_ActiveSkill_0 -10 0", "wait 60", "show");
            Assert.Contains("  Admiral's Logbook\n  Lv." + level + "\n", screen);

            GameSession.Servers.Game.GiveTreasure(user, LOGBOOK, exp - user.Items[LOGBOOK]);
            Assert.True(GameSession.WaitFor(() => treasures.GetTreasureLevel(LOGBOOK) == new[] { 1, 3, 6 }.Count(need => exp >= need)));
            GameSession.Home();
        }
    }
}
