using System;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 14b: the guild's facilities, from the guild's page. Each test founds its own guild (as
    /// the founding form sends it) and disbands it, as the others expect the player with none.
    /// </summary>
    public class GuildFacilitiesTests
    {
        const int FOOD_CRATE = 1011, IRON_CRATE = 1021;

        /// <summary>Runs the lines, waits for the form and returns the screen.</summary>
        static string Screen(string form, params string[] lines)
        {
            GameSession.Run(lines);
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find(form) != null), form + " did not open:\n" + GameSession.Show());
            return GameSession.Run("wait 5", "show");
        }

        /// <summary>The player's honour points, on the stand-in and in the game (a test's own setup).</summary>
        static void SetHonor(long points)
        {
            GameSession.User.HonorPoint = points;
            NrTSingleton<User>.Instance.HonorPoint = points;
        }

        /// <summary>Runs the test on the guild's page of the player's own guild.</summary>
        static void InHisOwnGuild(Action test)
        {
            GameSession.Home();
            GameSession.User.Gold = NrTSingleton<User>.Instance.Gold = Math.Max(NrTSingleton<User>.Instance.Gold, 100);
            if (NrTSingleton<User>.Instance.GUILDID == 0)
                NFlatBufferBuilder.SendBytes<GS_GUILD_CREATE_REQ>(ePACKET_ID.GS_GUILD_CREATE_REQ, ePACKET_ID.GS_GUILD_CREATE_ACK, () => GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(NFlatBufferBuilder.FBB,
                    GS_GUILD_CREATE_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("Harbourmen")), GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes("HBM"))));
            Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID != 0));
            try
            {
                Screen("GuildMenuDlg_new", "click MainBottomDlg/Button_Guild");
                GameSession.Run("wait 20", "click Popup_GuildBuild/Button_x", "wait 5");
                test();
            }
            finally
            {
                NFlatBufferBuilder.SendBytes<GS_GUILD_DELETE_REQ>(ePACKET_ID.GS_GUILD_DELETE_REQ, ePACKET_ID.GS_GUILD_DELETE_ACK, () => GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(NFlatBufferBuilder.FBB, 0));
                GameSession.WaitFor(() => NrTSingleton<User>.Instance.GUILDID == 0);
                GameSession.Home();
            }
        }

        /// <summary>The guild shop, from the guild's page, once its goods are listed.</summary>
        static string Shop()
        {
            Screen("GuildMarketDlg", "click GuildMenuDlg_new/Button_Alli");
            Assert.True(GameSession.WaitFor(() => Player.Commands.Find("GuildMarketDlg/Button_Blue_04/Sprite_Item_04") != null), GameSession.Show());
            return GameSession.Run("wait 5", "show");
        }

        [Fact]
        public void TwoGoodsAreBoughtInTheGuildShopWithHonourPoints()
        {
            InHisOwnGuild(() =>
            {
                Servers.GameUser user = GameSession.User;
                user.Items.Remove(FOOD_CRATE);
                user.Items.Remove(IRON_CRATE);
                SetHonor(300);
                string shop = Shop();
                Assert.Contains("  My honour points\n  300\n", shop);
                Assert.Contains("/Button_Blue_01/Sprite_Item_01\n  Food crate x 2\n  100\n", shop);
                Assert.Contains("/Button_Blue_02/Sprite_Item_02\n  Iron crate x 1\n  150\n", shop);

                GameSession.Run("click GuildMarketDlg/Button_Blue_01");
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.HonorPoint == 200), GameSession.Show());
                GameSession.Run("click GuildMarketDlg/Button_Blue_02");
                Assert.True(GameSession.WaitFor(() => NrTSingleton<User>.Instance.HonorPoint == 50), GameSession.Show());
                shop = GameSession.Run("wait 5", "show");
                Assert.Contains("  My honour points\n  50\n", shop);
                Assert.Contains("PopUpAlarmDlg\n  Bought: Iron crate x 1\n", shop);
                Assert.Equal(new object[] { 50L, 2, 1 }, new object[] { user.HonorPoint, user.Items[FOOD_CRATE], user.Items[IRON_CRATE] });

                // The inventory holds them.
                GameSession.Home();
                string items = GameSession.Run("click MainBottomDlg/Button_Item", "wait 10", "show");
                Assert.Equal(new[] { 2, 1 }, new[] { NrTSingleton<Inventory>.Instance.GetItemNum(FOOD_CRATE), NrTSingleton<Inventory>.Instance.GetItemNum(IRON_CRATE) });
                Assert.Contains("\n  1K\n  2\n", items);
                Assert.Empty(GameSession.Exceptions);
            });
        }

        [Fact]
        public void AGoodIsNotBoughtWithoutTheHonourPoints()
        {
            InHisOwnGuild(() =>
            {
                SetHonor(0);
                Shop();
                string screen = Screen("PopUpAlarmDlg", "click GuildMarketDlg/Button_Blue_01");
                Assert.Contains("PopUpAlarmDlg\n  Not enough honour points.\n", screen);
                Assert.Contains("ItemHelpGuideDlg\n  [button] ItemHelpGuideDlg/Back_Collider\n  [button] ItemHelpGuideDlg/Button_x\n  Guide\n  Honour points\n", screen);
                Assert.False(GameSession.User.GuildShopSlots == null);
                Assert.Equal(0, GameSession.User.HonorPoint);
                Assert.True(GameSession.Exceptions.Count == 0, string.Join("\n", GameSession.Exceptions));
            });
        }
    }
}
