/*
 * Popup that guides the guild headquarters construction. Init loads four description texts. Open
 * fills the title, a fixed building sprite and the four description labels, then shows the Build
 * or the Relocate button according to the open type. Both buttons go to Click_Build, which looks
 * up GuildBuildingListDlg_new, calls FieldFortressLocation and closes the popup. The x button and
 * the back collider only close the popup.
 */
using UnityEngine;

public class Popup_GuildBuildingGuide : UIForm
{
	public enum Components
	{
		Back_Collider,
		Label_Title,
		Sprite_Building,

		Label_Subtitle,

		Label_Desc1,
		Label_Desc2,
		Label_Desc3,
		Label_Desc4,
		
		Button_x,
		Button_Build,
		Button_Relocate,
		
		Label_Remove,
		Label_Relocate,
	}

	public enum OpenType
	{
		None,
		NotPlaced,
		Relocationed,
	}

	/// <summary>
	/// Defaults to None, which shows neither button. SetPopContents reads it during Open, so
	/// SetOpneType must be called before Open.
	/// </summary>
	private OpenType _openType;
	/// <summary>
	/// Init replaces this array. The fill loop walks its length but indexes the four-label array,
	/// so more than four texts would throw.
	/// </summary>
	private string[] _strDescList = new string[4];
	private UILabel[] _labelDescList = new UILabel[4];

    public override void BindUIControls()
    {
        base.BindUIControls();
        base.BindControl<Components>();

		_labelDescList[0] = GetControl<UILabel>(Components.Label_Desc1);
		_labelDescList[1] = GetControl<UILabel>(Components.Label_Desc2);
		_labelDescList[2] = GetControl<UILabel>(Components.Label_Desc3);
		_labelDescList[3] = GetControl<UILabel>(Components.Label_Desc4);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
		BindEvent<UIButton>(Components.Button_x, Click_Exit);
		BindEvent<UIButton>(Components.Button_Build, Click_Build);
		BindEvent<UIButton>(Components.Button_Relocate, Click_Build);
    }

    public override void Init()
    {
        base.Init();
		_strDescList = new string[]
		{
			ValtaNix.NTextManager.Instance.GetText("UI_GUILD_HQ_CONSTRUCTION_POPUP_DESC1"),
			ValtaNix.NTextManager.Instance.GetText("UI_GUILD_HQ_CONSTRUCTION_POPUP_DESC2"),
			ValtaNix.NTextManager.Instance.GetText("UI_GUILD_HQ_CONSTRUCTION_POPUP_DESC3"),
			ValtaNix.NTextManager.Instance.GetText("UI_GUILD_HQ_CONSTRUCTION_POPUP_DESC4"),
		};
    }

    public override void Open()
    {
        base.Open();
        SetPopContents();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    void SetPopContents()
    {
		SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_HQ_CONSTRUCTION_POPUP_TITLE"));
		SetSprite(Components.Sprite_Building, "Building_Guild_1401");
		SetText(Components.Label_Subtitle, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_HQ_CONSTRUCTION_POPUP_SUBTITLE"));
		for(int i = 0; i < _strDescList.Length; i++)
		{
			_labelDescList[i].text = _strDescList[i];
		}

		// Both buttons are hidden first, so reopening with another type leaves only the matching
		// button visible.
		SetActive(Components.Button_Build, false);
		SetActive(Components.Button_Relocate, false);

		//요새 미배치 상태.
		if(_openType == OpenType.NotPlaced)
		{
			SetText(Components.Label_Remove, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_HQ_CONSTRUCTION_POPUP_BUTTON"));
			SetActive(Components.Button_Build, true);
		}
		//요새 재배치 상태.
		else if(_openType == OpenType.Relocationed)
		{
			SetText(Components.Label_Relocate, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_HQ_CONSTRUCTION_POPUP_BUTTON_RELOCATE"));
			SetActive(Components.Button_Relocate, true);
		}
    }

	void Click_Exit()
	{
		// The x button plays the common click sound; closing through the empty space makes no
		// sound.
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
	
	void OnClick_EmptySpace()
	{
		Close();
	}

	void Click_Build()
	{
		GuildBuildingListDlg_new form = UIFormManager.Instance.GetUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new", "UI Root");
		// If the list dialog isn't found, nothing happens and the popup stays open.
		if(null != form)
		{
			form.FieldFortressLocation();
			Close();
		}
	}

	/// <summary>
	/// Stores the type only; it takes effect the next time Open runs.
	/// </summary>
	public void SetOpneType(OpenType type)
	{
		_openType = type;
	}
}
