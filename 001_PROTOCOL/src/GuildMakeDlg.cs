/*
 * A guild-creation dialog in which the player enters a name, a nickname and a slogan, sees the
 * founding cost, and sends a create request. Open records the starting text of the three input
 * labels, and Close_End puts that text back and turns the labels gray, so every opening starts
 * from the same state. Yes checks gold first, then validates the three strings through
 * GuildManager.NameCheck, and only then sends GS_GUILD_CREATE_REQ. The No, Exit and background
 * buttons all just close the dialog; only No and Exit play the click sound.
 */
using ValtaNix;
using UnityEngine;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

public class GuildMakeDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Label_GuildNameInput,
        Label_GuildNickNameInput,
		Label_GuildDeclar,
		Label_GuildDeclarInput,
		Label_GoldNum,
		Label_free,
		Button_Exit,
		Button_No,
		Button_Yes,
		Input_GuildDeclar,
	}

    /// <summary>
    /// Label text as it was when the dialog opened, used by Close_End to wipe whatever the user
    /// typed.
    /// </summary>
    string m_orgGuildNameInput = string.Empty;
    string m_orgGuildNickNameInput = string.Empty;
    string m_orgGuildDeclar = string.Empty;

	public GuildMakeDlg()
	{
	}

    public override void Init()
    {
        base.Init();

        
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<GuildMakeDlg.Components>();

		UIInput input_GuildDeclar = GetControl<UIInput>(GuildMakeDlg.Components.Input_GuildDeclar);
		if (null != input_GuildDeclar)
		{
			input_GuildDeclar.defaultText = NTextManager.Instance.GetText("UI_GUILD_CREATE_SLOGAN_INPUT_DESC");
		}
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(GuildMakeDlg.Components.Button_No, Click_No);
        BindEvent<UIButton>(GuildMakeDlg.Components.Button_Yes, Click_Yes);

        BindEvent<UIButton>(GuildMakeDlg.Components.Button_Exit, Click_Close);
        BindEvent<UIButton>(GuildMakeDlg.Components.Back_Collider, OnClick_EmptySpace);
    }

    public override void Open()
    {
        base.Open();
        Refresh();
        // Captured on each Open, so if Close_End did not restore the labels, the next Open would
        // record typed text as the "original".
        m_orgGuildNameInput = GetControl<UILabel>(Components.Label_GuildNameInput).text;
        m_orgGuildNickNameInput = GetControl<UILabel>(Components.Label_GuildNickNameInput).text;
        m_orgGuildDeclar = GetControl<UILabel>(Components.Label_GuildDeclarInput).text;

		GetControl<UILabel>(GuildMakeDlg.Components.Label_free).text = NTextManager.Instance.GetText("UI_COMMON_FREE");

		// A positive cost shows the gold label with the number, for example 500 shows "500". Zero
		// or a negative value shows the "free" label instead.
		int iFoundationCost = Datas.ConstInfo.AllianceFoundationCost;
		if (iFoundationCost > 0)
		{
			SetActive(GuildMakeDlg.Components.Label_free, false);
			SetActive(GuildMakeDlg.Components.Label_GoldNum, true);

			SetText(GuildMakeDlg.Components.Label_GoldNum, iFoundationCost.ToString());
		}
		else
		{
			SetActive(GuildMakeDlg.Components.Label_free, true);
			SetActive(GuildMakeDlg.Components.Label_GoldNum, false);
		}
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        GetControl<UILabel>(Components.Label_GuildNameInput).text = m_orgGuildNameInput;
        // 155/255 is about 0.61 on each of red, green and blue, a mid gray.
        GetControl<UILabel>(Components.Label_GuildNameInput).color = new Color(155f/255f, 155f/255f, 155f/255f);
        GetControl<UILabel>(Components.Label_GuildNickNameInput).text = m_orgGuildNickNameInput;
        GetControl<UILabel>(Components.Label_GuildNickNameInput).color = new Color(155f / 255f, 155f / 255f, 155f / 255f);

        GetControl<UILabel>(Components.Label_GuildDeclarInput).text = m_orgGuildDeclar;
        GetControl<UILabel>(Components.Label_GuildDeclarInput).color = new Color(155f / 255f, 155f / 255f, 155f / 255f);
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    public override void Refresh()
    {

    }

    void Click_Close()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        Close();
    }

    void Click_No()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        Close();
    }

    void OnClick_EmptySpace()
    {
        Close();
    }

    void Click_Yes()
    {
		// The same cost is read again at click time. With cost 0, any gold value of 0 or more
		// passes.
		int iFoundationCost = Datas.ConstInfo.AllianceFoundationCost;
		if (User.Instance.Gold < iFoundationCost)
		{
			PublicUIMethod.WarningEnoughGold();
			return;
		}

        // The name and nickname come from the label text, but the slogan comes from the UIInput's
        // value.
        string name = GetControl<UILabel>(GuildMakeDlg.Components.Label_GuildNameInput).text;
        string nickname = GetControl<UILabel>(Components.Label_GuildNickNameInput).text;
        string guildmsg = GetControl<UIInput>(GuildMakeDlg.Components.Input_GuildDeclar).value;

        // NameCheck gets all three strings. If it returns false, only the click sound plays and
        // nothing is sent.
        bool checkname = GuildManager.Instance.NameCheck(name, nickname, guildmsg);
        if (checkname)
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);
            // The request id is paired with the expected ACK id; nothing in this class reacts to
            // the reply.
            NFlatBufferBuilder.SendBytes<GS_GUILD_CREATE_REQ>(
                    ePACKET_ID.GS_GUILD_CREATE_REQ,
                    ePACKET_ID.GS_GUILD_CREATE_ACK,
                    () =>
                    {
                        // The three byte vectors are built before the table that refers to them,
                        // because a FlatBuffers table has to be created after its child offsets
                        // exist.
                        var guildname = GS_GUILD_CREATE_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(name));
                        var guildnickname = GS_GUILD_CREATE_REQ.CreateGuildNickNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(nickname));
                        var msg = GS_GUILD_CREATE_REQ.CreateGuildMessageVector(NFlatBufferBuilder.FBB, TKString.StringBytes(guildmsg));

						return GS_GUILD_CREATE_REQ.CreateGS_GUILD_CREATE_REQ(NFlatBufferBuilder.FBB, guildname, guildnickname, msg);
                    }
                );
        }
        else
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        }
    }
}
