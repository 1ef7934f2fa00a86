using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The options from the home port: the lord's screen, its option button and the option menu's
    /// rows (account, language, system, notifications; then coupon...).
    /// </summary>
    public class OptionsTests
    {
        const string Menu = "OptionMainDlg/ScrollView/Grid_List/GridItem_OptionItem_";

        static string OpenOptions(params string[] then)
        {
            GameSession.Home();
            GameSession.Run("click Button_UserPortrait", "wait 5", "click LordInfoDlg/Button_Option", "wait 10");
            return GameSession.Run(then);
        }

        [Fact]
        public void SoundLanguageAndPushAreSetAndKept()
        {
            string screen = OpenOptions("show");
            Assert.Contains("OptionMainDlg\n", screen);
            Assert.Contains("  System\n", screen);
            Assert.Contains("  Headquarters Lv.1\n", screen);

            // The music off, kept in the player's settings file for the next start.
            GameSession.Run("click " + Menu + "0/Button_Option_2", "wait 5", "click OptionSystemDlg/Button_Bgm", "click OptionSystemDlg/Button_Return", "wait 5");
            Assert.Equal(2, PlayerPrefs.GetInt("OPTION_SOUND_BGM", 0));
            GameSession.Run("click " + Menu + "0/Button_Option_2", "wait 5", "click OptionSystemDlg/Button_Bgm", "click OptionSystemDlg/Button_Return", "wait 5");
            Assert.Equal(1, PlayerPrefs.GetInt("OPTION_SOUND_BGM", 0));

            // The guild's notifications off: the row shows it and the game server keeps it.
            screen = GameSession.Run("click " + Menu + "0/Button_Option_3", "wait 5", "click GridItem_PushMessage_1/Button_Toggle", "wait 2", "show");
            Assert.Contains("  Guild\n  [button] OptionPushDlg/ScrollView/Infinity_Grid_Script/GridItem_PushMessage_1/Button_Toggle\n  Off\n", screen);
            GameSession.Run("click OptionPushDlg/Button_Return", "wait 10");
            Assert.Equal(0, GameSession.User.OptionPush[(int)OptionManager.PUSHMESSAGE_TYPE.PUSH_GUILD]);
            Assert.Equal(0, GameSession.User.OptionPushAll);

            // French: the screens' texts change, the choice is saved and the server keeps it.
            screen = GameSession.Run("click " + Menu + "0/Button_Option_1", "wait 5", "show");
            Assert.Contains("  English\n", screen);
            Assert.Contains("  Français\n", screen);
            screen = GameSession.Run("click GridItem_BaseLanguageInfo_0/Button_Language_1", "wait 2", "show");
            Assert.Contains("  Langue\n", screen);
            Assert.Contains("  Fermer\n", screen);
            GameSession.Run("click OptionLanguageDlg/Button_Return", "wait 10");
            Assert.Equal("fra", PlayerPrefs.GetString(Language.PLAYERPREFS_KEY_NAME, string.Empty));
            Assert.Equal(8, GameSession.User.OptionLanguage);

            // Back to English, for the tests that follow.
            GameSession.Run("click " + Menu + "0/Button_Option_1", "wait 5", "click GridItem_BaseLanguageInfo_0/Button_Language_1", "click OptionLanguageDlg/Button_Return", "wait 10");
            Assert.Equal(2, GameSession.User.OptionLanguage);
        }

        [Fact]
        public void AnEmptyCouponSendsNothingAndAsksForTheCode()
        {
            string screen = OpenOptions("click " + Menu + "1/Button_Option_0", "wait 5", "type CouponInputDlg/UI_Input", "click CouponInputDlg/Button_Confirm", "wait 5", "show");
            Assert.Contains("CouponInputDlg\n  Coupon\n  [input] CouponInputDlg/UI_Input\n  Enter the coupon code.\n", screen);
        }

        [Fact]
        public void AProfileImageWaitsForTheCoolTimeOfTheLastUpload()
        {
            GameSession.Home();
            GameSession.User.ProfileCoolTime = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
            string screen = GameSession.Run("click Button_UserPortrait", "wait 5", "click LordInfoDlg/Button_ProfileImgChange", "wait 10", "show", "click Popup_ProfileImgChange/Btn_Close", "wait 5");
            GameSession.User.ProfileCoolTime = 0;
            Assert.Contains("Popup_ProfileImgChange\n  [button] Popup_ProfileImgChange/Back_Collider\n  Profile image\n", screen);
            Assert.Matches(@"\n  (01:00:0\d|00:59:\d\d)\n  \[button\] Popup_ProfileImgChange/Btn_Album\n", screen);
            Assert.DoesNotContain("Btn_Delete", screen);
        }

        [Fact]
        public void TheAccountDeletesAnotherOfItsLords()
        {
            GameSession.Home();
            Servers.GameUser other = GameSession.Servers.Game.NewTerritory(GameSession.User, Servers.GameServer.SERVER_ID);
            // The list shows the territory playing first, then the others in the order they were founded.
            int row = GameSession.Servers.Game.TerritoriesOf(GameSession.User).FindAll(t => t != GameSession.User).IndexOf(other) + 2;
            string screen = OpenOptions("click " + Menu + "0/Button_Option_0", "wait 5", "click GridItem_AccountMenu_1/Sprite_Item_Background", "wait 10",
                "click ManagementDlg/Button_Window_Option_00" + row, "click ManagementDlg/Button_Delete", "wait 5", "show");
            Assert.Contains("  Delete the lord " + other.NickName + " and his territory? This can't be undone.\n", screen);

            screen = GameSession.Run("click ImportantMessageBoxDlg/Ani_ImportantMessageBox/Button_Yes", "wait 10", "show");
            Assert.DoesNotContain(other.NickName, screen);
            Assert.DoesNotContain(other, GameSession.Servers.Game.TerritoriesOf(GameSession.User));
        }

        // The list has ten rows but five lords' slots: a row past them is only marked, with no
        // enter or delete button, and its click throws nothing.
        [Fact]
        public void ARowPastTheFiveLordsSlotsIsOnlyMarked()
        {
            int before = GameSession.Exceptions.Count;
            string screen = OpenOptions("click " + Menu + "0/Button_Option_0", "wait 5", "click GridItem_AccountMenu_1/Sprite_Item_Background", "wait 10",
                "click ManagementDlg/Button_Window_Option_006", "wait 5", "show");
            Assert.True(GameSession.Exceptions.Count == before, string.Join("\n", GameSession.Exceptions));
            Assert.Contains("ManagementDlg/Button_Window_Option_006", screen);
            Assert.DoesNotContain("ManagementDlg/Button_Blue_001", screen);
            Assert.DoesNotContain("ManagementDlg/Button_Delete", screen);
        }
    }
}

