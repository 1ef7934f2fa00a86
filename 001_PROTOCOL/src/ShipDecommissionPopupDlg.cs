/*
 * Shows the decommission details of a single ship kind: its sprite, tier, name, current buff level
 * and value, a next-level preview and the decommission count. SetShipKind must be called before
 * Open, because Open reads the stored kind to fill every widget. If the ship table or the user's
 * decommission data has no entry for that kind, nothing is filled in. The yes, close and backdrop
 * controls all just play the click sound and close the popup; they are bound in BindUIControls,
 * and BindUIEvents adds nothing.
 */
using DEFINE;
using ValtaNix;
using UnityEngine;

public class ShipDecommissionPopupDlg : UIForm
{
	public enum Components
	{
		Sprite_Ship,
		Label_Ship_Tier,
		Sprite_Ship_Type,
		Label_Ship_Name,
		Label_Ship_Passive,
		Label_Ship_Detail,
		Label_Buff_Name,
		Label_Buff_Count_Number,
		Label_Buff_Level_Now_Number,
		Label_Buff_Level_Next,
		Label_Buff_Level_Next_Number,
		Sprite_Line_4,
		Button_Yes,
		Button_Close,
		Back_Collider
	}

	/// <summary>
	/// Ship kind used both as the ship table key and as the key into the user's decommission data.
	/// </summary>
	private int _shipKind;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		BindEvent(Components.Button_Close, OnClick_Return);
		BindEvent(Components.Button_Yes, OnClick_Return);
		BindEvent(Components.Back_Collider, OnClick_Return);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public void SetShipKind(int shipKind)
	{
		_shipKind = shipKind;
	}

	public override void Open()
	{
		base.Open();
		SetComponent();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	private void SetComponent()
	{
		Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Find(_shipKind);
		if (shipInfoData == null)
			return;
		ShipDecommissionManager.DecommissionInfo decommissionInfo =
			NrTSingleton<User>.Instance.ShipDecommissionManager.GetDecommissionInfo(_shipKind);
		if (decommissionInfo == null)
			return;
		// Kind is zero-padded to three digits, so kind 7 gives "Ship_007" and kind 1234 gives
		// "Ship_1234". The format string has no braces, so string.Format leaves it unchanged.
		string format = "Ship_" + _shipKind.ToString("d3");
		SetSprite(Components.Sprite_Ship, string.Format(format));
		SetSprite(Components.Sprite_Ship_Type,
			PublicUIMethod.GetShipTypeString((GameDefine.eSHIP_CLASS_TYPE)shipInfoData.UnitClass));
		SetText(Components.Label_Ship_Tier, PublicUIMethod.GetTierString(_shipKind).ToString());
		SetText(Components.Label_Ship_Name, NTextManager.Instance.GetText(shipInfoData.Name));
		int buffUid = NrTSingleton<User>.Instance.ShipDecommissionManager.GetBuffUid(_shipKind);
		// The ship counts as maxed once its level reaches or passes the table maximum, for example
		// level 5 against a maximum of 5.
		bool isMaxLevel = decommissionInfo.m_Level >=
		            Datas.ShipDecommissionInfo.GetMaxLevel(_shipKind);
		string buffTextKey = NrTSingleton<User>.Instance.ShipDecommissionManager.GetBuffTextKey(_shipKind);
		string key = "UI_DECOMMISSION_BUFF_LEVEL";
		if (isMaxLevel)
		{
			key = "UI_DECOMMISSION_BUFF_LEVEL_MAX";
		}

		// The chosen level caption is formatted with the current level, then the buff's name text
		// is appended after a space.
		SetText(Components.Label_Buff_Name,
			string.Format("{0} {1}", string.Format(NTextManager.Instance.GetText(key), decommissionInfo.m_Level),
				NTextManager.Instance.GetText(buffTextKey)));
		// At max level the next-level label, its value and the separator line are hidden.
		SetActive(Components.Label_Buff_Level_Next, !isMaxLevel);
		SetActive(Components.Label_Buff_Level_Next_Number, !isMaxLevel);
		SetActive(Components.Sprite_Line_4, !isMaxLevel);
		SetText(Components.Label_Buff_Level_Now_Number,
			PublicUIMethod.GetBuffString(buffUid, decommissionInfo.m_Level, true));
		// The next-level value is only requested for m_Level + 1 while below the maximum, so no
		// buff value beyond the last level is ever looked up.
		if (!isMaxLevel)
		{
			SetText(Components.Label_Buff_Level_Next_Number,
				PublicUIMethod.GetBuffString(buffUid, decommissionInfo.m_Level + 1, true));
		}

		SetText(Components.Label_Ship_Detail,
			string.Format(NTextManager.Instance.GetText("UI_DECOMMISSION_BUFF_INFO_DESC"),
				NTextManager.Instance.GetText(shipInfoData.Name)));
		SetText(Components.Label_Buff_Count_Number,
			PublicUIMethod.ThousandSeparateString(decommissionInfo.m_DecommissionCount));
	}

	private void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
