/*
 * Shows one grid row per troop stationed in a trade city, or, in occupation-time mode, one guild's
 * remaining occupation time. SetGridData reads the row data from the second argument and fills in
 * the portrait, the name line, the troop counts, the combined battle power and the leader mark.
 * The name line's format depends on the parent dialog's DlgType. Update keeps that name line in
 * step with the dialog's countdown, but only while this row's guild matches the guild the dialog
 * reports. The detail button looks the troop up by user ID in the player's cached trade city and
 * opens a detail dialog with its ships, squadrons and armies.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using ValtaNix;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;

/// <summary>
/// Row data built by the detail dialog. pPrentDlg must be set, because SetGridData and Update both
/// read the dialog's type through it.
/// </summary>
public class TradeCityDetailGridItemInfo : InfinityGridItemInfo
{
	public TradeCityDetailDlg pPrentDlg;
	public string UserName = string.Empty;
	public string GuildName = string.Empty;
	public long UserID;
	public int CityKind = 0;
	public bool Leader = false;
	public long ShipBattlePower;
	public long UnitBattlePower;
	public int LordImageID = 0;

	public int TroopShipNum = 0;
	public int TroopSquadronNum = 0;
	public int TroopUnitNum = 0;

	/// <summary>
	/// Compared with the dialog's GetOccupationGuildID in Update to decide whether this row follows
	/// the live countdown.
	/// </summary>
	public long m_lOccupationGuildID = 0;
	/// <summary>
	/// End time passed to leftUTCDueDay when the row is bound in occupation-time mode.
	/// </summary>
	public long OccupationEndTime = 0;
}

public class GridItem_TradeCityDetail : InfinityGridItem
{
	public enum Components
	{
		Sprite_LordPortrait = 0,
		Label_UserName,
		Label_ShipNum,
		Label_SquadronNum,
		Label_UnitNum,
		Label_BattlePower,
		Label_Level,
		Sprite_Leader,
		Button_Box,
		Button_DetailInfo,
	}

	private TradeCityDetailGridItemInfo info;
	/// <summary>
	/// This is the last remaining time written to the name label. Update rewrites the label only
	/// when the value changes.
	/// </summary>
	private long m_lCurOccupationRemainTime = 0;
	/// <summary>
	/// Cached in BindEvents so that SetGridData and Update can write the name line directly. Both
	/// skip the write while it is null.
	/// </summary>
	private UILabel m_userNameLabel = null;

	public GridItem_TradeCityDetail() { }

	public override void BindControls()
	{
		base.BindControls ();
		BindControl<Components> ();
	}
	
	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.Button_DetailInfo, ShowBattleDetailInfo);

		m_userNameLabel = GetControl<UILabel>((int)Components.Label_UserName);
	}

	public override void SetGridData (params object[] obj)
	{
		base.SetGridData (obj);

		// Row data comes from the second element of the argument array. Every line below reads it
		// and its parent dialog.
		info = obj[1] as TradeCityDetailGridItemInfo;

		SetSprite(Components.Sprite_LordPortrait,	UserProfile.Common.GetSmallImageName2(info.LordImageID));

		// Normal and TradePattern rows show "[guild]user". OccupationTime rows replace the user
		// name with the guild's remaining occupation time.
		if (info.pPrentDlg.DlgType != TradeCityDetailDlg.eDlgType.eType_OccuaptionTime)
		{
			if (m_userNameLabel != null)
				m_userNameLabel.text = string.Format("[{0}]{1}", info.GuildName, info.UserName);
		}
		else if (info.pPrentDlg.DlgType == TradeCityDetailDlg.eDlgType.eType_OccuaptionTime)
		{
			if (m_userNameLabel != null)
			{
				// At bind time the value comes from the row's own end time and is always written,
				// since a reused row may hold another guild. Afterwards Update follows the
				// dialog's countdown.
				long lLeftTime = PublicMethod.leftUTCDueDay(info.OccupationEndTime);
				m_lCurOccupationRemainTime = lLeftTime;

				m_userNameLabel.text = string.Format("[{0}] Remain Time : {1}", info.GuildName, PublicMethod.TimeToString(m_lCurOccupationRemainTime));
			}
		}

		SetText(Components.Label_ShipNum, PublicUIMethod.ThousandSeparateString(info.TroopShipNum));
		SetText(Components.Label_SquadronNum, PublicUIMethod.ThousandSeparateString(info.TroopSquadronNum));
		SetText(Components.Label_UnitNum, PublicUIMethod.ThousandSeparateString(info.TroopUnitNum));
		// The shown power is ship power plus unit power. For example, 1200 and 800 are shown as
		// 2000 with the thousands separator applied.
		SetText(Components.Label_BattlePower, PublicUIMethod.ThousandSeparateString(info.ShipBattlePower + info.UnitBattlePower));

		// The level label is always hidden in this row.
		if(GetGameObject(Components.Label_Level).gameObject)
			GetGameObject(Components.Label_Level).gameObject.SetActive(false);

		// Called on every bind, so a reused row drops a leader mark it showed for another troop.
		if (info.Leader == true)
		{
			GetControl<UISprite>((int)Components.Sprite_Leader).gameObject.SetActive(true);
		}
		else
		{
			GetControl<UISprite>((int)Components.Sprite_Leader).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Does nothing outside occupation-time mode, or for a row whose guild is not the dialog's
	/// current occupation guild. The label is rewritten only when the remaining time differs from
	/// the last value written, so an unchanged value costs no text update.
	/// </summary>
	public void Update()
	{
		if (info.pPrentDlg.DlgType == TradeCityDetailDlg.eDlgType.eType_OccuaptionTime)
		{
			if (m_userNameLabel != null)
			{
				long lRemainTime = 0;
				if (info.m_lOccupationGuildID == info.pPrentDlg.GetOccupationGuildID())
				{
					lRemainTime = info.pPrentDlg.GetTradeCityRemainTime();
					if (lRemainTime != m_lCurOccupationRemainTime)
					{
						m_lCurOccupationRemainTime = lRemainTime;

						m_userNameLabel.text = string.Format("[{0}] Remain Time : {1}", info.GuildName, PublicMethod.TimeToString(m_lCurOccupationRemainTime));
					}
				}
				else
					return;
			}
		}
	}

	public TradeCityDetailGridItemInfo GetInfo()
	{
		return info;
	}

	public void MakeBattleDetailInfo()
	{
	}

	void ShowBattleDetailInfo()
	{
		// 무역도시에 주둔중인 타 유저 클릭시 상세 출력
		TradeCity pTradeCity = NrTSingleton<User>.Instance.GetTradeCity(info.CityKind);
		// Returns without opening anything if the city is not cached, or if this user no longer
		// has a troop entry in it.
		if (pTradeCity == null)
			return;

		TradeCityTroopInfo pTradeCityTroop = null;
		pTradeCity._DicTroopInfo.TryGetValue(info.UserID, out pTradeCityTroop);
		if (pTradeCityTroop == null)
			return;

		var dlg = UIFormManager.Instance.OpenUIForm<WatchtowerDetail3Dlg>("WatchtowerDetail3Dlg", "UI Root", true);
		if (dlg != null)
			dlg.SetDetailInfo(new List<Ship>(pTradeCityTroop.Ships.Values),
			                  new List<Squadron>(pTradeCityTroop.Squadrons.Values),
			                  new List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO>(pTradeCityTroop.Armys.Values));
	}
}
