/*
 * Tip dialog whose explanation text is filled in Init, using the user's trophy box count and the
 * daily maximum from the constants. The count is read when Init runs, not on each Open. The close
 * button plays the common click sound and then closes.
 */
using System;
using UnityEngine;
using ValtaNix;


public class Fiercebattle_tip : UIForm
{
	public enum Components
	{
		Button_Close,
		Label_Info_Explanation_1,
		Scroll_Position,
		Scroll_TransferPointPosition,
	}

    public Fiercebattle_tip()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Close, new EventDelegate.Callback(Click_Close));
    }

    public override void Init()
    {
        base.Init();
        SetText(Components.Label_Info_Explanation_1, string.Format(NTextManager.Instance.GetText("REPORT_TROPHYBOX_TIP_DESCRIPTION"), NrTSingleton<User>.Instance.TrophyReward.TrophyBoxCount(), Datas.ConstInfo.TrophyboxDailyGetMax));
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
}
