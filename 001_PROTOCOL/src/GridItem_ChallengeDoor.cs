/*
 * Shows one legend emperor in the challenge list: its name, portrait and battle power, and whether
 * the user is not yet ready, has cleared it, or can challenge it. Clicking the list entry opens
 * ChallengeDetailDlg for that emperor. When this emperor is the one currently summoned in the
 * territory and time remains, an InvokeRepeating call refreshes the countdown label once per
 * second. OnClear resets the stored period and kind and cancels that repeat so a recycled row
 * stops updating.
 */
using UnityEngine;
using ValtaNix;
using Datas;
using DEFINE;


public class GridItem_ChallengeDoorInfo : InfinityGridItemInfo
{
	public GridItem_ChallengeDoorInfo(int period, int emperorKind)
	{
		Peroid = period;
		EmperorKind = emperorKind;
	}

	public int Peroid;
	public int EmperorKind;
}

public class GridItem_ChallengeDoor : InfinityGridItem 
{
	public enum Components
	{
		Label_LordName, Label_LordPower, Label_State, Label_LordTime,
		Sprite_Portrait1, Sprite_Challenge, Sprite_Challenge_Lock, List,
		Sprite_GetLine1
	};

	int _period = 0;
	int _emperorKind = 0;


	public override void OnClear()
	{
		base.OnClear ();
		_period = 0;
		_emperorKind = 0;

		CancelInvoke ();
	}
	#region Event
	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		
		this.BindEvent<UIButton>(Components.List, new EventDelegate.Callback(Click_List));
	}
	#endregion

	#region Interface
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		GridItem_ChallengeDoorInfo info = obj [1] as GridItem_ChallengeDoorInfo;
		if (info == null)
			return;
	
		// The fields are stored before SetEmperor because SetBattlePower and Click_List read
		// _emperorKind.
		_period = info.Peroid;
		_emperorKind = info.EmperorKind;

		SetEmperor(info.Peroid, info.EmperorKind);

		// The summoned monster kind is converted to an emperor kind before the comparison; the
		// timer starts at once and repeats every second.
		if (info.EmperorKind == LegendEmperorInfo.MonsterKindToEmperorKind(NrTSingleton<Territory>.Instance.GetSummoningEmperorKind()) && 0 < NrTSingleton<Territory>.Instance.GetRemainSummonTime()) {
			SetActive(Components.Label_LordTime, true);
			SetActive(Components.Sprite_GetLine1, true);
			InvokeRepeating ("UpdateRemainTime", 0f, 1f);
		}
        else {
            SetActive(Components.Sprite_GetLine1, false);
            SetActive(Components.Label_LordTime, false);
        }
	}

	void SetEmperor(int period, int emperorKind)
	{
		LegendEmperorInfoData emperor = LegendEmperorInfo.Get (period, emperorKind);
		if (emperor == null)
			return;

		SetEmperorName (emperor.Name); 
		SetEmperorImage (emperor.Icon);
		SetSuccessFlag (emperor.Kind);
		SetBattlePower ();
	}

	void SetEmperorName(string name)
	{
		SetText(Components.Label_LordName, NTextManager.Instance.GetText (name));
	}

	void SetEmperorImage(int index)
	{
		SetSprite(Components.Sprite_Portrait1, UserProfile.Common.GetSmallImageName2(index), false);
	}

	void SetSuccessFlag(int emperorKind)
	{
		// The not-ready check comes first, so a locked emperor shows the lock even if it is also
		// cleared.
		if (NrTSingleton<User>.Instance.NotReadyToChallenge (emperorKind)) {
			LockChallenge (true);
			SetText (Components.Label_State, string.Empty);
			SetSprite (Components.Sprite_Challenge, "icon_Challenge_Deco_Lock", false); 
		} else if (NrTSingleton<User>.Instance.AlreadyClearEmperor (emperorKind)) {
			LockChallenge (false);
			SetText (Components.Label_State, ValtaNix.NTextManager.Instance.GetText ("UI_SUCCESS"));
			SetSprite (Components.Sprite_Challenge, "icon_Challenge_Deco", false); 
		} else {
			LockChallenge (false);
			SetText (Components.Label_State, ValtaNix.NTextManager.Instance.GetText ("UI_CHALLENGE"));
			SetSprite (Components.Sprite_Challenge, "icon_Challenge", false);
		}


	}

	void SetBattlePower()
	{
		LegendEmperorArmy army = LegendEmperorInfo.GetArmy (_emperorKind);
		// A missing army shows a power of 0.
		long battlePower = (army != null) ? army.BattlePower : 0;
		SetText (Components.Label_LordPower, PublicUIMethod.ThousandSeparateString (battlePower));
	}

	void LockChallenge(bool isLock)
	{
		SetActive(Components.Sprite_Challenge_Lock, isLock);
	}
	#endregion

	#region PressEvent
	void Click_List ()
	{
		ChallengeDetailDlg challengeDetailDlg = UIFormManager.Instance.GetUIForm<ChallengeDetailDlg>("ChallengeDetailDlg", "UI Root");
		challengeDetailDlg.OpenWith (_emperorKind);
	}

	void UpdateRemainTime ()
	{
		SetText (Components.Label_LordTime, PublicMethod.TimeToString (NrTSingleton<Territory>.Instance.GetRemainSummonTime()));
	}
	#endregion

}
