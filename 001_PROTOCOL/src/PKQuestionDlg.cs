/*
 * Help dialog that shows one of two explanation panels, each holding title and explanation labels.
 * Init hides both panels, so nothing is shown until Change_UI is called after Init. Change_UI then
 * shows exactly one panel for a known type and leaves the panels alone for any other value. The
 * close button plays the common click sound before closing.
 */
using UnityEngine;
using DEFINE;

public class PKQuestionDlg : UIForm
{
	public enum Components
    {
		Button_Close,
		Resource_Island,
			Label_Info_Tittle_1,
			Label_Info_Explanation_1,
			Label_Info_Tittle_2,
			Label_Info_Explanation_2,
		My_Island,
			Label_Info_Tittle_3,
			Label_Info_Explanation_3,
			Label_Info_Tittle_4,
			Label_Info_Explanation_4,

			Scroll_Position,
			Scroll_TransferPointPosition,
	}

	public PKQuestionDlg() { }

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
	}

	public override void Init()
	{
		base.Init();

		// Both panels start hidden, so a caller must follow with Change_UI or the dialog shows
		// neither.
		SetActive(Components.My_Island, false);
		SetActive(Components.Resource_Island, false);
	}

    public override void Open()
    {
        base.Open();
    }
    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

	public void Change_UI(GameDefine.ePKQUESTION_TYPE ePkType)
    {
        switch (ePkType)
        {
			case GameDefine.ePKQUESTION_TYPE.MY_ISLAND:
				Init_MyIsland();
				break;
			case GameDefine.ePKQUESTION_TYPE.RESOURCE_ISLAND:
				Init_ResourceIsland();
				break;
			// Unlisted types change nothing, so the panels keep whatever state Init or an earlier
			// call left.
			default:
				break;
		}
    }

	private void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void Init_ResourceIsland()
    {
		SetActive(Components.My_Island, false);
		SetActive(Components.Resource_Island, true);
	}

    private void Init_MyIsland()
    {
		SetActive(Components.My_Island, true);
		SetActive(Components.Resource_Island, false);
	}
}
